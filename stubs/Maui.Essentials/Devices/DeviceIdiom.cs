// Stand-in for Maui Essentials as the phone has it (the served net10.0 build only throws): the kind of device (phone or tablet).
namespace Microsoft.Maui.Devices;

public readonly record struct DeviceIdiom
{
    private readonly string _name;

    private DeviceIdiom(string name) => _name = name;

    public static DeviceIdiom Phone { get; } = new("Phone");

    public static DeviceIdiom Tablet { get; } = new("Tablet");

    public override string ToString() => _name ?? string.Empty;
}
