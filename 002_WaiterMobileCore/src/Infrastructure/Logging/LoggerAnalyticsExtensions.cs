/*
 * Logs an analytics event, then forwards it to AppAnalytics with one property converted to a
 * string.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using Waiter.Mobile.Core.Infrastructure.Analytics;

namespace Waiter.Mobile.Core.Infrastructure.Logging;

public static class LoggerAnalyticsExtensions
{
	public static void TrackEvent(this ILogger logger, string eventName, string propertyName, object propertyValue)
	{
		logger.LogInformation("Collecting metrics. Event {EventName} - {PropertyName} - {PropertyValue}.", eventName, propertyName, propertyValue);

		// Normalised only after logging, so "Order Split" is logged as written but sent as
		// "order_split"; a null property value is sent as null.
		eventName = eventName.Replace(' ', '_').ToLower();

		AppAnalytics.TrackEvent(eventName, new Dictionary<object, object> { { propertyName, propertyValue?.ToString() } });
	}
}
