/*
 * Serves as the portrait splash screen that launches at app start; because of NoHistory, Android
 * drops it from the back stack once another activity opens. OnCreate makes sure the MessageHistory
 * table exists in the local PelberelUser.db SQLite file. OnResume attaches a continuation on the
 * UI context to an unstarted task, then starts the task. The continuation routes by the stored
 * token and by the register step saved in that same database, opening the welcome screen, a
 * sign-up step or the main activity. When the main activity is reached online, a static timer
 * starts BackgroundServices at once and then every 15 minutes.
 */
using Android.Widget;
using Android.OS;
using Android.App;
using Android.Content.PM;
using System.Threading.Tasks;
using Android.Content;
using System;
using Pelberel.MaintainSignUp;
using System.IO;
using SQLite;
using Pelberel.DBEntities;
using System.Linq;
using System.Threading;
using Pelberel.Services;
using Android.Net;
using static Pelberel.Services.BackgroundServices;

namespace Pelberel
{
    [Activity(Label = "DateLove", Theme = "@style/MyTheme.Splash", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true)]
    public partial class MainLaucherActivity : Activity
    {
        /// <summary>
        /// Starts BackgroundServices every 15 minutes; held here so that it is not collected.
        /// </summary>
        static Timer backgroundServiceTimer;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Opens the database in the app's Personal folder, and the using block disposes the
            // connection when the check ends.
            using (var db = new SQLiteConnection(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db")))
            {
                // GetTableInfo lists the table's columns, so an empty result means MessageHistory
                // does not exist yet and is created from the entity's mapping.
                if (!db.GetTableInfo("MessageHistory").Any())
                {
                    db.CreateTable<MessageHistory>();
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            try
            {
                //Add delay
                var splashTask = new Task(async () =>
                {
                    // Only the empty string is excluded here, so a null token still enters this
                    // branch, while the continuation checks for both.
                    if (Helpers.Settings.Token != string.Empty)
                    {
                        try
                        {
                            await Task.Run(() =>
                            {
                                SplashScreenWorker();
                            });
                        }
                        catch (Exception e)
                        {
                            string message = "Something went wrong, please try again later !";
                            Toast.MakeText(this, message, ToastLength.Long).Show();
                        }
                    }
                });
                try
                {
					#pragma warning disable CS0618
                    // The continuation is scheduled with the synchronization context captured in
                    // OnResume, so it runs on the UI thread, where starting activities and showing
                    // toasts is allowed.
                    splashTask.ContinueWith(t =>
                    {
                        // A missing or empty token sends the user straight to the welcome screen
                        // in the else branch.
                        if (Helpers.Settings.Token != string.Empty && Helpers.Settings.Token != null)
                        {
							#pragma warning disable CS0219
                            var token = Helpers.Settings.Token;
							#pragma warning restore CS0219
                            Intent welcomeView = new Intent(this, typeof(WelcomeActivity));
                            using (var db = new SQLiteConnection(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db")))
                            {
                                db.Table<UserSQLite>();
                                // Reads the row with primary key 0; Find gives null when no such
                                // row exists, and the user then goes to the welcome screen.
                                var userInfo = db.Find<UserSQLite>(0);
                                // Stays empty when no user row exists or its step is null. For
                                // example, a fresh install with a token but no saved row opens the
                                // welcome screen.
                                var registerStep = string.Empty;
                                if (userInfo?.RegisterStep != null)
                                {
                                    registerStep = userInfo.RegisterStep;
                                }

                                Intent mainView = new Intent(this, typeof(MainActivity));
                                if (registerStep == string.Empty)
                                {
                                    StartActivity(welcomeView);
                                }
                                else
                                {
                                    // Each saved step names the sign-up screen to resume. For
                                    // example, "Age" reopens EnterAgeActivity, and any unknown
                                    // step value opens the main activity.
                                    switch (registerStep)
                                    {
                                        case "":
                                            Intent signupView = new Intent(this, typeof(SignUpActivity));
                                            StartActivity(signupView);
                                            break;
                                        case "DisplayName":
                                            Intent enterDisplayNameView = new Intent(this, typeof(EnterDisplayNameActivity));
                                            StartActivity(enterDisplayNameView);
                                            break;
                                        case "Gender":
                                            Intent enterGenderView = new Intent(this, typeof(EnterGenderActivity));
                                            StartActivity(enterGenderView);
                                            break;
                                        case "IGender":
                                            Intent enterIGenderView = new Intent(this, typeof(EnterInterestedGenderActivity));
                                            StartActivity(enterIGenderView);
                                            break;
                                        case "Age":
                                            Intent enterAgeView = new Intent(this, typeof(EnterAgeActivity));
                                            StartActivity(enterAgeView);
                                            break;
                                        case "ProfilePic":
                                            Intent cropImageRegisterView = new Intent(this, typeof(CropImageSignUpActivity));
                                            StartActivity(cropImageRegisterView);
                                            break;
                                        case "MainActivity":
                                            // When offline, the main activity still opens, but the
                                            // return skips the background timer; the using block
                                            // still disposes the connection.
                                            if (!CheckInternetConnection())
                                            {
                                                string message = "You are offline, some functionality may not be available !";
                                                Toast.MakeText(this, message, ToastLength.Long).Show();
                                                StartActivity(mainView);
                                                return;
                                            }
                                            // A due time of zero fires the first run immediately
                                            // and then every 15 minutes, for example at launch and
                                            // then 15, 30 and 45 minutes later.
                                            TimeSpan startTimeSpan = TimeSpan.Zero;
                                            TimeSpan periodTimeSpan = TimeSpan.FromMinutes(15);
                                            // A timer from an earlier launch is replaced.
                                            backgroundServiceTimer?.Dispose();
                                            // The callback runs on a thread-pool thread, and each
                                            // tick sends a fresh start intent for
                                            // BackgroundServices.
                                            backgroundServiceTimer = new Timer(((state) =>
                                            {
                                                Intent backgroundService = new Intent(this, typeof(BackgroundServices));
                                                StartService(backgroundService);
                                            }), null, startTimeSpan, periodTimeSpan);
                                            StartActivity(mainView);
                                            break;
                                        default:
                                            StartActivity(mainView);
                                            break;
                                    }
                                }
                                db.Commit();
                                db.Close();
                            }
                        }
                        else
                        {
                            Intent welcomeView = new Intent(this, typeof(WelcomeActivity));
                            StartActivity(welcomeView);
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());
					#pragma warning restore CS0618
                    // Starts the task after the continuation is attached. A failure in these calls
                    // shows the generic toast, and no activity is started.
                    splashTask.Start();
                }
                catch (Exception e)
                {
                    string message = "Something went wrong, please try again later !";
                    Toast.MakeText(this, message, ToastLength.Long).Show();
                    return;
                }
            }
            catch (Exception ex)
            {
                string message = "Something went wrong, please try again later !";
                Toast.MakeText(this, message, ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Awaits a 200 ms delay. As an async void method it hands its caller no task, so control
        /// returns at the await before the delay ends.
        /// </summary>
        async void SplashScreenWorker()
        {
            await Task.Delay(200);
        }

       

        /// <summary>
        /// Left empty without calling the base method, so the back button does nothing while the
        /// splash is shown.
        /// </summary>
        public override void OnBackPressed()
        {

        }
    }
}
