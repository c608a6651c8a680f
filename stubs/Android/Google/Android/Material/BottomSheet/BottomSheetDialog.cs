// Stand-in for Material Components (no Android here): a dialog that slides up from the bottom of the screen.
using Android.App;
using Android.Content;

namespace Google.Android.Material.BottomSheet;

public class BottomSheetDialog(Context context) : Dialog(context)
{
}
