/*
 * Process-wide switch for relevance-sorted search results; false until set.
 */
namespace Waiter.Mobile.Core.Application;

public static class FeatureFlags
{
    public static bool SearchResultsRelevantSortEnabled { get; set; }
}
