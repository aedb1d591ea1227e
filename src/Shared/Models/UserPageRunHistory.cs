using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;

namespace Talletro.Shared.Models
{
    /// <summary>
    /// 사용자 페이지 실행 히스토리.
    /// </summary>
    public class UserPageRunHistory : ModelBase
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
        /// 실행 파라미터.
        /// </summary>
        [Display(Name = "실행 파라미터")]
        public string? RunParameter { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// 실행 일시.
        /// </summary>
        [Display(Name = "실행 일시")]
        public DateTime RunDateTime { get => Get(DateTime.Now); set => Set(value); }
        #endregion
        #region Relational Models
        /// <summary>
        /// 응용프로그램 페이지.
        /// </summary>
        public Page? Page { get => Get<Page>(); set => Set(value); }
        #endregion
        #region Methods
        #endregion
    }
}
