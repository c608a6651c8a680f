/*
 * A DiffUtil callback that treats items with equal hash codes as the same item.
 */
using AndroidX.RecyclerView.Widget;
using Java.Lang;

namespace WaiterAndroid.UI.SeedWork.RecyclerView;

public class HashCodeDiffUtilCallback: DiffUtil.ItemCallback
{
    /// <summary>
    /// Matched items always count as unchanged.
    /// </summary>
    public override bool AreContentsTheSame(Object item1, Object item2) =>
        true;

    public override bool AreItemsTheSame(Object item1, Object item2) =>
        item1.GetHashCode() == item2.GetHashCode();
}
