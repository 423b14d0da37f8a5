/// <summary>
/// IronSource banner placement, numbered from 1, so BOTTOM is 2.
/// </summary>
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM,
}
