/*
 * Shows a web view that loads the terms page bundled in the app's assets, at an enlarged initial
 * zoom. When the user presses back, the default back handling runs and then MainActivity is
 * started. Any exception is caught and dropped.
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
    public class TermsActivity : Activity
    {
            protected override void OnCreate(Bundle savedInstanceState)
            {
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.TermsLayout);
                WebView webView2 = FindViewById<WebView>(Resource.Id.webView1);
                webView2.LoadUrl("file:///android_asset/Content/PelberelTerms.html");
                // SetInitialScale takes a percentage, so 210 opens the page at 210%.
                webView2.SetInitialScale(210);
            }catch (Exception)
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
