/*
 * Resolves a required service, throwing with the type's full name when the provider is null or
 * returns null.
 */
using MvvmCross.IoC;
using System;

namespace Waiter.Mobile.Core.Infrastructure.Extensions
{
	public static class MvxIoCProviderExtensions
	{
		public static T ResolveRequired<T>(this IMvxIoCProvider? provider) where T : class
		{
			var value = provider?.Resolve<T>();

			if (value == null)
				throw new Exception($"Cannot resolve {typeof(T).FullName}.");

			return value;
		}
	}
}
