// Stand-in for Material Components (no Android here): com.google.android.material.tabs, as far as a tab configuration strategy names it. They share this file.
namespace Google.Android.Material.Tabs;

public class TabLayout
{
    public class Tab
    {
    }
}

public class TabLayoutMediator
{
    public interface ITabConfigurationStrategy
    {
        void OnConfigureTab(TabLayout.Tab tab, int position);
    }
}
