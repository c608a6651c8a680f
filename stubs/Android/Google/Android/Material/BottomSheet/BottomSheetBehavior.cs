// Stand-in for Material Components (no Android here): how a bottom sheet is sized; the sizes are only drawn.
namespace Google.Android.Material.BottomSheet;

public class BottomSheetBehavior : Java.Lang.Object
{
    public bool FitToContents { get; set; }

    public int PeekHeight { get; set; }

    public int MaxHeight { get; set; }
}
