/*
 * A RelativeLayout that inflates its progress layout into itself and, when the current holiday
 * mood has its own animation, swaps the circular indicator for a Lottie animation. Each
 * constructor that takes a context stores an inflater for that context and then runs Init. The JNI
 * handle constructor does neither.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using WaiterAndroid.UI.Extensions;
using Com.Airbnb.Lottie;
using Google.Android.Material.ProgressIndicator;
using Waiter.Mobile.Core.UI;

namespace WaiterAndroid.UI
{
    public class ProgressView : RelativeLayout
    {
        private readonly LayoutInflater? _inflater;

        /// <summary>
        /// Runtime constructor for wrapping an existing Java object. It skips Init, so nothing is
        /// inflated and _inflater stays null.
        /// </summary>
        protected ProgressView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ProgressView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            _inflater = LayoutInflater.FromContext(context);
            Init();
        }

        public ProgressView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _inflater = LayoutInflater.FromContext(context);
            Init();
        }

        public ProgressView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _inflater = LayoutInflater.FromContext(context);
            Init();
        }

        public ProgressView(Context context) : base(context)
        {
            _inflater = LayoutInflater.FromContext(context);
            Init();
        }

        private void Init()
        {
            // Because attachToRoot is true, the returned view is this ProgressView itself, so the
            // later lookups search the inflated children.
            var view = _inflater?.Inflate(Resource.Layout.ProgressView, this, true);
            if (view is null) return;

            var holidayLoaderAnimation = GetHolidayLoaderAnimation();
            if (holidayLoaderAnimation is not null)
            {
                UseHolidayLoader(view, holidayLoaderAnimation.Value);
            }
        }

        /// <summary>
        /// Maps the mood to a raw animation resource. Any other mood yields null, which leaves the
        /// default circular indicator showing.
        /// </summary>
        private static int? GetHolidayLoaderAnimation()
        {
            return HolidayMood.GetMood() switch
            {
                HolidayMoodType.NewYear => Resource.Raw.ProgressViewNewYear,
                HolidayMoodType.Navruz => Resource.Raw.ProgressViewNavruz,
                _ => null
            };
        }

        /// <summary>
        /// Shows the Lottie view with the given animation and removes the circular indicator from
        /// layout. If either id is not found, the null-conditional skips that step.
        /// </summary>
        private static void UseHolidayLoader(View view, int holidayLoaderAnimation)
        {
            view.FindViewById<LottieAnimationView>(Resource.Id.lottieProgressView)?
                .SetVisible()
                .SetAnimation(holidayLoaderAnimation);

            view.FindViewById<CircularProgressIndicator>(Resource.Id.progressIndicator)?.SetGone();
        }
    }
}
