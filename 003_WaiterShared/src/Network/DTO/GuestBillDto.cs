namespace Waiter.Shared.Network.DTO;

/// <summary>
/// A lightweight DTO wrapping a single guest bill value.
/// </summary>
public class GuestBillDto
{
    /// <summary>Gets or sets the raw bill transfer value.</summary>
    public string GuestBillValue { get; set; } = null!;
}
