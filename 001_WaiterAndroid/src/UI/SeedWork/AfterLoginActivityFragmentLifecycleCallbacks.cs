/*
 * Calls ViewAppeared on the orders view model whenever the orders fragment is again the only
 * fragment in the manager. That happens either when it resumes alone or when another fragment
 * detaches and leaves it as the sole remaining one.
 */
using AndroidX.Fragment.App;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;
using WaiterAndroid.UI.Pages.OrdersPage;

namespace WaiterAndroid.UI.SeedWork
{
    public class AfterLoginActivityFragmentLifecycleCallbacks : FragmentManager.FragmentLifecycleCallbacks
    {
        public override void OnFragmentResumed(FragmentManager fm, Fragment fragment)
        {
            base.OnFragmentResumed(fm, fragment);
            if (IsSingleFragment(fm) && fragment is OrdersFragment ordersFragment)
            {
                ordersFragment.ViewModel.ViewAppeared();
            }
        }

        public override void OnFragmentDetached(FragmentManager fm, Fragment fragment)
        {
            base.OnFragmentDetached(fm, fragment);
            // Checks the remaining fragment, not the detached one. Closing a fragment stacked over
            // the orders screen therefore counts as the orders screen reappearing.
            if (IsSingleFragment(fm) && fm.Fragments[0] is OrdersFragment ordersFragment)
            {
                ordersFragment.ViewModel.ViewAppeared();
            }
        }

        private static bool IsSingleFragment(FragmentManager fm)
        {
            return fm.Fragments.Count == 1;
        }
    }
}
