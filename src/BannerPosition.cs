/// <summary>
/// Nine banner spots, each pairing a vertical band with a horizontal one.
/// </summary>
public enum BannerPosition
{
    BottomCenter,
    BottomLeft,
    BottomRight,
    Center,
    CenterLeft,
    CenterRight,
    TopCenter,
    TopLeft,
    TopRight
}
