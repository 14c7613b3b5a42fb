/*
 * Shows the user's added contacts in a list. When the view is created, it opens the local SQLite
 * file, makes sure the contact table exists, loads every row into a static list and binds that
 * list to the list view through an adapter. Tapping a row looks up the same static list by
 * position and opens the chat activity with that contact's Jid. An empty table shows a placeholder
 * image and a toast, and any failure shows a toast.
 */
using Android.OS;
using System;
using Android.Support.V4.App;
using Android.Views;
using Android.App;
using Android.Widget;
using Android.Content;
using Pelberel.DBEntities;
using SQLite;
using System.IO;
using Android.Database.Sqlite;
using System.Collections.Generic;
using Android.Media;
using System.Linq;
using Pelberel.Adapters;
using Pelberel.MaintainBubble;

namespace Pelberel.Fragments
{
    public class FragmentContacts : Android.Support.V4.App.Fragment
    {
        private ListView listView;
        /// <summary>
        /// Static, so the adapter and the loaded rows outlive this instance and are shared with any
        /// other code that reads them.
        /// </summary>
        public static ContactAdapter chatAdapter;
        public static string selectedFriendJid;
        public static string selectedFriendId;
        public static string selectedFriendDisplayName;
        /// <summary>
        /// The click handler indexes this list by row position, so it must keep the rows in the
        /// order the adapter was given them.
        /// </summary>
        public static List<AddedBuddySQLite> addedBuddiesStatic = new List<AddedBuddySQLite>();
        private ImageView noFdImage;
        public interface IBackButtonListener
        {
            void OnBackPressed();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public static FragmentContacts NewInstance()
        {
            // An empty Arguments bundle is attached so callers can put values into it before the
            // fragment is shown.
            return new FragmentContacts { Arguments = new Bundle() };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                base.OnCreateView(inflater, container, savedInstanceState);
                View view = inflater.Inflate(Resource.Layout.FragmentContacts, container, false);
                listView = view.FindViewById<ListView>(Resource.Id.lv_contacts);
                noFdImage = view.FindViewById<ImageView>(Resource.Id.noFrndImg);

                // Contacts are read from this file in the app's personal folder.
                string dpPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db");

                try
                {
                    using (var connection = new SQLiteConnection(dpPath, true))
                    {
                        // The table is created only when no column info comes back for AddedBuddy,
                        // so existing rows survive later opens.
                        if (!connection.GetTableInfo("AddedBuddy").Any())
                        {
                            connection.CreateTable<AddedBuddySQLite>();
                        }
                       
                        addedBuddiesStatic = connection.Table<AddedBuddySQLite>().ToList();
                        chatAdapter = new ContactAdapter(Activity, addedBuddiesStatic);
                        listView.Adapter = chatAdapter;
                        listView.ItemClick += OnListItemClick;
                        // With zero rows, the placeholder image is shown instead of leaving a
                        // blank list.
                        if (addedBuddiesStatic.Count == 0)
                        {
                            noFdImage.Visibility = ViewStates.Visible;
                            string text = "The love you love is near to you ... ";
                            Toast.MakeText(Activity, text, ToastLength.Long).Show();
                        }
                        else
                        {
                            noFdImage.Visibility = ViewStates.Invisible;
                        }
                        connection.Commit();
                        connection.Close();
                    }
                }
                catch (Exception)
                {
                    var text = "Something went wrong, please try again later !";
                    Toast.MakeText(Activity, text, ToastLength.Long).Show();
                    // Returning null leaves the fragment with no view, so the user sees only the
                    // toast.
                    return null;
                }

                return view;
            }
            catch (Exception)
            {
                var text = "Something went wrong, please try again later !";
                Toast.MakeText(Activity, text, ToastLength.Long).Show();
                return null;
            }
        }
      
        private void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                Intent msglistIntent = new Intent(Activity, typeof(BubbleActivity));
                // The row position indexes the static list directly; an out-of-range position
                // throws into the catch below and shows the toast.
                msglistIntent.PutExtra("JID", ((object)addedBuddiesStatic[e.Position].Jid).ToString());
                Activity.StartActivity(msglistIntent);
            }
            catch (Exception)
            {
                var text = "Something went wrong, please try again later !";
                Toast.MakeText(Activity, text, ToastLength.Long).Show();
            }        
        }       
    }     
}
