/*
 * Serilog destructuring policy that renders cultures, order types and versions as plain strings
 * and flattens orders into a fixed seven-property structure; every other value returns false so
 * Serilog's default handling applies.
 */
using Serilog.Core;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Mobile.Core.Infrastructure.Logging
{
	public class ReadableObjectsDestructuringPolicy : IDestructuringPolicy
	{
		public bool TryDestructure(object? value, ILogEventPropertyValueFactory propertyValueFactory, out LogEventPropertyValue? result)
		{
			result = value switch
			{
				CultureInfo cultureInfo => new ScalarValue(cultureInfo.Name),
				OrderType orderType => new ScalarValue(orderType.Name),
				Version version => new ScalarValue(version.ToString()),
				Order order => DestructureOrder(order, propertyValueFactory),
				_ => null
			};
			return result != null;
		}

		private static LogEventPropertyValue DestructureOrder(Order order, ILogEventPropertyValueFactory valueFactory)
		{
			// Must equal the number of span assignments below: SetCount makes the list that long
			// up front, so a higher count leaves null entries and a lower one throws on indexing.
			const int propertiesCount = 7;

			var properties = new List<LogEventProperty>(propertiesCount);
			CollectionsMarshal.SetCount(properties, propertiesCount);
			var span = CollectionsMarshal.AsSpan(properties);

			int i = 0;
			span[i] = new LogEventProperty(nameof(order.Id), valueFactory.CreatePropertyValue(order.Id));
			i++;
			span[i] = new LogEventProperty(nameof(order.Number), valueFactory.CreatePropertyValue(order.Number));
			i++;
			span[i] = new LogEventProperty(nameof(order.Alias), valueFactory.CreatePropertyValue(order.Alias));
			i++;
			span[i] = new LogEventProperty(nameof(order.Status), valueFactory.CreatePropertyValue(order.Status));
			i++;
			// Destructuring is requested here, so the order type passes back through the
			// configured policies, where this one logs it as its Name.
			span[i] = new LogEventProperty(nameof(order.OrderType), valueFactory.CreatePropertyValue(order.OrderType, true));
			i++;
			span[i] = new LogEventProperty(nameof(order.OpenTime), valueFactory.CreatePropertyValue(order.OpenTime));
			i++;
			span[i] = new LogEventProperty(nameof(order.DiscountsSum), valueFactory.CreatePropertyValue(order.DiscountsSum));
			i++;

			return new StructureValue(properties);
		}
	}
}
