/*
 * Declares the constant application identifier shared under the name DefaultAppId.
 */
namespace Talletro.Shared.Models
{
    public static class AppConstants
    {
        public const string DefaultAppId = "Default";
    }
}
