/*
 * Pairs a section with the coperto product it uses by default.
 */
namespace Waiter.Mobile.Core.Application;

public record CopertoDefault(Guid ProductId, Guid SectionId);
