/*
 * Callback for a TabLayoutMediator that leaves each tab as it is, so it adds no text or icon.
 */
using Google.Android.Material.Tabs;

namespace WaiterAndroid.UI.Pages.OnboardingPage
{
    public class TabConfigurationStrategy : Java.Lang.Object
                                          , TabLayoutMediator.ITabConfigurationStrategy
    {
        public void OnConfigureTab(TabLayout.Tab tab, int position)
        {
        }
    }
}
