using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Pelberel.Fragments;
using Pelberel.Helpers;
using Pelberel.Services;
using Pelberel.UIEntities;

namespace Pelberel
{
    /// <summary>
    /// The main screen: a bottom navigation (Suggest, Contacts, More) over a frame that holds the
    /// page's fragment.
    /// </summary>
    [Activity(Label = "DateLove")]
    public class MainActivity : FragmentActivity
    {
        /// <summary>
        /// The suggestions fetched when the screen opens; the Suggest page shows them.
        /// </summary>
        public static List<SuggestFdWebApi> suggested = new List<SuggestFdWebApi>();

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Main);

            var navigation = FindViewById<BottomNavigationView>(Resource.Id.bottom_navigation);
            navigation.SetShiftMode(false, false);
            navigation.NavigationItemSelected += (sender, e) => ShowPage(e.Item.ItemId);

            suggested = await FragmentSuggest.NewInstance(this).GetSuggestList(Settings.Token) ?? new List<SuggestFdWebApi>();
            ShowPage(Resource.Id.menu_suggest);

            // Starts the alarm chain of MyReceiver, which keeps the background service running.
            SendBroadcast(new Intent(this, typeof(MyReceiver)));
        }

        void ShowPage(int itemId)
        {
            Fragment page;
            if (itemId == Resource.Id.menu_contacts)
            {
                page = FragmentContacts.NewInstance();
            }
            else if (itemId == Resource.Id.menu_more)
            {
                page = FragmentMoreAbout.NewInstance();
            }
            else
            {
                page = FragmentSuggest.NewInstance(this);
            }
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, page).Commit();
        }
    }
}
