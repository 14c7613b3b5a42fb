/*
 * Shows a web view that loads a fixed site at an enlarged initial zoom. When the user presses
 * back, the default back handling runs and then MainActivity is started. Any exception in either
 * step is caught and dropped.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;

namespace Pelberel.MaintainMoreAbout
{
    [Activity(Label = "MoreAboutActivity")]
    public class BrareNexActivity : Activity
    {
            protected override void OnCreate(Bundle savedInstanceState)
            {
            try {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.BrareNexLayout);

                WebView webView3 = FindViewById<WebView>(Resource.Id.WebView3);
                    webView3.LoadUrl("https://www.studio-web.example");
                    // SetInitialScale takes a percentage, so 210 opens the page at 210%.
                    webView3.SetInitialScale(210);
            }catch(Exception)
            {
            }

            }
        public override void OnBackPressed()
        {
            try
            {
                base.OnBackPressed();
                // This starts MainActivity after the default back handling, so the user lands
                // there.
                Intent backButton = new Intent(this, typeof(MainActivity));
                StartActivity(backButton);
            }
            catch (Exception)
            {
            }
        }
        }
}
