using System.ComponentModel.DataAnnotations;

namespace Talletro.Shared.Models
{
    /// <summary>
    /// 응용프로그램 페이지 역할 접근 설정.
    /// </summary>
    public class RolePage : ModelBase
    {
        #region Primary Keys

        /// <summary>
        /// 역할 명.
        /// </summary>
        [Key]
        [Display(Name = "역할 명")]
        [Required(AllowEmptyStrings = false)]
        public string RoleId { get => Get<string>(); set => Set(value); }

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
        /// 접근 허용.
        /// </summary>
        [Display(Name = "접근 허용")]
        public bool? IsAllowed { get => Get<bool?>(); set => Set(value); }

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
