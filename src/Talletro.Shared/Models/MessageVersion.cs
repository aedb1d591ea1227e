/*
 * Stores an integer UpdateVersion per culture code. CultureCode is the key and passes "KO" to Get,
 * as in Message, while UpdateVersion passes 0.
 */
using System.ComponentModel.DataAnnotations;

namespace Talletro.Shared.Models
{
    public class MessageVersion : ModelBase
    {
        public MessageVersion() { }

        public MessageVersion(string cultureCode)
        {
            // The parameterless constructor leaves CultureCode unassigned.
            this.CultureCode = cultureCode;
        }
        /// <summary>
        /// 문화권 코드
        /// </summary>
        [Key]
        [Required(AllowEmptyStrings = false)]
        [StringLength(2)]
        [Display(Name = "문화권 코드")]
        public string CultureCode
        {
            get => base.Get("KO");
            set => base.Set(value);
        }

        /// <summary>
        /// 업데이트 버전
        /// </summary>
        [Display(Name = "업데이트 버전")]
        public int UpdateVersion
        {
            get => base.Get(0);
            set => base.Set(value);
        }
    }
}
