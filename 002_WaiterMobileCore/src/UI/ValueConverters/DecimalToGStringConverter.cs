/*
 * Shows a number without trailing zeros in the culture of the restaurant's region. The
 * configuration is resolved on each call, and App registers it as a factory over the login
 * session's current configuration. Null gives null.
 */
using System;
using System.Globalization;

using Waiter.Mobile.Core.Infrastructure.Extensions;
using Waiter.Shared.Domain;

namespace Waiter.Mobile.Core.UI.ValueConverters
{
    public class DecimalToGStringConverter : MvvmCross.Converters.MvxValueConverter<decimal?, string?>
    {
        private static RestaurantConfiguration Configuration
            => MvvmCross.Mvx.IoCProvider!
                .ResolveRequired<RestaurantConfiguration>();

        protected override string? Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // "G29" drops trailing zeros, e.g. 2.50 gives "2.5", using the region's decimal
            // separator.
            return value.Value.ToString("G29", Configuration.Region.Culture);
        }
    }
}
