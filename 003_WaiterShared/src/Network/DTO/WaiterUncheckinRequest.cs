/*
 * Request holding an order Guid and a PIN; the two-argument constructor validates them, the
 * parameterless one leaves defaults.
 */
using System;

namespace Waiter.Shared.Network.DTO
{
    [Serializable]
    public class WaiterUncheckinRequest
    {
        public Guid OrderId { get; set; }
        public string Pin { get; set; }

        public WaiterUncheckinRequest(Guid order, string waiterPin)
        {
            if (order == Guid.Empty)
                throw new ArgumentException("Empty order id was provided.");
            OrderId = order;
            // A null PIN throws; an empty string is stored.
            Pin = waiterPin ?? throw new ArgumentNullException(nameof(waiterPin));
        }

        public WaiterUncheckinRequest() { }

    }
}
