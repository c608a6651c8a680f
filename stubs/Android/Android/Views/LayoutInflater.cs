// Stand-in for the Android SDK (no Android here): android.view.LayoutInflater, building a layout's views from the app's layout XML.
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.StandIn;
using Android.Text;
using Android.Widget;

namespace Android.Views;

/// <summary>
/// Reads Resources/layout/NAME.xml from the app's assembly. A tag names a view class: a plain name one of
/// Android.Widget / Android.Views (or another stand-in view of that name), a dotted name the class of that full
/// name in any loaded assembly (case-insensitive; "com.google.x" also finds "Google.X"). Each view is made through
/// its (Context, IAttributeSet) constructor; android:id, text, hint, visibility, enabled and checked are applied,
/// and the element's attributes stay readable through <see cref="LayoutAttributes.Of"/> (e.g. local:MvxBind).
/// &lt;merge&gt; and &lt;include layout="@layout/x"/&gt; are understood.
/// </summary>
public class LayoutInflater : Java.Lang.Object
{
    internal const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

    private LayoutInflater(Context context) => Context = context;

    public Context Context { get; }

    public static LayoutInflater From(Context? context) => new(context ?? Android.App.Application.Context);

    public static LayoutInflater FromContext(Context? context) => From(context);

    public View Inflate(int resource, ViewGroup? root) => Inflate(resource, root, root != null);

    public View Inflate(int resource, ViewGroup? root, bool attachToRoot)
    {
        var element = AppResources.Xml(resource, "layout");
        if (element.Name.LocalName == "merge")
        {
            if (root == null || !attachToRoot)
            {
                throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
            }

            AddChildren(root, element);
            return root;
        }

        var view = Create(element);
        if (root != null && attachToRoot)
        {
            root.AddView(view);
            return root;
        }

        return view;
    }

    private View Create(XElement element)
    {
        if (element.Name.LocalName == "include")
        {
            var included = Inflate(AppResources.Reference((string?)element.Attribute("layout") ?? string.Empty), null, false);
            var id = new XmlAttributeSet(element).GetAttributeResourceValue(AndroidNamespace, "id", View.NoId);
            included.Id = id == View.NoId ? included.Id : id;
            return included;
        }

        var type = ViewTypes.Resolve(element.Name.LocalName);
        var attrs = new XmlAttributeSet(element);
        var view = (View)(type.GetConstructor([typeof(Context), typeof(Util.IAttributeSet)])
                ?.Invoke(BindingFlags.DoNotWrapExceptions, null, [Context, attrs], null)
            ?? type.GetConstructor([typeof(Context)])?.Invoke(BindingFlags.DoNotWrapExceptions, null, [Context], null)
            ?? throw new InvalidOperationException($"Error inflating class {element.Name.LocalName}: {type.FullName} has no (Context, IAttributeSet) constructor."));
        Apply(view, attrs);
        LayoutAttributes.Remember(view, attrs);
        if (view is ViewGroup group)
        {
            AddChildren(group, element);
        }
        else if (element.HasElements)
        {
            throw new InvalidOperationException($"Error inflating class {element.Name.LocalName}: {type.FullName} is no ViewGroup and can't hold child views.");
        }

        return view;
    }

    private void AddChildren(ViewGroup parent, XElement element)
    {
        foreach (var child in element.Elements().Where(e => e.Name.LocalName != "requestFocus"))
        {
            parent.AddView(Create(child));
        }
    }

    private static void Apply(View view, XmlAttributeSet attrs)
    {
        view.Id = attrs.GetAttributeResourceValue(AndroidNamespace, "id", View.NoId);
        if (attrs.GetAttributeValue(AndroidNamespace, "visibility") is { } visibility)
        {
            view.Visibility = Enum.Parse<ViewStates>(visibility, ignoreCase: true);
        }

        if (attrs.GetAttributeValue(AndroidNamespace, "enabled") is { } enabled)
        {
            view.Enabled = bool.Parse(enabled);
        }

        if (attrs.GetAttributeValue(AndroidNamespace, "clickable") is { } clickable)
        {
            view.Clickable = bool.Parse(clickable);
        }

        if (view is TextView textView)
        {
            textView.Text = AppResources.Text(attrs.GetAttributeValue(AndroidNamespace, "text")) ?? string.Empty;
            textView.Hint = AppResources.Text(attrs.GetAttributeValue(AndroidNamespace, "hint"));
            if (attrs.GetAttributeValue(AndroidNamespace, "inputType") == "number")
            {
                textView.InputType = InputTypes.ClassNumber;
            }
        }

        if (view is CompoundButton button && attrs.GetAttributeValue(AndroidNamespace, "checked") is { } isChecked)
        {
            button.Checked = bool.Parse(isChecked);
        }
    }
}
