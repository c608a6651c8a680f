// Stand-in for MvvmCross' Android platform (not served here): shows and closes the views of view models on the phone.
using System.Reflection;
using Android.App;
using Android.Content;
using Android.StandIn;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Presenters;

/// <summary>
/// Finds the view of a view model among the MvxActivity&lt;T&gt;, MvxFragment&lt;T&gt; and MvxDialogFragment&lt;T&gt;
/// classes of the view assemblies. An activity is started through the phone with the view model handed over; a
/// fragment goes into its [MvxFragmentPresentation] container of the host activity (started first when another
/// activity is on top) by add or replace, on the back stack if the attribute says so; a dialog fragment is shown.
/// Close finishes the activity, pops or removes the fragment, dismisses the dialog; MvxPopToRootPresentationHint
/// pops all fragments of the current activity.
/// </summary>
public class MvxAndroidViewPresenter : IMvxViewPresenter
{
    private readonly List<(Type View, Type ViewModel)> _views;

    public MvxAndroidViewPresenter(IEnumerable<Assembly> viewAssemblies)
        => _views = viewAssemblies.SelectMany(a => a.GetTypes())
            .Where(t => !t.IsAbstract && !t.ContainsGenericParameters)
            .Select(t => (View: t, ViewModel: ViewModelTypeOf(t)))
            .Where(v => v.ViewModel != null)
            .Select(v => (v.View, v.ViewModel!))
            .ToList();

    public Task<bool> Show(IMvxViewModel viewModel)
    {
        var view = FindView(viewModel.GetType());
        MainThread.Post(() => Show(view, viewModel));
        return Task.FromResult(true);
    }

    public Task<bool> Close(IMvxViewModel viewModel)
    {
        MainThread.Post(() => CloseNow(viewModel));
        return Task.FromResult(true);
    }

    public Task<bool> ChangePresentation(MvxPresentationHint hint)
    {
        // Only the pop-to-root hint is handled here; MvvmCross's presenter also handles
        // MvxClosePresentationHint and hints that have a handler registered through
        // AddPresentationHintHandler.
        if (hint is not MvxPopToRootPresentationHint)
        {
            return Task.FromResult(false);
        }

        MainThread.Post(() => (Phone.Current as FragmentActivity)?.SupportFragmentManager.PopBackStack(null, FragmentManager.PopBackStackInclusive));
        return Task.FromResult(true);
    }

    protected virtual void Show(Type view, IMvxViewModel viewModel)
    {
        if (typeof(MvxDialogFragment).IsAssignableFrom(view))
        {
            var dialog = (MvxDialogFragment)Mvx.IoCProvider!.IoCConstruct(view);
            dialog.ViewModel = viewModel;
            dialog.Cancelable = view.GetCustomAttribute<MvxDialogFragmentPresentationAttribute>()?.Cancelable ?? true;
            dialog.Show(HostActivity().SupportFragmentManager, view.FullName);
        }
        else if (typeof(MvxFragment).IsAssignableFrom(view))
        {
            var attribute = view.GetCustomAttribute<MvxFragmentPresentationAttribute>() ?? new MvxFragmentPresentationAttribute();
            if (attribute.ActivityHostViewModelType is { } hostType && !hostType.IsInstanceOfType((Phone.Current as MvxActivity)?.ViewModel))
            {
                ShowActivity(FindView(hostType), MvxViewModelRequests.Load(hostType)!);
                MainThread.Post(() => AddFragment(view, attribute, viewModel));
            }
            else
            {
                AddFragment(view, attribute, viewModel);
            }
        }
        else
        {
            ShowActivity(view, viewModel);
        }
    }

    protected virtual void ShowActivity(Type view, IMvxViewModel viewModel)
    {
        var context = (Context?)Phone.Current ?? Application.Context;
        var intent = new Intent(context, view);
        MvxViewModelRequests.Put(intent, viewModel);
        context.StartActivity(intent);
    }

    private static void AddFragment(Type view, MvxFragmentPresentationAttribute attribute, IMvxViewModel viewModel)
    {
        var fragment = (MvxFragment)Mvx.IoCProvider!.IoCConstruct(view);
        fragment.ViewModel = viewModel;
        var transaction = HostActivity().SupportFragmentManager.BeginTransaction();
        _ = attribute.AddFragment
            ? transaction.Add(attribute.FragmentContentId, fragment, view.FullName)
            : transaction.Replace(attribute.FragmentContentId, fragment, view.FullName);
        if (attribute.AddToBackStack)
        {
            transaction.AddToBackStack(view.FullName);
        }

        transaction.Commit();
    }

    private static void CloseNow(IMvxViewModel viewModel)
    {
        foreach (var activity in Phone.Activities.OfType<FragmentActivity>().Reverse())
        {
            var manager = activity.SupportFragmentManager;
            var fragment = manager.Fragments.LastOrDefault(f => ((f as MvxFragment)?.ViewModel ?? (f as MvxDialogFragment)?.ViewModel) == viewModel);
            if (fragment is DialogFragment dialog)
            {
                dialog.Dismiss();
                return;
            }

            if (fragment != null)
            {
                if (manager.BackStackEntryCount > 0 && manager.Fragments[^1] == fragment)
                {
                    manager.PopBackStackImmediate();
                }
                else
                {
                    manager.BeginTransaction().Remove(fragment).Commit();
                }

                return;
            }
        }

        Phone.Activities.OfType<MvxActivity>().LastOrDefault(a => a.ViewModel == viewModel)?.Finish();
    }

    private static FragmentActivity HostActivity()
        => Phone.Current as FragmentActivity ?? throw new InvalidOperationException("No FragmentActivity is on screen to host the fragment.");

    /// <summary>The T of MvxActivity&lt;T&gt;, MvxFragment&lt;T&gt; or MvxDialogFragment&lt;T&gt; the class derives from.</summary>
    private static Type? ViewModelTypeOf(Type view)
    {
        for (var type = view.BaseType; type != null; type = type.BaseType)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() is var definition
                && (definition == typeof(MvxActivity<>) || definition == typeof(MvxFragment<>) || definition == typeof(MvxDialogFragment<>)))
            {
                return type.GetGenericArguments()[0];
            }
        }

        return null;
    }

    /// <summary>
    /// Views count here only through their MvxActivity&lt;T&gt;, MvxFragment&lt;T&gt; or
    /// MvxDialogFragment&lt;T&gt; base; MvvmCross's view lookup also pairs views with view models
    /// by name.
    /// </summary>
    private Type FindView(Type viewModelType)
        => _views.FirstOrDefault(v => v.ViewModel == viewModelType).View
            ?? _views.FirstOrDefault(v => v.ViewModel.IsAssignableFrom(viewModelType)).View
            ?? throw new InvalidOperationException($"No view for {viewModelType.FullName}: no MvxActivity<T>, MvxFragment<T> or MvxDialogFragment<T> of it in the view assemblies.");
}
