namespace Waiter.Shared.Domain.MenuAggregate;

public record ProductSize(Guid Id, decimal Price);
