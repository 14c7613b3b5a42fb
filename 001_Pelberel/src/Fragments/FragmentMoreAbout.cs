/*
 * Builds the "more about" screen from its layout. It caps an image's height, underlines a terms
 * label that opens TermsActivity when tapped, and shows a 16 dip web-address label that opens
 * BrareNexActivity when tapped. NewInstance creates the fragment with an empty argument bundle. If
 * anything fails while the view is built, a long toast is shown and no view is returned.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using Pelberel.MaintainMoreAbout;
using System;

namespace Pelberel.Fragments
{
    public class FragmentMoreAbout : Android.Support.V4.App.Fragment
    {
        public interface IBackButtonListener
        {
            void OnBackPressed();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public static FragmentMoreAbout NewInstance()
        {
            // The empty Bundle means Arguments is never null on an instance made here.
            var frag1 = new FragmentMoreAbout { Arguments = new Bundle() };
            return frag1;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                View view = inflater.Inflate(Resource.Layout.MoreAboutLayout, container, false);

                ImageView imageviewid=  view.FindViewById<ImageView>(Resource.Id.imageView2);
                // SetMaxHeight takes pixels, so this cap of 50 does not scale with screen density.
                imageviewid.SetMaxHeight(50);

                TextView textView = view.FindViewById<TextView>(Resource.Id.termsTxt);
                // The |= keeps the label's existing paint flags and only adds underlining.
                textView.PaintFlags |= PaintFlags.UnderlineText;
                textView.Click += (object sender, EventArgs e) =>
                {
                    try
                    {
                        // Activity is read when the tap happens, not when the view is built, so
                        // the intent uses the current host activity.
                        Intent legaldetails = new Intent(Activity, typeof(TermsActivity));
                        StartActivity(legaldetails);
                    }
                    catch (Exception)
                    {
                    }
                };
                TextView textView2 = view.FindViewById<TextView>(Resource.Id.textView5);

                TextView webView3 = view.FindViewById<TextView>(Resource.Id.MotivwebView);

                webView3.TextFormatted = Html.FromHtml("www.studio-web.example");
                // Dip units make the text size scale with screen density, unlike the image cap
                // above.
                webView3.SetTextSize(ComplexUnitType.Dip, 16);
                // LinkMovementMethod lets any link spans in the formatted text respond to taps.
                webView3.MovementMethod = LinkMovementMethod.Instance;
                webView3.Click += (object sender, EventArgs e) => StartActivity(new Intent(Activity, typeof(BrareNexActivity)));

                return view;
            }
            catch (Exception)
            {
                string message = "Something went wrong, please try again later !";
                Toast.MakeText(Activity, message, ToastLength.Long).Show();
                // A null result from OnCreateView leaves the fragment with no view at all.
                return null;
            }

        }
     } 
}
