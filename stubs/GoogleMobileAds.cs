// Stand-in for the mobile ads package's request and event types, which the interfaces in
// src/GoogleMobileAds/Common name. None of their members is called.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
