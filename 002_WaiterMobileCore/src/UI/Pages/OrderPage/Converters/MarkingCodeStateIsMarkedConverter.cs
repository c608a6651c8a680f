using System;
using System.Globalization;
using MvvmCross.Converters;

namespace Waiter.Mobile.Core.UI.Pages.OrderPage.Converters
{
    /// <summary>
    /// Returns true if passed MarkingCodeState is not MarkingCodeState.NotMarked
    /// Otherwise returns false
    /// </summary>
    public class MarkingCodeStateIsMarkedConverter
        : MvxValueConverter<MarkingCodeState, bool>
    {
        /// <summary>
        /// Any state other than NotMarked counts as marked. This is the exact inverse of
        /// MarkingCodeStateIsNotMarkedConverter, so for any state exactly one of the two returns
        /// true.
        /// </summary>
        protected override bool Convert(MarkingCodeState state, Type targetType, object parameter, CultureInfo culture)
        {
            return state != MarkingCodeState.NotMarked;
        }
    }
}
