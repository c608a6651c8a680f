/*
 * Holds either an error message or loyalty data with the client's wallets, depending on which
 * constructor built it.
 */
using System.Collections.Generic;
using Waiter.Shared.Domain;

namespace Waiter.Shared.Network.DTO.LegacyLoyalty;

public class WaiterLoyaltyResult
{
    public WaiterLoyaltyResult()
    {
    }

    public WaiterLoyaltyResult(string error)
    {
        // Null, empty or whitespace-only text throws, and the exception message is just the word
        // "error" from nameof.
        if (string.IsNullOrWhiteSpace(error))
            throw new System.ArgumentException(nameof(error));

        ErrorMessage = error;
    }

    public WaiterLoyaltyResult(LoyaltyResult loyalty, IReadOnlyList<ClientWallet> userWallets)
    {
        LoyaltyResult = loyalty;
        UserWallets = userWallets;
    }

    /// <summary>
    /// All three are nullable; the error constructor leaves the two data properties null.
    /// </summary>
    public LoyaltyResult? LoyaltyResult { get; set; }
    public string? ErrorMessage { get; set; }
    public IReadOnlyList<ClientWallet>? UserWallets { get; set; }
}
