// Stand-in for the Android SDK (no Android here): the stand-in's own plumbing, no Android API. Keeps the layout
// attributes each inflated view was made from, so a binding layer (MvvmCross' local:MvxBind) can read them later.
using System.Runtime.CompilerServices;
using Android.Util;
using Android.Views;

namespace Android.StandIn;

public static class LayoutAttributes
{
    private static readonly ConditionalWeakTable<View, IAttributeSet> Attributes = new();

    /// <summary>The attributes of the layout element the view was inflated from; null for a view made in code.</summary>
    public static IAttributeSet? Of(View view) => Attributes.TryGetValue(view, out var attrs) ? attrs : null;

    internal static void Remember(View view, IAttributeSet attrs) => Attributes.AddOrUpdate(view, attrs);
}
