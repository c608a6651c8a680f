/*
 * Formats an amount with the currency rules of the logged-in restaurant's region. The session is
 * resolved on every conversion, so a new login changes the output. Null stays null.
 */
using System;
using System.Globalization;

using Waiter.Mobile.Core.Application;
using Waiter.Mobile.Core.Infrastructure.Extensions;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.ValueConverters
{
    public class DecimalToCurrencyConverter : MvvmCross.Converters.MvxValueConverter<decimal?, string?>
    {
        private static RestaurantConfiguration Configuration
            => MvvmCross.Mvx.IoCProvider!
                .ResolveRequired<ILoginSession>()
                .Configuration;

        protected override string? Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            return Configuration.Region.ConvertToCurrency(value!.Value);
        }
    }
}
