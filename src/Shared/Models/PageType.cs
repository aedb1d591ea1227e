using System.ComponentModel;
using System.Text.Json.Serialization;
using Talletro.Shared;
using Talletro.Shared.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Talletro.Shared.Models
{
    /// <summary>
    /// Undefined is 0, so a default or unset PageType reads as Undefined.
    /// </summary>
    public enum PageType
    {
        /// <summary>
        /// 정의되지 않음
        /// </summary>
        [Description("정의되지 않음")]
        Undefined = 0,

        /// <summary>
        /// 페이지
        /// </summary>
        [Description("페이지")]
        Page = 1,

        /// <summary>
        /// 메뉴 구분자
        /// </summary>
        [Description("메뉴 구분자")]
        Separator = 2,
    }
}
