/*
 * Order line for a coperto product that carries its own amount, course, status, timing and marking
 * fields. Its subtotal is the product's price, or zero once the line is deleted.
 */
using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Enums;

namespace Waiter.Shared.Domain.OrderAggregate;

public record OrderCoperto(Guid Id, Product Coperto) : OrderItem(Id)
{
    public Product Coperto { get; init; } = Coperto;

    public int Amount { get; set; } = 1;

    public DateTime? PrintTime { get; init; }

    public DateTime? CookingStartTime { get; set; }

    public DateTime? CookingFinishTime { get; init; }

    public DateTime? ServeTime { get; set; }

    public OrderItemStatusInternal Status { get; set; }

    public bool Deleted { get; set; }

    public string? Comment { get; set; }

    public CourseNumber Course { get; set; } = CourseNumber.First;

    public string? MarkingCode { get; set; }

    /// <summary>
    /// Reads only Deleted and Coperto.Price; the menu argument is not used.
    /// </summary>
    public override decimal GetSubtotal(Menu menu) => this.Deleted
        ? decimal.Zero
        : this.Coperto.Price;
}
