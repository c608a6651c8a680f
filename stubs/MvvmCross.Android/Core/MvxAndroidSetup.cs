// Stand-in for MvvmCross' Android platform (not served here): the setup that joins the app to the platform.
using System.Reflection;
using Android.App;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Core;

/// <summary>
/// Initialize runs, in order: the IoC container (Mvx.IoCProvider), the log factory (MvxLogHost.Default), navigation
/// and the view presenter, InitializeFirstChance, the target bindings, the value converters, the app
/// (TApplication.Initialize), InitializeLastChance. Subclasses override the virtual steps.
/// </summary>
public abstract class MvxAndroidSetup<TApplication> : IMvxAndroidSetup
    where TApplication : MvxApplication, new()
{
    public void Initialize(Application application)
    {
        var ioc = CreateIocProvider();
        Mvx.IoCProvider = ioc;
        MvxLogHost.Default = CreateLogFactory();
        ioc.LazyConstructAndRegisterSingleton<IMvxNavigationService, MvxNavigationService>();
        ioc.RegisterSingleton(CreateViewPresenter());
        InitializeFirstChance(ioc);
        FillTargetFactories(MvxTargetBindingFactoryRegistry.Instance);
        FillValueConverters(MvxValueConverterRegistry.Instance);
        new TApplication().Initialize();
        InitializeLastChance(ioc);
    }

    protected virtual IMvxIoCProvider CreateIocProvider() => new MvxIoCContainer();

    /// <summary>Null: no logging.</summary>
    protected virtual ILoggerFactory? CreateLogFactory() => null;

    protected virtual IMvxViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter(GetViewAssemblies());

    /// <summary>Where the presenter looks for the activities and fragments of view models: the setup's assembly.</summary>
    protected virtual IEnumerable<Assembly> GetViewAssemblies() => [GetType().Assembly];

    /// <summary>Where FillValueConverters looks for converters: the setup's and the app's assemblies.</summary>
    protected virtual IEnumerable<Assembly> ValueConverterAssemblies => [GetType().Assembly, typeof(TApplication).Assembly];

    protected virtual void InitializeFirstChance(IMvxIoCProvider iocProvider)
    {
    }

    protected virtual void InitializeLastChance(IMvxIoCProvider iocProvider)
    {
    }

    /// <summary>Registers the platform's target bindings: Text, Hint, Click, Visible, Visibility, Enabled, Checked, ItemsSource, ItemClick.</summary>
    protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry) => MvxAndroidTargetBindings.Register(registry);

    /// <summary>Registers each converter class of ValueConverterAssemblies by its name without the Converter suffix.</summary>
    protected virtual void FillValueConverters(IMvxValueConverterRegistry registry)
    {
        foreach (var assembly in ValueConverterAssemblies.Distinct())
        {
            registry.AddOrOverwriteFrom(assembly);
        }
    }
}
