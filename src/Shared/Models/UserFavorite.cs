using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;

namespace Talletro.Shared.Models
{
    /// <summary>
    /// 사용자 정의 즐겨찾기.
    /// </summary>
    public class UserFavorite : ModelBase
    {
        #region Primary Keys
        /// <summary>
        /// 사용자 식별자.
        /// </summary>
        [Key]
        [Display(Name = "사용자 식별자")]
        [StringLength(50)]
        [Required(AllowEmptyStrings = false)]
        public string UserId { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 응용프로그램 아이디.
        /// </summary>
        [Key]
        [Display(Name = "응용프로그램 아이디")]
        [StringLength(50)]
        [Required(AllowEmptyStrings = false)]
        public string AppId { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 즐겨찾기 아이디.
        /// </summary>
        [Key]
        [Display(Name = "즐겨찾기 아이디")]
        public Guid UserFavoriteId { get => Get(() => Guid.NewGuid()); set => Set(value); }
        #endregion
        #region Common Columns
        /// <summary>
        /// 상위 폴더.
        /// </summary>
        [Display(Name = "상위 폴더")]
        public Guid? ParentUserFavoriteId { get => Get<Guid?>(); set => Set(value); }
        /// <summary>
        /// 즐겨찾기 명.
        /// </summary>
        [Display(Name = "즐겨찾기 명")]
        [StringLength(500)]
        [Required(AllowEmptyStrings = false)]
        public string Name { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 페이지 아이디.
        /// </summary>
        [Display(Name = "페이지 아이디")]
        [StringLength(500)]
        public string? PageId { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 실행 파라미터.
        /// </summary>
        [Display(Name = "실행 파라미터")]
        public string? RunParameter { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 정렬 순서.
        /// </summary>
        [Display(Name = "정렬 순서")]
        public double SortOrder { get => Get(0.0); set => Set(value); }
        #endregion
        #region Relational Models
        /// <summary>
        /// 응용프로그램 페이지.
        /// </summary>
        public Page? Page { get => Get<Page>(); set => Set(value); }
        /// <summary>
        /// 상위 폴더.
        /// </summary>
        public UserFavorite? ParentUserFavorite { get => Get<UserFavorite>(); set => Set(value); }
        #endregion
        #region Methods
        #endregion
    }
}
