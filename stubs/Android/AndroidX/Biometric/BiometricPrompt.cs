// Stand-in for AndroidX (no Android here): androidx.biometric.BiometricPrompt; the stand-in phone has no biometric
// hardware, so authenticating ends at once with the "no biometrics enrolled" error.
using AndroidX.Fragment.App;

namespace AndroidX.Biometric;

/// <summary>
/// Authenticate calls OnAuthenticationError at once, before it returns, with no prompt shown,
/// unlike AndroidX, which reports later; the builder keeps nothing and Build never throws, where
/// AndroidX rejects a missing title.
/// </summary>
public class BiometricPrompt : Java.Lang.Object
{
    public const int ErrorNoBiometrics = 11;

    private readonly AuthenticationCallback _callback;

    public BiometricPrompt(FragmentActivity fragmentActivity, AuthenticationCallback callback) => _callback = callback;

    public void Authenticate(PromptInfo info)
        => _callback.OnAuthenticationError(ErrorNoBiometrics, new Java.Lang.String("No biometrics enrolled."));

    public abstract class AuthenticationCallback : Java.Lang.Object
    {
        public virtual void OnAuthenticationError(int errorCode, Java.Lang.ICharSequence errString)
        {
        }

        public virtual void OnAuthenticationFailed()
        {
        }

        public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
        {
        }
    }

    public class AuthenticationResult : Java.Lang.Object
    {
        private AuthenticationResult()
        {
        }
    }

    public class PromptInfo : Java.Lang.Object
    {
        private PromptInfo()
        {
        }

        public class Builder : Java.Lang.Object
        {
            public Builder SetTitle(string title) => this;

            public Builder SetConfirmationRequired(bool confirmationRequired) => this;

            public Builder SetNegativeButtonText(string negativeButtonText) => this;

            public PromptInfo Build() => new();
        }
    }
}
