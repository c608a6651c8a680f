// Stand-in for Material Components (no Android here): a dialog that slides up from the bottom of the screen; its
// content sits in the sheet design_bottom_sheet, which the behaviour sizes.
using Android.App;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomSheet;

public class BottomSheetDialog : Dialog
{
    private readonly FrameLayout _sheet;

    public BottomSheetDialog(Context context)
        : base(context)
    {
        _sheet = new FrameLayout(context)
        {
            Id = AppResources.IdOf("id", "design_bottom_sheet") ?? View.NoId,
            LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent),
        };
        base.SetContentView(_sheet);
    }

    public BottomSheetBehavior Behavior { get; } = new();

    public override void SetContentView(View view)
    {
        _sheet.RemoveAllViews();
        _sheet.AddView(view);
    }
}
