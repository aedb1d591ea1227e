using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;

namespace Talletro.Shared.Models
{
    /// <summary>
    /// 사용자 설정.
    /// </summary>
    public class UserSetting : ModelBase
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
        /// 설정 명.
        /// </summary>
        [Key]
        [Display(Name = "설정 명")]
        [StringLength(50)]
        [Required(AllowEmptyStrings = false)]
        public string SettingName { get => Get<string>(); set => Set(value); }
        #endregion
        #region Common Columns
        /// <summary>
        /// 설정 값.
        /// </summary>
        [Display(Name = "설정 값")]
        public string? SettingValue { get => Get<string>(); set => Set(value); }
        #endregion
        #region Relational Models
        /// <summary>
        /// 응용프로그램 정의.
        /// </summary>
        public AppDefinition? AppDefinition { get => Get<AppDefinition>(); set => Set(value); }
        #endregion
        #region Methods
        #endregion
    }
}
