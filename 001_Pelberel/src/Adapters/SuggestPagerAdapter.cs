/*
 * Supplies a ViewPager with one image button per suggested friend in the catalog, and takes its
 * page count from NumSuggestFds. InstantiateItem builds a center-cropped button, shows the decoded
 * profile bytes or a fixed drawable, adds the button to the pager and returns that button as the
 * page key. DestroyItem removes that same view, and IsViewFromObject matches a page to its key by
 * reference. Page titles come from each suggestion's display name.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using Android.Support.V4.App;
using Android.Util;


using Pelberel.UIEntities;
using Pelberel.ViewFriendProfile;

namespace Pelberel.Adapters
{
    class SuggestPagerAdapter : PagerAdapter
    {
        Context _context;
        public SuggestFdCatalog SuggestFdCatalog;
        /// <summary>
        /// Static, so every instance of this adapter shares it, and it holds whichever bitmap was
        /// decoded last.
        /// </summary>
        public static Bitmap profileAsBitmap;

        public SuggestPagerAdapter(Context context, SuggestFdCatalog SuggestFdCatalog)
        {
            this._context = context;
            this.SuggestFdCatalog = SuggestFdCatalog;
        }

        public override int Count
        {
            get { return SuggestFdCatalog.NumSuggestFds; }
        }

        public override Java.Lang.Object InstantiateItem(View container, int position)
        {
            try
            {
                var imageView = new ImageButton(_context);
            imageView.SetScaleType(ImageView.ScaleType.CenterCrop);

            
            if (SuggestFdCatalog[position].ProfileImage != null)
            {
                    profileAsBitmap = BitmapFactory.DecodeByteArray(SuggestFdCatalog[position].ProfileImage, 0, SuggestFdCatalog[position].ProfileImage.Length);
                imageView.SetImageBitmap(profileAsBitmap);
                    
                }
            else
               {
                imageView.SetImageResource(2130837612);
            }

            // The returned button is the key that the pager later passes to DestroyItem and
            // IsViewFromObject.
            container.JavaCast<ViewPager>().AddView(imageView);
            return imageView;
            }
            catch (Exception ex)
            {
                // On any failure the error is logged under the "Pelberel" tag and no page is
                // returned.
                Log.Error("Pelberel" ,ex.ToString());
                return null;
            }
        }

        public override void DestroyItem(View container, int position, Java.Lang.Object view)
        {
            
            container.JavaCast<ViewPager>().RemoveView(view as View);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object obj)
        {
            try
            {
                return view == obj;
            
            }
            catch (Exception ex)
                {
                return false;
            }
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            try
            {
                return new Java.Lang.String(SuggestFdCatalog[position].DisplayName);
            }
            catch (Exception ex)
            {
                // If the catalog lookup throws, the page has a null title.
                return null;
            }
        }

    }
}
