using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Util;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text;
using Android.Views;
using SQLite;
using System.IO;
using Pelberel.WebApiEntities;
using Pelberel.WebApi;
using Pelberel.DBEntities;
using Pelberel.MaintainSignUp;
using static Pelberel.Services.BackgroundServices;

namespace Pelberel.MaintainPasswordReset
{
    [Activity(Label = "UploadNewPasswordActivity",ScreenOrientation =ScreenOrientation.Portrait,NoHistory =true)]
    public partial class UploadNewPasswordActivity : Activity
    {
        /// <summary>
        /// Created in OnResume and shown with cancel disabled; it is dismissed once the reset has
        /// an answer, or at once without a network.
        /// </summary>
        private ProgressDialog progressDia;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.UploadPasswordLayout);

        }
        protected override void OnResume()
        {
            base.OnResume();
            try
            {
                //open progress bar
                progressDia = new ProgressDialog(this);
                progressDia.Indeterminate = true;
                progressDia.SetProgressStyle(ProgressDialogStyle.Spinner);
                progressDia.SetCancelable(false);
                progressDia.Show();


                if (!CheckInternetConnection())
                {
                    //Your network connection has error
                    progressDia.Dismiss();
                    string message = "Your network connection has error!";
                    Toast.MakeText(this, message, ToastLength.Long).Show();
                    return;
                }

                // A missing extra becomes the literal text "Data not available", which is then
                // sent as the password rather than failing early.
                string password = Intent.GetStringExtra("Password") ?? "Data not available";
                string confirmPassword = Intent.GetStringExtra("ConfirmPassword")??"Data not available";


                // The lambda is an async void delegate, so the Task completes at the first await.
                // It runs on the UI thread, where the awaits come back to for the toast and the
                // activity start.
                Task asynctask = new Task(async () =>
               {
                   await WebApiResetPasswordAsync(password, confirmPassword).ConfigureAwait(true);
               });
                asynctask.Start(TaskScheduler.FromCurrentSynchronizationContext());
               

            }
            catch (Exception e)
            {
                Log.Error("Pelberel", "Loading Activity:OnResume()" + e.Message);

            }

        }
        /// <summary>
        /// Reads the single stored user's email and posts it with both passwords; on success it
        /// toasts and opens WelcomeActivity, otherwise it toasts that something went wrong.
        /// </summary>
        public async Task WebApiResetPasswordAsync(string password,string confirmPassword)
        {
            try
            {
                //crnt logged in user email id is extracted from UserTable

                using var dbContext = new SQLiteConnection(Path.Combine(global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.Personal), "PelberelUser.db"), true);
                var pigoutuser = dbContext.Table<UserSQLite>();

                // Single() throws when the user table is empty or holds more than one row; the
                // catch below then tells the user.
                string toSendMailAddress = pigoutuser.Select(users => users).Single().EmailAddress;

                using HttpClient httpclientObj = new HttpClient();


                SetPasswordBindingModel setpasswordbindObj = new SetPasswordBindingModel()
                {
                    Email = toSendMailAddress,
                    Password = password,
                    ConfirmPassword = confirmPassword,
                    IsResetPassword = true

                };


                using HttpClient client = new HttpClient();
               

                var json = JsonConvert.SerializeObject(setpasswordbindObj);

                // string.Format gets a format with no placeholders, so the result is just the base
                // URL plus the path.
                Uri requestUri = new Uri(string.Format(RestfulLoginCredentials.URL+ "api/account/Register/", string.Empty));

                var content = new StringContent(json, Encoding.UTF8, "application/json");
                // ConfigureAwait(true) keeps the continuation on the captured context, so the
                // Toast and StartActivity after it depend on that context.
                using var response = await client.PostAsync(requestUri,content).ConfigureAwait(true);
                progressDia.Dismiss();

                if (response.IsSuccessStatusCode)
                {
                    //message sent successfully

                    string message = "Your Password is changed! ";
                   
                    Toast.MakeText(this, message, ToastLength.Long).Show();


            
                    Intent intentService = new Intent(this, typeof(WelcomeActivity));
                    StartActivity(intentService);
                }
                else
                {
                    string message = "Something went wrong, please try again later !";
                    Toast.MakeText(this, message, ToastLength.Long).Show();
                }
                
            }
            catch (Exception e)
            {
                progressDia.Dismiss();
                Log.Error("Pelberel", "Loading Activity:OnResume()" + e.Message);
                string message = "Something went wrong, please try again later !";
                Toast.MakeText(this, message, ToastLength.Long).Show();
            }
        }
    }
}
