/*
 * Declares the constant page identifier shared under the name RootPageId.
 */
namespace Talletro.Shared.Models
{
    public static class PageConstants
    {
        public const string RootPageId = "[ROOT]";
    }
}
