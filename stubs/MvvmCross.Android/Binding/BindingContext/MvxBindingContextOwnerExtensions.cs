// Stand-in for MvvmCross' Android platform (not served here): inflates a layout and binds its local:MvxBind attributes.
using Android.App;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding.BindingContext;

public static class MvxBindingContextOwnerExtensions
{
    /// <summary>Attaches the layout to the view group when one is given.</summary>
    public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup? viewGroup)
        => owner.BindingInflate(resourceId, viewGroup, viewGroup != null);

    /// <summary>
    /// Inflates the layout, then adds a binding to the owner's binding context for each clause of each new view's
    /// local:MvxBind (see <see cref="MvxBindParser"/>).
    /// </summary>
    public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup? viewGroup, bool attachToRoot)
    {
        var context = owner as Context ?? (owner as Fragment)?.Context ?? viewGroup?.Context ?? Application.Context;
        var before = viewGroup == null ? [] : Descendants(viewGroup).ToHashSet();
        var view = LayoutInflater.From(context).Inflate(resourceId, viewGroup, attachToRoot);
        foreach (var inflated in Descendants(view).Where(v => !before.Contains(v)).ToList())
        {
            foreach (var binding in MvxBindParser.CreateBindings(inflated))
            {
                owner.BindingContext.AddBinding(binding);
            }
        }

        return view;
    }

    private static IEnumerable<View> Descendants(View view)
    {
        yield return view;
        for (var i = 0; view is ViewGroup group && i < group.ChildCount; i++)
        {
            foreach (var child in Descendants(group.GetChildAt(i)!))
            {
                yield return child;
            }
        }
    }
}
