namespace Waiter.Mobile.Core.UI.SeedWork;

public static class StringExtensions
{
    /// <summary>
    /// How many single-letter insertions, deletions and replacements turn one text into the
    /// other, case ignored: "Pizza" and "piz" are 2 apart.
    /// </summary>
    public static int GetLevenshteinDistance(this string source, string target)
    {
        source = source.ToLowerInvariant();
        target = target.ToLowerInvariant();
        var previous = Enumerable.Range(0, target.Length + 1).ToArray();
        for (var i = 1; i <= source.Length; i++)
        {
            var current = new int[target.Length + 1];
            current[0] = i;
            for (var j = 1; j <= target.Length; j++)
            {
                var replace = previous[j - 1] + (source[i - 1] == target[j - 1] ? 0 : 1);
                current[j] = Math.Min(replace, Math.Min(previous[j], current[j - 1]) + 1);
            }

            previous = current;
        }

        return previous[target.Length];
    }
}
