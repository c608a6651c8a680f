/*
 * A table of a section; two tables are equal when their id and alias match.
 */
namespace Waiter.Shared.Domain;

public record Table(Guid Id, string Alias);
