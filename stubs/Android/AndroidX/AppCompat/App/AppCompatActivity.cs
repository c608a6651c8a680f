// Stand-in for AndroidX (no Android here): androidx.appcompat.app.AppCompatActivity, the base of the app's activities.
namespace AndroidX.AppCompat.App;

public class AppCompatActivity : Fragment.App.FragmentActivity
{
}
