using Waiter.Shared.Domain.MenuAggregate;
using Waiter.Shared.Domain.OrderAggregate;

namespace Waiter.Shared.Marking;

/// <summary>
/// The checks of a scanned marking code; each throws a <see cref="Exceptions.MarkingCodeValidationException"/>.
/// </summary>
public interface IMarkingCodeValidator
{
    void EnsureMarkingCodeInValidFormat(string markingCode);

    void EnsureMarkingCodeIsUnique(string markingCode, Order order);

    void EnsureMarkingCodeBelongsToProduct(string markingCode, Product product);
}
