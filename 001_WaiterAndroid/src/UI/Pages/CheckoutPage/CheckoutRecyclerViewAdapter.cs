/*
 * A recycler adapter whose rows are chosen by CheckoutTemplateSelector; the callback goes to the
 * base adapter.
 */
using WaiterAndroid.UI.SeedWork.RecyclerView;
using WaiterAndroid.UI.TemplateSelector;

namespace WaiterAndroid.UI.Pages.CheckoutPage;

public class CheckoutRecyclerViewAdapter : AppRecyclerViewAdapter
{
    public CheckoutRecyclerViewAdapter(Action onDataSetChanged) : base(onDataSetChanged)
    {
        ItemTemplateSelector = new CheckoutTemplateSelector();
    }
}
