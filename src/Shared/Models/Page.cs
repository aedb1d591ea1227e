using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Linq.Expressions;
using VagabondK.App;

namespace Talletro.Shared.Models
{
    /// <summary>
    /// 응용프로그램의 페이지 데이터.
    /// </summary>
    public class Page : ModelBase, IPageData
    {
        #region Primary Keys
        /// <summary>
        /// 응용프로그램 아이디.
        /// </summary>
        [Key]
        [Display(Name = "응용프로그램 아이디")]
        [StringLength(50)]
        [Required(AllowEmptyStrings = false)]
        public string AppId { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 페이지 아이디.
        /// </summary>
        [Key]
        [Display(Name = "페이지 아이디")]
        [StringLength(500)]
        [Required(AllowEmptyStrings = false)]
        public string PageId { get => Get<string>(); set => Set(value); }
        #endregion
        #region Common Columns
        /// <summary>
        /// 상위 폴더 아이디.
        /// </summary>
        [StringLength(500)]
        [Display(Name = "상위 폴더 아이디")]
        public string ParentPageId { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 페이지 명.
        /// </summary>
        [Display(Name = "페이지 명")]
        [StringLength(500)]
        [Required(AllowEmptyStrings = false)]
        public string PageName { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 페이지 제목.
        /// </summary>
        [Display(Name = "페이지 제목")]
        public string? Title { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 폴더 여부.
        /// </summary>
        [Display(Name = "폴더 여부")]
        public bool IsFolder { get => Get(false); set => Set(value); }
        /// <summary>
        /// 페이지 유형.
        /// </summary>
        [Display(Name = "페이지 유형")]
        public PageType PageType { get => Get(PageType.Page); set => Set(value); }
        /// <summary>
        /// 아이콘.
        /// </summary>
        [Display(Name = "아이콘")]
        public string? Glyph { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 큰 아이콘.
        /// </summary>
        [Display(Name = "큰 아이콘")]
        public string? LargeGlyph { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 웹 아이콘.
        /// </summary>
        [Display(Name = "웹 아이콘")]
        public string? WebIcon { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 뷰 모델 명.
        /// </summary>
        [Display(Name = "뷰 모델 명")]
        public string? ViewModelTypeName { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 뷰 명.
        /// </summary>
        [Display(Name = "뷰 명")]
        public string? ViewTypeName { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 외부 URL.
        /// </summary>
        [Display(Name = "외부 URL")]
        public string? ExternalUrl { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 페이지 경로.
        /// </summary>
        [Display(Name = "페이지 경로")]
        public string? NavigationPath { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 실행 파라미터.
        /// </summary>
        [Display(Name = "실행 파라미터")]
        public string? PageParameter { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 정렬 순서.
        /// </summary>
        [Display(Name = "정렬 순서")]
        public double SortOrder { get => Get(0.0); set => Set(value); }
        /// <summary>
        /// 사용.
        /// </summary>
        [Display(Name = "사용")]
        public bool Used { get => Get(false); set => Set(value); }
        /// <summary>
        /// 공용.
        /// </summary>
        [Display(Name = "공용")]
        public bool IsPublic { get => Get(false); set => Set(value); }
        #endregion
        #region Relational Models
        /// <summary>
        /// 응용프로그램 정의.
        /// </summary>
        public AppDefinition? AppDefinition { get => Get<AppDefinition>(); set => Set(value); }
        /// <summary>
        /// 상위 폴더.
        /// </summary>
        public Page? ParentPage { get => Get<Page>(); set => Set(value); }
        #endregion
        #region Methods
        /// <summary>
        /// 생성자.
        /// </summary>
        public Page() : base()
        {
            
        }
        #endregion
    }
}
