/*
 * Holds decimal payment limits keyed by Guid, plus two obsolete sum fields.
 */
using System;
using System.Collections.Generic;

namespace Waiter.Shared.Network.DTO
{
    public class PaymentLimitsResponseDto
    {
        /// <summary>
        /// Starts as an empty dictionary on construction.
        /// </summary>
        public Dictionary<Guid, decimal> PaymentLimits { get; set; } = new Dictionary<Guid, decimal>();

        [Obsolete]
        public decimal BonusSum { get; set; }

        [Obsolete]
        public decimal DepositSum { get; set; }
    }
}
