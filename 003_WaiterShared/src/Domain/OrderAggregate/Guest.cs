/*
 * Represents a guest whose order lines live in one shared item list. The obsolete Products and
 * Combos views filter that list by type, and their setters replace only the entries of that type.
 * Coperto is a read-only filtered copy, the subtotal sums each item priced against a menu, and
 * equality and hashing rest on Id alone.
 */
using System.Linq;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Extensions;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System;

namespace Waiter.Shared.Domain.OrderAggregate
{
    public class Guest
    {
        public Guest(Guid id, string name, List<OrderItem> items) {
            Id = id;
            Name = name;
            // The list is stored by reference, so the caller's list and Items are the same object.
            _items = items;
        }

        [Obsolete("Use Items")]
        public List<OrderProduct> Products {
            // Returns a new list, so adding to it leaves Items unchanged; only the setter writes
            // back.
            get => Items.OfType<OrderProduct>().ToList();
            set {
                Items.RemoveAll(x => x is OrderProduct);
                Items.AddRange(value);
            }
        }
        [Obsolete("Use Items")]
        public List<OrderCombo> Combos {
            get => Items.OfType<OrderCombo>().ToList();
            set {
                Items.RemoveAll(x => x is OrderCombo);
                Items.AddRange(value);
            }
        }
        public Guid Id { get; }
        public string Name { get; set; }
        [JsonIgnore]
        public IReadOnlyList<OrderCoperto> Coperto {
            get {
                var coperto = new List<OrderCoperto>();
                coperto.AddRange(Items.OfType<OrderCoperto>());
                return new ReadOnlyList<OrderCoperto>(coperto);
            }
        }

        List<OrderItem> _items;
        public List<OrderItem> Items => _items;

        public decimal GetSubtotal(Menu menu)
        {
            // An empty Items list gives 0.
            return Items.Sum(x => x.GetSubtotal(menu));
        }
        public override bool Equals(object obj)
        {
            if (obj is Guest guest)
                return guest.Id == Id;
            return false;
        }
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
