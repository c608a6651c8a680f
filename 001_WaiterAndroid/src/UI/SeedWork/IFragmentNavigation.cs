namespace WaiterAndroid.UI.SeedWork;

/// <summary>
/// A screen shown as a fragment; its host activity hands it the back press first.
/// </summary>
public interface IFragmentNavigation
{
    /// <summary>
    /// True when the fragment consumed the back press.
    /// </summary>
    bool HandleBackPressed();
}
