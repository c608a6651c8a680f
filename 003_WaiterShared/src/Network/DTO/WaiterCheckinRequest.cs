/*
 * Request holding an order Guid, a scanned string and a PIN. The parameterless constructor skips
 * all checks; the other validates each argument.
 */
using System;

namespace Waiter.Shared.Network.DTO
{
    [Serializable]
    public class WaiterCheckinRequest
    {
        public string ScannedValue { get; set; }
        public Guid OrderId { get; set; }
        public string Pin { get; set; }

        public WaiterCheckinRequest() { }

        public WaiterCheckinRequest(Guid order, string scannedValue, string waiterPin)
        {
            if (order == Guid.Empty)
                throw new ArgumentException("Empty order id was provided.");
            OrderId = order;
            // Null scanned value or PIN throws ArgumentNullException; empty strings are accepted.
            ScannedValue = scannedValue ?? throw new ArgumentNullException(nameof(scannedValue));
            Pin = waiterPin ?? throw new ArgumentNullException(nameof(waiterPin));
        }
    }
}
