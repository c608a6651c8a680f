// Stand-in for MvvmCross (not served here): the app object that registers services and its app start.
namespace MvvmCross.ViewModels;

public class MvxApplication
{
    /// <summary>Called by the platform setup once Mvx.IoCProvider is set.</summary>
    public virtual void Initialize()
    {
    }

    /// <summary>
    /// Registers the app start as a lazy IMvxAppStart singleton; the setup resolves
    /// IMvxAppStart after Initialize and starts it.
    /// </summary>
    protected void RegisterCustomAppStart<TMvxAppStart>()
        where TMvxAppStart : class, IMvxAppStart
    {
        var ioc = Mvx.IoCProvider
            ?? throw new InvalidOperationException("Mvx.IoCProvider must be set before the app is initialized.");
        ioc.LazyConstructAndRegisterSingleton<IMvxAppStart, TMvxAppStart>();
    }
}
