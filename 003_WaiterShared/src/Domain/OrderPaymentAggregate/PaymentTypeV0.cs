using System;

namespace Waiter.Shared.Domain.OrderPaymentAggregate;

/// <summary>
/// A way to pay offered at checkout.
/// </summary>
public record PaymentTypeV0(Guid Id, string Name, PaymentTypeKind Kind);
