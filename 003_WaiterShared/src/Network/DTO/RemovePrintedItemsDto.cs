using Waiter.Shared.Domain.Food;

namespace Waiter.Shared.Network.DTO;

/// <summary>
/// Printed items to remove: how much of each item (by id), why, and at whose expense; the
/// employee is set only for <see cref="WriteoffType.OnAnotherEmployee"/>.
/// </summary>
public record RemovePrintedItemsDto(IReadOnlyDictionary<Guid, decimal> Amounts, Guid ReasonId, WriteoffType WriteoffType, Guid? EmployeeId);
