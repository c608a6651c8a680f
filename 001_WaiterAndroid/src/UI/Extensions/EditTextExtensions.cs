/*
 * Fluent setters for EditText: each assigns one property and returns the same view, and the
 * generic versions keep the caller's concrete EditText subtype so a chain can go on to that
 * subtype's own members.
 */
using Android.Text;
using Android.Text.Method;
using Android.Widget;

namespace WaiterAndroid.UI.Extensions
{
    public static class EditTextExtensions
    {
        public static EditText SetHint(this EditText editText, string value)
        {
            editText.Hint = value;
            return editText;
        }
        
        public static TView NoTransformationMethod<TView>(this TView view)
            where TView : EditText
        {
            // A null method removes any transformation, such as password masking, so the text
            // shows as typed.
            view.TransformationMethod = null;
            return view;
        }

        public static TView KeyListener<TView>(this TView view, IKeyListener keyListener)
            where TView : EditText
        {
            view.KeyListener = keyListener;
            return view;
        }
        
        public static TView SetInputType<TView>(this TView view, InputTypes inputType)
            where TView : EditText
        {
            view.InputType = inputType;
            return view;
        }
    }
}
