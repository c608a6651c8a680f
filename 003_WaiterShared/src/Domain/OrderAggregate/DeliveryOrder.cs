/*
 * Extends Order with the client's name and phone, a courier, a delivery status and a time for each
 * delivery stage. The alias joins the localized order word with the order number and is left out
 * of JSON. Deconstruct lets callers unpack the client fields, e.g. var (name, phone) = order.
 */
using System;
using System.Text.Json.Serialization;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.Users;
using Waiter.Shared.Resources;

namespace Waiter.Shared.Domain.OrderAggregate
{
    public record DeliveryOrder : Order
    {
        public DeliveryOrder(string ClientName, string ClientPhone)
        {
            this.ClientName = ClientName;
            this.ClientPhone = ClientPhone;
        }
        public string ClientName { get; init; }
        public string ClientPhone { get; init; }
        [JsonIgnore]
        public override string Alias => $"{Translate.Order} {Number}";
        public User Courier { get; set; }
        public DeliveryStatus DeliveryStatus { get; set; }
        public DateTime ExpectedDeliverTime { get; set; }
        /// <summary>
        /// Nullable, so a stage can be left empty, unlike ExpectedDeliverTime.
        /// </summary>
        public DateTime? ConfirmTime { get; set; }
        public DateTime? CookingFinishTime { get; set; }
        public DateTime? SendTime { get; set; }
        public DateTime? ActualDeliverTime { get; set; }

        public void Deconstruct(out string ClientName, out string ClientPhone)
        {
            ClientName = this.ClientName;
            ClientPhone = this.ClientPhone;
        }
    }
}
