/*
 * Registers the sign-up screens as activities that carry only a title label. None of them
 * overrides anything, so each opens as a plain Activity with no content view set.
 */
using Android.App;

namespace Pelberel.MaintainSignUp
{
    // The sign-up screens that the launcher and the password reset route to.

    [Activity(Label = "Welcome")]
    public class WelcomeActivity : Activity { }

    [Activity(Label = "Sign up")]
    public class SignUpActivity : Activity { }

    [Activity(Label = "Display name")]
    public class EnterDisplayNameActivity : Activity { }

    [Activity(Label = "Gender")]
    public class EnterGenderActivity : Activity { }

    [Activity(Label = "Interested in")]
    public class EnterInterestedGenderActivity : Activity { }

    [Activity(Label = "Age")]
    public class EnterAgeActivity : Activity { }

    [Activity(Label = "Profile picture")]
    public class CropImageSignUpActivity : Activity { }
}
