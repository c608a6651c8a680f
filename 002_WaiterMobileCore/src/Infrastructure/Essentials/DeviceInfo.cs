/*
 * Exposes device facts through IDeviceInfo by forwarding each property to MAUI's static DeviceInfo
 * on every read, leaving CameraIsAvailable to platform-specific subclasses.
 */
using Microsoft.Maui.Devices;
using System;

namespace Waiter.Mobile.Core.Infrastructure.Essentials
{
	public abstract class DeviceInfo : IDeviceInfo
	{
		public abstract bool CameraIsAvailable { get; }

		/// <summary>
		/// Fully qualified because this class's own name hides MAUI's DeviceInfo inside it.
		/// </summary>
		public string Model => Microsoft.Maui.Devices.DeviceInfo.Model;

		public string Manufacturer => Microsoft.Maui.Devices.DeviceInfo.Manufacturer;

		public string Name => Microsoft.Maui.Devices.DeviceInfo.Name;

		public string VersionString => Microsoft.Maui.Devices.DeviceInfo.VersionString;

		public Version Version => Microsoft.Maui.Devices.DeviceInfo.Version;

		public DevicePlatform Platform => Microsoft.Maui.Devices.DeviceInfo.Platform;

		public DeviceIdiom Idiom => Microsoft.Maui.Devices.DeviceInfo.Idiom;

		public DeviceType DeviceType => Microsoft.Maui.Devices.DeviceInfo.DeviceType;
	}
}
