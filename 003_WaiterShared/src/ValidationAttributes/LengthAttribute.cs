/*
 * Validates that a string's character count or a non-generic collection's element count lies
 * within an inclusive minimum and maximum, and accepts null. IsValid checks the configured bounds
 * first on every call, so a misconfigured attribute throws instead of quietly passing or failing.
 */
namespace Waiter.Shared.ValidationAttributes;

using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

/// <summary>
/// Validation attribute for length of string or a collection.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
public class LengthAttribute : ValidationAttribute
{
    private readonly int minimumLength;
    private readonly int maximumLength;

    public LengthAttribute(int minimumLength, int maximumLength)
    {
        this.minimumLength = minimumLength;
        this.maximumLength = maximumLength;
    }

    /// <summary>
    /// Bounds are inclusive: with min 2 and max 5, length 1 gives (uint)-1, far above 3, and fails,
    /// while length 5 gives 3 and passes.
    /// </summary>
    [SuppressMessage("FMT", "MAIN006:C# collection element type must be non-nullable", Justification = "Controlled by the code.")]
    public override bool IsValid(object? value)
    {
        // Runs before the null check, so invalid bounds throw even when the value is null.
        this.EnsureLegalLengths();

        if (value is null) return true;

        int length;
        if (value is string val)
        {
            length = val.Length;
        }
        else if (value is ICollection collection)
        {
            length = collection.Count;
        }
        else
        {
            throw new Exception("The object is not string or collection.");
        }

        // Lengths below the minimum wrap around to large unsigned numbers,
        // so a single unsigned comparison checks both bounds.
        return (uint)(length - this.minimumLength) <= (uint)(this.maximumLength - this.minimumLength);
    }

    private void EnsureLegalLengths()
    {
        if (this.minimumLength < 0)
        {
            throw new InvalidOperationException("Min length cannot be less than 0.");
        }
        if (this.maximumLength < this.minimumLength)
        {
            throw new InvalidOperationException("Max length cannot be less than min length.");
        }
    }

    /// <summary>
    /// Puts the field name and both bounds into the message, formatted with the current culture.
    /// </summary>
    public override string FormatErrorMessage(string name) => string.Format(
        CultureInfo.CurrentCulture,
        "The field {0} must be a string or collection type with a minimum length of '{1}' and maximum length of '{2}'.",
        name,
        this.minimumLength,
        this.maximumLength
    );
}
