/*
 * Carries either an error message or a LoyaltyResult plus read-only client wallets, depending on
 * which constructor built it.
 */
using System;
using System.Collections.Generic;
using Waiter.Shared.Domain;
using Waiter.Shared.Network.DTO.LegacyLoyalty;

namespace Waiter.Shared.Network.DTO
{
    public class WaiterLoyaltyResult
    {
        public LoyaltyResult LoyaltyResult { get; set; }
        public string ErrorMessage { get; set; }
        public IReadOnlyList<ClientWallet> UserWallets { get; set; }

        public WaiterLoyaltyResult() { }
        public WaiterLoyaltyResult(string error)
        {
            // Null, empty or whitespace-only text throws ArgumentException whose message is the
            // word error.
            if (string.IsNullOrWhiteSpace(error))
                throw new ArgumentException(nameof(error));
            ErrorMessage = error;
        }

        /// <summary>
        /// No checks here: null values are stored as given.
        /// </summary>
        public WaiterLoyaltyResult(LoyaltyResult loyalty, IReadOnlyList<ClientWallet> userWallets)
        {
            LoyaltyResult = loyalty;
            UserWallets = userWallets;
        }
    }
}
