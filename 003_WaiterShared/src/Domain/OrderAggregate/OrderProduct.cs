using System;
using System.Collections.Generic;
using System.Linq;
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Waiter.Shared.Domain.OrderAggregate
{
    /// <summary>
    /// Продукт в заказе
    /// </summary>
    public record OrderProduct(Guid Id, Product Product) : OrderItem(Id)
    {
        #region Mapped properties

        /// <summary>
        /// продукт
        /// </summary>
        public Product Product { get; init; } = Product;

        /// <summary>
        /// Количество
        /// </summary>
        public decimal Amount { get; set; } = 1;

        /// <summary>
        /// Цена, для определения себестоимости продукта
        /// </summary>
        public decimal PriceDto { get; init; }

        /// <summary>
        /// Время печати
        /// </summary>
        public DateTime? PrintTime { get; init; }

        /// <summary>
        /// Время начала готовки
        /// </summary>
        public DateTime? CookingStartTime { get; set; }

        /// <summary>
        /// Время окончания готовки продукта
        /// </summary>
        public DateTime? CookingFinishTime { get; init; }

        /// <summary>
        /// Дата/Время подачи
        /// </summary>
        public DateTime? ServeTime { get; set; }

        /// <summary>
        /// Статус позиции заказа (ориентирован на кухню)
        /// </summary>
        public OrderItemStatusInternal Status { get; set; }

        /// <summary>
        /// Признак, является ли позиция удалённой
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Очередь подачи
        /// </summary>
        public CourseNumber Course { get; set; } = CourseNumber.First;

        /// <summary>
        /// Модификаторы
        /// </summary>
        public List<OrderModifier> Modifiers { get; set; } = new List<OrderModifier>();

        /// <summary>
        /// Размер продукта
        /// </summary>
        public ProductSize Size { get; set; }

        /// <summary>
        /// Результирующая сумма для печати при добавлении заказа
        /// </summary>
        public decimal? ResultSum { get; init; }

        /// <summary>
        /// Открытая цена
        /// </summary>
        public decimal? OpenPrice { get; set; }

        /// <summary>
        /// Признак миксованного блюда
        /// </summary>
        public bool IsMix { get; set; }

        /// <summary>
        /// Код маркировки
        /// </summary>
        public string MarkingCode { get; set; }

        #endregion

        /// <inheritdoc />
        public override decimal GetSubtotal(Menu menu)
        {
            // A deleted line adds nothing to the order total, whatever its modifiers.
            if (Deleted)
                return 0;
            var primaryCost = GetPrimaryCost();
            return GetCalculatedModifiersCost(menu, primaryCost);
        }

        /// <summary>
        /// Получить презентованную стоимость
        /// </summary>
        private decimal GetPrimaryCost()
        {
            // Price precedence: an open price (only if the product allows it), then a positive
            // size price, then the menu price when ResultSum is unset, otherwise PriceDto.
            if (Product.CanSetOpenPrice && OpenPrice.HasValue)
                return OpenPrice.Value;

            if (Size is { Price: > 0 })
            return Size.Price;
            
            if (ResultSum is null)
                return Product.Price;

            return PriceDto;
        }

        /// <summary>
        /// Получить стоимость с учётом модификаторов
        /// </summary>
        private decimal GetCalculatedModifiersCost(Menu menu, decimal resultSum)
        {
            // GetExtendedOrderModifiers throws when a modifier is no longer in the menu. The
            // fallback then charges the stored modifiers at their price, with no free amounts.
            try
            {
                var extendedModifiers = GetExtendedOrderModifiers(menu);
                resultSum += GetCalculatedSimpleModifiersCost(extendedModifiers);
                resultSum += GetCalculatedGroupModifiersCost(menu, extendedModifiers);
                // Absolute-amount modifiers are charged once per line, not per unit, at what the
                // sums above charged for them. Example: base 100, modifiers add 30 of which 10 is
                // absolute, Amount 2 gives (130 - 10) * 2 + 10 = 250.
                var modifiersWithAbsolutePrice = extendedModifiers
                    .Where(x => x.IsSingle && x.ModifierChild.IsAbsoluteAmount)
                    .Sum(x => x.Cost) + GetCalculatedGroupModifiersCost(menu, extendedModifiers, absoluteOnly: true);
                var productWithPrice = (resultSum - modifiersWithAbsolutePrice) * Amount;

                return productWithPrice + modifiersWithAbsolutePrice;
            }
            catch
            {
                var modifiersWithAbsolutePrice = Modifiers.Where(x => x.IsAbsoluteAmount).Sum(x => x.Amount * x.Price);
                return (resultSum + Modifiers.Sum(x => x.Amount * x.Price) - modifiersWithAbsolutePrice) * Amount + modifiersWithAbsolutePrice;
            }
        }

        /// <summary>
        /// Получить цену одиночных модификаторов меню
        /// </summary>
        private static decimal GetCalculatedSimpleModifiersCost(IReadOnlyList<OrderModifierExtended> extendedModifiers)
        {
            var simpleModifiers = extendedModifiers.Where(x => x.IsSingle);

            // Only units above the free amount are charged, and never below zero. Example: amount
            // 3, free 1, price 20 gives 40.
            return simpleModifiers.Sum(x => Math.Max(0, x.Amount - x.ModifierChild.FreeAmount) * x.Price);
        }

        /// <summary>
        /// Получить цену модификаторов из групп модификаторов
        /// </summary>
        /// <param name="menu">Меню</param>
        /// <param name="extendedModifiers">Заказанные модификаторы</param>
        /// <param name="absoluteOnly">Free units are spent as always, but only absolute-amount modifiers are summed</param>
        private decimal GetCalculatedGroupModifiersCost(Menu menu, IReadOnlyList<OrderModifierExtended> extendedModifiers, bool absoluteOnly = false)
        {
            var resultSum = 0m;
            // The free amount belongs to the whole group, so modifiers are grouped by group id
            // before it is spent.
            var groupedGroupModifiers = extendedModifiers.Where(x => !x.IsSingle).GroupBy(modifierInOrder => modifierInOrder.ModifierGroupFixedId).ToDictionary(group => group.Key, group => group.ToList());
            var usedGroupModifiers = menu.GetGroupModifiers(Product).ToList();

            foreach (var pair in groupedGroupModifiers)
            {
                var usedModifierGroup = usedGroupModifiers?.FirstOrDefault(mfg => mfg.Id == pair.Key);
                // A group that is not in the menu gives no free units.
                var freeAmount = usedModifierGroup?.FreeAmount ?? 0;
                // Free units are spent on the most expensive modifiers first. Example: free 2, A
                // (price 50, amount 1), B (price 30, amount 2). A is free and leaves 1 free unit,
                // so B is charged 30.
                var groupedGroupModifiersOrder = pair.Value.OrderByDescending(x => x.Price);

                foreach (var modifier in groupedGroupModifiersOrder)
                {
                    var modifierAmount = modifier.Amount - freeAmount;

                    if (modifierAmount > 0 && (!absoluteOnly || modifier.ModifierChild.IsAbsoluteAmount))
                    {
                        // A size of the modifier's product with the same id as this line's size
                        // overrides the modifier price, but only when that size price is positive.
                        var size = menu.GetSizes(modifier.Product)
                            .FirstOrDefault(size => Size != null && size.Id == Size.Id);

                        if (size != null && size.Price > 0)
                            resultSum += modifierAmount * size.Price;
                        else
                            resultSum += modifierAmount * modifier.Price;
                    }
                    // Carry the unused free units to the next, cheaper modifier.
                    freeAmount = modifier.Amount >= freeAmount ? 0 : freeAmount - modifier.Amount;
                    freeAmount = Math.Max(0, freeAmount);
                }
            }

            return resultSum;
        }

        /// <summary>
        /// Преобразовать модификаторы
        /// </summary>
        /// <param name="menu">Меню</param>
        public IReadOnlyList<OrderModifierExtended> GetExtendedOrderModifiers(Menu menu)
        {
            var extendedModifiers = new List<OrderModifierExtended>();
            var allSimpleModifiers = menu.GetSimpleModifiers(Product);
            var allModifierGroups = menu.GetGroupModifiers(Product);
            // The extended list keeps the order of Modifiers. A modifier missing from the menu
            // makes First throw.
            foreach (var modifier in Modifiers)
            {
                ModifierChild childModifier;
                if (modifier.IsSingle)
                    childModifier = allSimpleModifiers.First(x => x.Product.Id == modifier.Product.Id);
                else
                {
                    var modifierGroup = allModifierGroups.First(x => x.Id == modifier.ModifierGroupFixedId);
                    childModifier = modifierGroup.Items.First(x => x.Product.Id == modifier.Product.Id);
                }

                extendedModifiers.Add(new OrderModifierExtended(modifier.Id, childModifier, modifier.Amount,
                                                                modifier.ModifierGroupFixedId));
            }
            return extendedModifiers;
        }

        /// <summary>
        /// Проверка есть ли маркированные товары не отсканированы
        /// </summary>
        public bool HasUnscannedMark()
        {
            // A null or empty code counts as unscanned, and deleted lines never count.
            return (!Deleted && Product.IsMarked && string.IsNullOrEmpty(MarkingCode));
        }
    }
}
