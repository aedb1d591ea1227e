using System.ComponentModel;

namespace Talletro.Shared.Models
{
    /// <summary>
    /// 메시지 유형을 나타냅니다.
    /// </summary>
    public enum MessageCategory
    {
        /// <summary>
        /// 없음
        /// </summary>
        [Description("없음")]
        None = 0,

        /// <summary>
        /// 오류
        /// </summary>
        [Description("오류")]
        Error = 0x10,

        /// <summary>
        /// 질의
        /// </summary>
        [Description("질의")]
        Question = 0x20,

        /// <summary>
        /// 경고
        /// </summary>
        [Description("경고")]
        Warning = 0x30,

        /// <summary>
        /// 알림
        /// </summary>
        [Description("알림")]
        Information = 0x40
    }

}
