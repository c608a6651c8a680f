/*
 * Returns MvvmCross's logger for T, falling back to a no-op NullLogger so callers never get null.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MvvmCross.Logging;

namespace Waiter.Mobile.Core.Infrastructure.Logging
{
	public static class LogHost
	{
		public static ILogger<T> GetLogger<T>()
		{
			return MvxLogHost.GetLog<T>() ?? new NullLogger<T>();
		}
	}
}
