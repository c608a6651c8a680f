using MvvmCross.Platforms.Android.Presenters.Attributes;
using Waiter.Mobile.Core.UI.Pages.Main;
using Waiter.Mobile.Core.UI.Pages.TextCameraWithoutManual;
using WaiterAndroid.UI.SeedWork;

namespace WaiterAndroid.UI.Pages.TextCameraWithoutManual;

/// <summary>
/// The camera page of a scan-only view model (such as the barcode to add an item): its prompt over the camera; the
/// scanner hands what it reads to the view model's Scanned. Back closes it.
/// </summary>
[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragmentContainer, AddFragment = true, AddToBackStack = true)]
public class CameraWithoutManualFragment : AppFragment<CameraWithoutManualViewModel>
{
    protected override int LayoutId => Resource.Layout.fragment_camera_without_manual;

    public override bool HandleBackPressed()
    {
        ViewModel.CloseCommand.Execute();
        return true;
    }
}
