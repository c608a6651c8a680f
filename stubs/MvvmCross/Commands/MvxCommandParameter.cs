// Stand-in for MvvmCross (not served here): turns the object parameter of ICommand into a typed command's parameter.
namespace MvvmCross.Commands;

internal static class MvxCommandParameter
{
    public static T Cast<T>(object? parameter) => parameter switch
    {
        T typed => typed,
        null => default!,
        _ => throw new InvalidCastException($"Command parameter {parameter.GetType().FullName} is not a {typeof(T).FullName}."),
    };
}
