/// <summary>
/// Explicit values keep each size's integer fixed if members are reordered.
/// </summary>
public enum AdMobAndroidAd
{
    phone320x50	    = 0,    ///   320x50    ad
    tablet300x250	= 1,    ///   300x250    ad
    tablet468x60	= 2,    ///   468x60    ad
    tablet728x90	= 3,    ///   728x90    ad
}
