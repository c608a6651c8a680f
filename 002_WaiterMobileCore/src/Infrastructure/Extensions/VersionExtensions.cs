using System;

namespace Waiter.Mobile.Core.Infrastructure.Extensions
{
	public static class VersionExtensions
	{
		/// <summary>
		/// Minor 7000 sets the lower bound, so 7.6999 is not V7 while 7.7000 and higher 7.x
		/// versions are.
		/// </summary>
		private static readonly Version _pluginV7Version = new Version(7, 7000);
		private static readonly Version _pluginV8Version = new Version(8, 0);

		public static bool IsApiV7Plugin(this Version pluginVersion)
		{
			return pluginVersion >= _pluginV7Version && pluginVersion < _pluginV8Version;
		}

		public static bool IsApiV8Plugin(this Version pluginVersion)
		{
			// Every version from 8.0 up counts as V8, including later major versions.
			return pluginVersion >= _pluginV8Version;
		}

		/// <summary>
		/// Older than the V7 API, the oldest plugin the app's requests are written for.
		/// </summary>
		public static bool IsOutdatedPlugin(this Version pluginVersion)
		{
			return pluginVersion < _pluginV7Version;
		}
	}
}
