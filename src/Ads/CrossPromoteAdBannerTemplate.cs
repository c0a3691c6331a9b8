/*
 * String constants naming four cross-promotion banner templates, TEMPLATE1 through TEMPLATE4.
 */
namespace Ads
{
    public static class CrossPromoteAdBannerTemplate
    {
        public const string Template1 = "TEMPLATE1";
        public const string Template2 = "TEMPLATE2";
        public const string Template3 = "TEMPLATE3";
        public const string Template4 = "TEMPLATE4";
    }
}
