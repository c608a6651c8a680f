// Stand-in for MvvmCross (not served here): describes one binding fluently (target property, source path, converter).
using System.Linq.Expressions;
using MvvmCross.Binding.Bindings;
using MvvmCross.Converters;

namespace MvvmCross.Binding.BindingContext;

public class MvxFluentBindingDescription<TTarget, TSource>
    where TTarget : class
{
    private readonly TTarget _target;
    private string? _targetName;
    private string _sourcePath = string.Empty;
    private IMvxValueConverter? _converter;

    public MvxFluentBindingDescription(TTarget target) => _target = target;

    /// <summary>
    /// Names the view property; a name with no plain property behind it needs a registered
    /// target binding.
    /// </summary>
    public MvxFluentBindingDescription<TTarget, TSource> For(string targetName)
    {
        _targetName = targetName;
        return this;
    }

    /// <summary>
    /// Takes a property (x => x.Text) or a call to a method that returns the target name
    /// (x => x.BindVisible()); the call is run on the view to get that name.
    /// </summary>
    public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object?>> targetProperty)
    {
        var body = Unwrap(targetProperty.Body);
        _targetName = body switch
        {
            MemberExpression member => member.Member.Name,
            MethodCallExpression => targetProperty.Compile()(_target) as string
                ?? throw new ArgumentException($"{targetProperty} does not return a target name."),
            _ => throw new ArgumentException($"{targetProperty} names no target property."),
        };
        return this;
    }

    public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object?>> sourceProperty)
    {
        var names = new Stack<string>();
        var body = Unwrap(sourceProperty.Body);
        while (body is MemberExpression member)
        {
            names.Push(member.Member.Name);
            body = member.Expression == null ? null : Unwrap(member.Expression);
        }

        if (body is not ParameterExpression)
        {
            throw new ArgumentException($"{sourceProperty} is not a property path.");
        }

        _sourcePath = string.Join('.', names);
        return this;
    }

    public MvxFluentBindingDescription<TTarget, TSource> WithConversion<TValueConverter>()
        where TValueConverter : IMvxValueConverter, new()
    {
        _converter = new TValueConverter();
        return this;
    }

    internal MvxBinding CreateBinding() => new(_target, _targetName, _sourcePath, _converter);

    // Value-type properties reach 'object' through a conversion node.
    private static Expression Unwrap(Expression expression)
        => expression is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } unary
            ? Unwrap(unary.Operand)
            : expression;
}
