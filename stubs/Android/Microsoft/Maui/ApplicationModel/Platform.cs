// Stand-in for Maui Essentials' Android platform (no Android here): the activity on screen.
using Android.StandIn;

namespace Microsoft.Maui.ApplicationModel;

public static class Platform
{
    public static Android.App.Activity? CurrentActivity => Phone.Current;
}
