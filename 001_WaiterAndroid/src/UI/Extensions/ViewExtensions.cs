using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.Core.View;

namespace WaiterAndroid.UI.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Returns the same view so calls can be chained.
        /// </summary>
        public static TView SetVisible<TView>(this TView view)
            where TView : View
        {
            view.Visibility = ViewStates.Visible;
            return view;
        }

        public static TView SetInvisible<TView>(this TView view)
            where TView : View
        {
            view.Visibility = ViewStates.Invisible;
            return view;
        }

        public static bool IsGone(this View view) => view.Visibility == ViewStates.Gone;

        /// <summary>
        /// Gone, not invisible: the view gives up its layout space.
        /// </summary>
        public static TView SetGone<TView>(this TView view)
            where TView : View
        {
            view.Visibility = ViewStates.Gone;
            return view;
        }

        public static void HideSoftInput(this View view)
        {
            InputMethodManager(view)?.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// The view takes the focus first, so the keyboard types into it.
        /// </summary>
        public static void ShowSoftInput(this View view)
        {
            view.RequestFocus();
            InputMethodManager(view)?.ShowSoftInput(view, ShowFlags.Implicit);
        }

        public static void HideSoftInputAndClearFocus(this View view)
        {
            view.HideSoftInput();
            view.ClearFocus();
        }

        /// <summary>
        /// Pads the view's top by the system bars, so edge-to-edge content is not drawn under the status bar.
        /// </summary>
        public static TView AddTopWindowInsetsListener<TView>(this TView view)
            where TView : View
        {
            var initialTop = view.PaddingTop;
            ViewCompat.SetOnApplyWindowInsetsListener(view, new WindowInsetsListener((v, insets) =>
                v.SetPadding(v.PaddingLeft, initialTop + insets.GetInsets(WindowInsetsCompat.Type.SystemBars()).Top, v.PaddingRight, v.PaddingBottom)));
            return view;
        }

        /// <summary>
        /// Pads the view's bottom by the navigation bar or, while it is open, the keyboard.
        /// </summary>
        public static TView AddBottomWindowInsetsListener<TView>(this TView view)
            where TView : View
        {
            var initialBottom = view.PaddingBottom;
            ViewCompat.SetOnApplyWindowInsetsListener(view, new WindowInsetsListener((v, insets) =>
                v.SetPadding(v.PaddingLeft, v.PaddingTop, v.PaddingRight, initialBottom + insets.GetInsets(WindowInsetsCompat.Type.SystemBars() | WindowInsetsCompat.Type.Ime()).Bottom)));
            return view;
        }

        private static InputMethodManager? InputMethodManager(View view)
            => view.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;

        /// <summary>
        /// Applies the insets and passes them on unchanged to the view's children.
        /// </summary>
        private class WindowInsetsListener : Java.Lang.Object, IOnApplyWindowInsetsListener
        {
            private readonly Action<View, WindowInsetsCompat> _apply;

            public WindowInsetsListener(Action<View, WindowInsetsCompat> apply)
            {
                _apply = apply;
            }

            public WindowInsetsCompat OnApplyWindowInsets(View v, WindowInsetsCompat insets)
            {
                _apply(v, insets);
                return insets;
            }
        }
    }
}
