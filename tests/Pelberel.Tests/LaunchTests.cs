/*
 * Launches the app in a Phone and checks where it lands: a start without a token, each saved
 * sign-up step, offline and online starts, and a relaunch. Results are read from printed screen,
 * toast and service lines, or from the database and settings.
 */
using System.Linq;
using Pelberel.DBEntities;
using Xunit;

namespace Pelberel.Tests
{
    public class LaunchTests
    {
        [Fact]
        public void WithoutTokenWelcomeOpensAndTheMessageTableIsMade()
        {
            // A null user skips seeding, so there is no token; the MessageHistory table must exist
            // anyway, since GetTableInfo lists its columns and is empty when the table is absent.
            using (var phone = new Phone(user: null))
            {
                phone.WaitFor("screen: WelcomeActivity");
                Assert.NotEmpty(phone.Query(db => db.GetTableInfo("MessageHistory")));
            }
        }

        [Fact]
        public void EachRegisterStepOpensItsSignUpScreen()
        {
            // Each step goes to the seed script; a null step becomes an empty one, which must also
            // open the welcome screen.
            var steps = new[] { ("DisplayName", "EnterDisplayNameActivity"), ("Gender", "EnterGenderActivity"), ("IGender", "EnterInterestedGenderActivity"), ("Age", "EnterAgeActivity"), ("ProfilePic", "CropImageSignUpActivity"), (null, "WelcomeActivity") };
            foreach (var (step, screen) in steps)
                using (var phone = new Phone(step: step))
                    phone.WaitFor("screen: " + screen);
            // A token with no user row (the user data cleared) goes to the welcome screen too.
            using (var phone = new Phone(before: db => db.DeleteAll<UserSQLite>()))
                phone.WaitFor("screen: WelcomeActivity");
        }

        [Fact]
        public void OfflineTheMainScreenOpensAfterAWarning()
        {
            using (var phone = new Phone(online: false))
            {
                phone.WaitFor("screen: MainActivity");
                var lines = phone.Lines;
                // The offline warning must be printed before the main screen opens.
                Assert.True(lines.IndexOf("toast: You are offline, some functionality may not be available !") < lines.IndexOf("screen: MainActivity"));
            }
        }

        [Fact]
        public void OnlineTheServiceStartsAndTheMainScreenOpens()
        {
            using (var phone = new Phone())
            {
                phone.WaitFor("screen: MainActivity");
                phone.WaitFor("service: BackgroundServices started");
            }
        }

        [Fact]
        public void TheTokenIsKeptAcrossARestart()
        {
            using (var phone = new Phone(online: false))
                phone.WaitFor("screen: MainActivity");
            // Relaunches on the same folder after the first Phone is disposed, so there is no
            // reseed and no line capture. The saved token is compared with user 1's, and the main
            // screen is found through DeviceHost.Current.
            Android.App.DeviceHost.Start(typeof(MainActivity).Assembly);
            Assert.Equal((string)Phone.User(1)["Token"], Helpers.Settings.Token);
            Phone.Until(() => Android.App.DeviceHost.Current is MainActivity);
        }
    }
}
