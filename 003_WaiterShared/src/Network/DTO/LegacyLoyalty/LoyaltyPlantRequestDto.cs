/*
 * Request body carrying an order id, a client id and an optional QR code; JsonPropertyName fixes
 * the JSON keys against any naming policy.
 */
using System;
using System.Text.Json.Serialization;

namespace Waiter.Shared.Network.DTO.LegacyLoyalty;

public class LoyaltyPlantRequestDto
{
    [JsonPropertyName("OrderId")]
    public Guid OrderId { get; set; }

    [JsonPropertyName("ClientId")]
    public Guid ClientId { get; set; }

    [JsonPropertyName("QrCode")]
    public string? QrCode { get; set; }
}
