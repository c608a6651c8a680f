// Stand-in for the Android SDK (no Android here): android.app.Service, an app component without a screen.
namespace Android.App;

public class Service : Content.Context
{
}
