using System.Collections.ObjectModel;

namespace Waiter.Shared.Extensions;

/// <summary>
/// A read-only view of a list.
/// </summary>
public class ReadOnlyList<T>(List<T> list) : ReadOnlyCollection<T>(list);
