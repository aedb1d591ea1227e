/*
 * Models one message text, keyed by culture code and message ID, together with its category. The
 * three-argument constructor forwards to the four-argument one with culture "KO". CultureCode's
 * getter passes the same "KO" to Get.
 */
using System.ComponentModel.DataAnnotations;

namespace Talletro.Shared.Models
{
    public class Message : ModelBase
    {
        public Message() { }
        public Message(string messageID, string messageText, MessageCategory category) : this("KO", messageID, messageText, category) { }

        public Message(string cultureCode, string messageID, string messageText, MessageCategory category)
        {
            this.CultureCode = cultureCode;
            this.MessageId = messageID;
            this.MessageText = messageText;
            this.Category = category;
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
            // CultureCode and MessageId together form the composite key. The culture code is
            // limited to two characters.
            get => base.Get("KO");
            set => base.Set(value);
        }

        /// <summary>
        /// 메시지 코드
        /// </summary>
        [Key]
        [Required(AllowEmptyStrings = false)]
        [StringLength(200)]
        [Display(Name = "메시지 아이디")]
        public string MessageId
        {
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 메시지 내용
        /// </summary>
        [Display(Name = "메시지 내용")]
        public string MessageText
        {
            get => base.Get<string>();
            set => base.Set(value);
        }

        /// <summary>
        /// 분류
        /// </summary>
        [Display(Name = "메시지 범주")]
        public MessageCategory Category
        {
            // Category's getter passes MessageCategory.Information to Get, while both value
            // constructors set the category explicitly.
            get => base.Get(MessageCategory.Information);
            set => base.Set(value);
        }
    }
}
