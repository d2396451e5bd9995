/*
 * Banner ad size choices: a smart banner or one of two fixed heights.
 */
namespace ConfigUtility
{
    public enum BannerSize
    {
        Banner_Smart = 1,
        Banner_Height_50 = 2,
        Banner_Height_90 = 3
    }
}
