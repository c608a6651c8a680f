using System.Text.Json.Serialization;
using Waiter.Shared.Enums;

namespace Waiter.Shared.Domain;

/// <summary>
/// The restaurant's settings as the plugin server gives them at login.
/// </summary>
public class RestaurantConfiguration
{
    private RestaurantRegion? _region;

    /// <summary>
    /// The restaurant's department; notifications and the phone's push registration name it.
    /// </summary>
    public Guid DepartmentId { get; init; }

    /// <summary>
    /// Culture name of the restaurant's region, e.g. "en-US".
    /// </summary>
    public string Culture { get; init; } = string.Empty;

    [JsonIgnore]
    public RestaurantRegion Region => _region ??= new RestaurantRegion(Culture);

    public int MaxCourseNumber { get; init; }

    public IReadOnlyDictionary<CourseNumber, string> CustomCourseNames { get; init; } = new Dictionary<CourseNumber, string>();

    public Version PluginVersion { get; init; } = new();

    public bool OnlineMarkingCodeVerificationEnabled { get; init; }

    /// <summary>
    /// Fast-food orders are tabs the waiter names.
    /// </summary>
    public bool IsTabMode { get; init; }

    public bool ServicePrintOnOrderExit { get; init; }

    public bool DoNotLeaveOrderAfterPrinting { get; init; }

    public OrderTypeRequirement OrderTypeRequirement { get; init; }
}
