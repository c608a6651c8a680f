/*
 * Adds the plugin update warning banner at the top of the given root when needToShow is true, then
 * fills its two text views with translated messages.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Resource = global::WaiterAndroid.Resource;
using WaiterAndroid.UI.Extensions;
using Waiter.Shared.Resources;

namespace WaiterAndroid.UI;

public static class UpdatePluginBanner
{
    public static void Initialize(bool needToShow, int rootId, View view, Context context)
    {
        if (!needToShow) return;
        var bannerView = LayoutInflater.FromContext(context).Inflate(Resource.Layout.update_plugin_banner, null);
        bannerView!.AddTopWindowInsetsListener();
        // Index 0 puts the banner before the root's existing children. The text lookups that
        // follow search view, so they find the banner's labels only once the banner sits under it.
        view.FindViewById<ViewGroup>(rootId)?.AddView(bannerView, 0);
        view.FindViewById<TextView>(Resource.Id.update_warning_main_text)?.SetText(Translate.PluginUpdateNeeded);
        view.FindViewById<TextView>(Resource.Id.update_warning_additional_text)?.SetText(Translate.PluginVersionOutOfDate);
    }
}
