/*
 * Request naming one order by Guid, whose private setter lets only this class assign it.
 */
using System;

namespace Waiter.Shared.Network.DTO
{
    [Serializable]
    public class WaiterLoyaltyRequest
    {
        public Guid OrderId { get; private set; }

        /// <summary>
        /// Leaves OrderId as Guid.Empty.
        /// </summary>
        public WaiterLoyaltyRequest() { }
        public WaiterLoyaltyRequest(Guid order)
        {
            if (order == Guid.Empty)
                throw new ArgumentException("Empty order id was provided.");
            OrderId = order;
        }
    }
}
