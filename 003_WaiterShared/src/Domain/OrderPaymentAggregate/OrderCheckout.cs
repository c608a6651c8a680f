/*
 * Holds a checkout's order identity, payment items, money figures and receipt contacts as an
 * immutable record whose constructor and Deconstruct share one parameter order.
 */
using System;
using System.Collections.Generic;

namespace Waiter.Shared.Domain.OrderPaymentAggregate
{
    public record OrderCheckout
    {
        /// <summary>
        /// Stores each argument unchecked; Total is kept as given, not computed from Subtotal,
        /// Discount or Prepayment.
        /// </summary>
        public OrderCheckout(Guid OrderId, int OrderNumber, List<PaymentTypeV0> PaymentItems, decimal Prepayment, decimal Discount, decimal Subtotal, decimal Total, EReceipt EReceipt)
        {
            this.OrderId = OrderId;
            this.OrderNumber = OrderNumber;
            this.PaymentItems = PaymentItems;
            this.Prepayment = Prepayment;
            this.Discount = Discount;
            this.Subtotal = Subtotal;
            this.Total = Total;
            this.EReceipt = EReceipt;
        }

        public Guid OrderId { get; init; }
        public int OrderNumber { get; init; }
        /// <summary>
        /// Record equality compares this list by reference, so equal items in separate lists make
        /// checkouts unequal.
        /// </summary>
        public List<PaymentTypeV0> PaymentItems { get; init; }
        public decimal Prepayment { get; init; }

        public decimal Discount { get; init; }
        public decimal Subtotal { get; init; }
        public decimal Total { get; init; }
        public EReceipt EReceipt { get; init; }

        /// <summary>
        /// Parameter order must match the constructor so deconstruction mirrors construction.
        /// </summary>
        public void Deconstruct(out Guid OrderId, out int OrderNumber, out List<PaymentTypeV0> PaymentItems, out decimal Prepayment, out decimal Discount, out decimal Subtotal, out decimal Total, out EReceipt EReceipt)
        {
            OrderId = this.OrderId;
            OrderNumber = this.OrderNumber;
            PaymentItems = this.PaymentItems;
            Prepayment = this.Prepayment;
            Discount = this.Discount;
            Subtotal = this.Subtotal;
            Total = this.Total;
            EReceipt = this.EReceipt;
        }
    }
}
