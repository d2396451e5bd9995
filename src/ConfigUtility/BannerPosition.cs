/*
 * Screen edge a banner ad is anchored to, either top or bottom.
 */
namespace ConfigUtility
{
    public enum BannerPosition
    {
        Top = 1,
        Bottom = 2
    }
}
