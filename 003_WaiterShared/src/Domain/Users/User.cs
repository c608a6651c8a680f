namespace Waiter.Shared.Domain.Users;

public record User(Guid Id, string Name);
