namespace Waiter.Shared.Domain;

/// <summary>
/// The push service a device's token belongs to; sent to the device registry as a number.
/// </summary>
public enum FcmPlatform
{
    FcmAndroid
}
