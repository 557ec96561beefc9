// Declarations only, for the Google Mobile Ads interface files in src/ that nothing calls: not the SDK.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class AdRequest { }

    public class AdSize { }
}
