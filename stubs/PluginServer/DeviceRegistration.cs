// Stand-in for the restaurant POS plugin server (not available here): a phone's push token kept by the device registry.
namespace PluginServer;

public sealed record DeviceRegistration(string FcmToken, int Platform);
