/*
 * Discount identity, name and three flags as a positional record.
 */
using System;

namespace Waiter.Shared.Domain
{
	/// <summary>
	/// Equality compares all five values, not only Id.
	/// </summary>
	public record Discount(
		Guid Id,
		string Name,
		bool IsActive,
		bool CanApplyManually,
		bool IsFlexibleSum);
}
