/*
 * Runs the AndroidX biometric prompt for the login page. The prompt is shown only when the view
 * model has biometric login enabled and the device can authenticate with strong biometrics. This
 * object is also the prompt's callback. Errors and failed attempts are only logged, and a success
 * hands control to the view model's BiometricLoginApproved.
 */
using AndroidX.Biometric;
using AndroidX.Fragment.App;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using Waiter.Mobile.Core.Infrastructure.Logging;
using Waiter.Mobile.Core.UI.Pages.Login;
using Waiter.Shared.Resources;

namespace WaiterAndroid.UI.Pages.LoginPage;

/// <inheritdoc />
/// <summary>
/// powered by https://developer.android.com/training/sign-in/biometric-auth
/// </summary>
public class BiometricLogin : BiometricPrompt.AuthenticationCallback
{
    #region Private Fields

    private readonly BiometricPrompt _prompt;
    private readonly LoginViewModel _viewModel;
    private readonly FragmentActivity _activity;

    private readonly ILogger<BiometricLogin> _logger = LogHost.GetLogger<BiometricLogin>();

    #endregion

    #region Public Constructors

    public BiometricLogin(LoginViewModel viewModel,
                          FragmentActivity activity)
    {
        // Passing this registers the object as the prompt's callback, so the overrides below
        // receive the prompt's results.
        _prompt = new BiometricPrompt(activity, this);
        _viewModel = viewModel;
        _activity = activity;
    }

    #endregion

    #region Public Methods

    public void StartBiometricLoginIfPossible()
    {
        // When biometrics cannot be used, nothing is shown and only a log line is written, and the
        // caller gets no return value either way. CanUseBiometric lets a caller check beforehand.
        if (CanUseBiometric())
        {
            _logger.LogInformation("Starting biometric authentication.");

            var info = CreatePrompt();
            _prompt.Authenticate(info);
        }
        else
        {
            _logger.LogInformation("Biometric authentication is not supported or enabled.");
        }
    }
    /// <summary>
    /// The view model setting is checked first, so BiometricManager is not queried at all when
    /// biometric login is turned off.
    /// </summary>
    public bool CanUseBiometric()
        => _viewModel.IsBiometricLoginEnabled() && IsSupported();

    #endregion

    #region Private Methods

    private bool IsSupported()
    {
        var biometricAvailability = BiometricManager.From(_activity);

        // Only strong biometrics count. Weak biometrics, device credentials, missing hardware or
        // no enrolled biometric all make this false.
        return biometricAvailability.CanAuthenticate(BiometricManager.Authenticators.BiometricStrong)
               == BiometricManager.BiometricSuccess;
    }

    /// <summary>
    /// With confirmation not required, a passive method such as face unlock completes without an
    /// extra tap. The negative button text is mandatory here because device credentials are not
    /// allowed as an authenticator.
    /// </summary>
    private static BiometricPrompt.PromptInfo CreatePrompt()
         => new BiometricPrompt.PromptInfo.Builder()
            .SetTitle(Translate.BiometricLogin)
            .SetConfirmationRequired(false)
            .SetNegativeButtonText(Translate.Cancel)
            .Build();

    #endregion

    #region Callbacks

    /// <summary>
    /// Errors, including the user pressing the Cancel button, are only logged, and the prompt is
    /// not started again.
    /// </summary>
    public override void OnAuthenticationError(int code, Java.Lang.ICharSequence message)
    {
        base.OnAuthenticationError(code, message);

        _logger.LogInformation("An authentication error occured. Error code: {Code}. Error message: {Message}", code, message);
    }

    /// <summary>
    /// Called when a biometric is rejected while the prompt stays open for another try, so only a
    /// log entry is written.
    /// </summary>
    public override void OnAuthenticationFailed()
    {
        base.OnAuthenticationFailed();

        _logger.LogInformation("Authentication failed.");
    }

    /// <summary>
    /// The authentication result is not read, and approval is left to the view model. Because of
    /// ConfigureAwait(false), nothing after the await may rely on the UI thread.
    /// </summary>
    public override async void OnAuthenticationSucceeded(BiometricPrompt.AuthenticationResult result)
    {
        base.OnAuthenticationSucceeded(result);

        _logger.LogInformation("Authentication succedded.");

        await _viewModel.BiometricLoginApproved().ConfigureAwait(false);
    }

    #endregion
}
