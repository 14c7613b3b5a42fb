/*
 * Shows nearby suggested people as swipeable cards in a ViewPager and lets the user open a card's
 * details, reload the list, or add the shown person as a contact. OnCreateView builds the card
 * catalog from refreshSuggestedFdList when that list has entries, otherwise from
 * MainActivity.suggested, and wires the three floating buttons. Reloading and adding both end by
 * detaching and reattaching the fragment, which runs OnCreateView again so the catalog is rebuilt
 * from the newest list and the page index resets. Adding is a chain: AddContactApi posts to the
 * web API and stores the person, their cuisines and their interests in local SQLite, then
 * AddJidContact or XMPPAddRoster adds a chat roster entry and subscription. GetSuggestList fetches
 * candidates and removes people already added, the user's own entry and duplicate IDs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Support.V4.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Pelberel.Adapters;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Pelberel.UIEntities;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using SQLite;
using Pelberel.DBEntities;
using Pelberel.WebApi;
using System.IO;
using Pelberel.WebApiEntities;
using agsXMPP.Xml.Dom;
using Android.Net;
using Android.Content;
using Pelberel.Services;
using static Pelberel.Services.BackgroundServices;
using System.Linq;
using Android.App;
using Android.Graphics;
using Pelberel.Helpers;
using Android.Gms.Ads;
using Android.Content.PM;
using Android.Content.Res;
using Plugin.Settings.Abstractions;
using Pelberel.MaintainFriendProfile;

namespace Pelberel.Fragments
{
    public partial class FragmentSuggest : global::Android.Support.V4.App.Fragment
    {
        protected AdView mAdView;
        public interface IBackButtonListener
        {
            void OnBackPressed();
        }

        /// <summary>
        /// Creates the fragment with an empty argument bundle and keeps the passed activity in
        /// _activity, which OnCreateView hands to the pager adapter; the other calls use the
        /// fragment's own Activity property.
        /// </summary>
        public static FragmentSuggest NewInstance(global::Android.App.Activity activity)
        {
            var f = new FragmentSuggest { Arguments = new Bundle(), _activity = activity };
            return f;
        }

        public List<string> suggestFds = new List<string>();
        public List<SuggestFdWebApi> suggestFdsObj = new List<SuggestFdWebApi>();
        /// <summary>
        /// Latest list fetched by the refresh and add flows. When it is non-null and non-empty,
        /// OnCreateView builds the catalog from it instead of MainActivity.suggested, so it has to
        /// be assigned before the fragment is reattached.
        /// </summary>
        public List<SuggestFdWebApi> refreshSuggestedFdList = new List<SuggestFdWebApi>();
        /// <summary>
        /// Last deduplicated and numbered result of GetSuggestList; that same list object is
        /// returned to callers, so this field and refreshSuggestedFdList end up holding one list.
        /// </summary>
        public List<SuggestFdWebApi> refreshSuggested = new List<SuggestFdWebApi>();
        /// <summary>
        /// Filled by GetSuggestList with all stored AddedBuddySQLite rows; their email addresses
        /// decide which fetched suggestions are dropped.
        /// </summary>
        public List<AddedBuddySQLite> AddedBuddyList { get; set; }
        private Activity _activity;
        /// <summary>
        /// One dialog field shared by the refresh and add handlers; each click creates a new
        /// dialog, and the helper methods dismiss whichever one was created last.
        /// </summary>
        private ProgressDialog progress;
        /// <summary>
        /// Read at the moment a button is pressed rather than captured, so the details and add
        /// actions use the card last reported by PageSelected.
        /// </summary>
        public int viewPagerPosition;
        private ImageView noOneImage;
        /// <summary>
        /// Rebuilt in each OnCreateView run; the details and add actions index it with
        /// viewPagerPosition, so it has to be the same catalog the current adapter shows.
        /// </summary>
        SuggestFdCatalog SuggestFdCatalog;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.FragmentSuggest, container, false);
            var viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager2);


            // The selected page index is kept so the details and add buttons act on the card that
            // is on screen. It starts at 0 with each new pager until the user swipes.
            viewPagerPosition = 0;
            viewPager.PageSelected += (vpsender, ee) =>
            {
                viewPagerPosition = viewPager.CurrentItem;
            };


            // The list from MainActivity is the fallback source when no refreshed list exists. Its
            // count alone decides the empty-state screen, even when refreshSuggestedFdList has
            // entries.
            var temp = MainActivity.suggested;

            // The three buttons are found before the network check so that the offline branch can
            // hide them.
            var detailsBtn = view.FindViewById<FloatingActionButton>(Resource.Id.suggestInfoBtn);
            var addFdBtn = view.FindViewById<FloatingActionButton>(Resource.Id.addFdBtn);
            var refreshBtn = view.FindViewById<FloatingActionButton>(Resource.Id.refreshBtn);

            // Offline, the method returns null instead of the inflated view, so no pager is shown
            // and none of the click handlers below are attached.
            if (CheckInternetConnection())
            {
                noOneImage = view.FindViewById<ImageView>(Resource.Id.noOneInImage);
                // With nothing to show, the placeholder image replaces the pager and the method
                // returns early, again before any button handler is wired.
                if (temp.Count == 0)
                {
                    string Toastmessage = "No one is near you, please try again later! ";
                    Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                    noOneImage.Visibility = ViewStates.Visible;
                    viewPager.Visibility = ViewStates.Invisible;
                    return view;
                }
                else
                {
                    noOneImage.Visibility = ViewStates.Invisible;

                    // Example: after a refresh that returned three people, those three become the
                    // cards; if the refresh returned null or an empty list, the cards come from
                    // MainActivity.suggested.
                    if (refreshSuggestedFdList != null && refreshSuggestedFdList.Count != 0)
                    {
                        SuggestFdCatalog = new SuggestFdCatalog(refreshSuggestedFdList);
                    }
                    else
                    {
                        SuggestFdCatalog = new SuggestFdCatalog(temp);
                    }


                    // The adapter gets the same catalog object that the buttons index, so the page
                    // number and the card index refer to one person.
                    viewPager.Adapter = new SuggestPagerAdapter(_activity, SuggestFdCatalog);

                    // Adds 80 pixels of padding on the left and right of the pager; top and bottom
                    // stay at 0.
                    viewPager.SetPadding(80, 0, 80, 0);
                }

            }
            else
            {
                string Toastmessage = "Your network connection has error!";
                Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                refreshBtn.Visibility = ViewStates.Invisible;
                detailsBtn.Visibility = ViewStates.Invisible;
                addFdBtn.Visibility = ViewStates.Invisible;
                return null;
            }







            // Opens the details screen for the selected card. All three buttons are disabled first
            // so a second tap cannot start an overlapping action while the activity launches.
            detailsBtn.Click += async (a, c) =>
            {
                try
                {
                    refreshBtn.Enabled = false;

                    detailsBtn.Enabled = false;
                    addFdBtn.Enabled = false;
                    // A list with a single empty state set matches every state, so the one parsed
                    // color becomes the tint in all button states.
                    var x = new Android.Content.Res.ColorStateList(
                        new int[][]
                        {
                            new int[]{}
                        },
                        new int[]{
                             Android.Graphics.Color.ParseColor("#ff0000")
                        }
                            );

                    detailsBtn.BackgroundTintList = x;
                    {
                        try
                        {
                            Intent intent = new Intent(this.Activity, typeof(SuggestFriendInfo));
                            // The selected suggestion travels to SuggestFriendInfo as JSON under
                            // the SelectedFd key, so the receiving screen has to read it back as
                            // the same SuggestFdWebApi shape.
                            intent.PutExtra("SelectedFd", JsonConvert.SerializeObject(SuggestFdCatalog[viewPagerPosition]));
                            Activity.StartActivity(intent);

                            refreshBtn.Enabled = true;

                            detailsBtn.Enabled = true;
                            addFdBtn.Enabled = true;
                        }
                        catch (Exception)
                        {

                            string Toastmessage = "Something went wrong, please try again later !";
                            Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();

                            // Returning here leaves the current view as it is and skips the
                            // reattach below.
                            return;
                        }




                    }

                    // Detaching and reattaching destroys and recreates the fragment's view, so
                    // OnCreateView runs again, making fresh buttons, a new catalog and a page
                    // index of 0.
                    FragmentManager.BeginTransaction().Detach(this).Attach(this).Commit();
                }
                catch (Exception)
                {

                }

            };

            // Reloads the suggestions. The buttons are disabled and a spinner that cannot be
            // cancelled is shown, so the user cannot interact while the request runs.
            refreshBtn.Click += async (a, c) =>
              {
                  try
                  {
                      refreshBtn.Enabled = false;

                      detailsBtn.Enabled = false;
                      addFdBtn.Enabled = false;
                      var x = new Android.Content.Res.ColorStateList(
                          new int[][]
                          {
                            new int[]{}
                          },
                          new int[]{
                             Android.Graphics.Color.ParseColor("#ff0000")
                          }
                              );

                      refreshBtn.BackgroundTintList = x;

                          progress = new ProgressDialog(Context);
                          progress.Indeterminate = true;
                          progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                          progress.SetMessage("The one you love is near to you ... ");
                          progress.SetCancelable(false);
                          progress.Show();
                          {
                              try
                              {
                                // Settings.Token is sent as the bearer token for the fetch.
                                string token = Settings.Token;
                                  // GetSuggestList returns null on failure. The null is stored as
                                  // is, and the rebuild below then falls back to
                                  // MainActivity.suggested because of the null check in
                                  // OnCreateView.
                                  var refreshcatalog = await GetSuggestList(token);
                                  refreshSuggestedFdList = refreshcatalog;
                                  // The current adapter still holds the old catalog here; the new
                                  // list takes effect through the reattach on the next line, which
                                  // rebuilds the catalog.
                                  viewPager.Adapter.NotifyDataSetChanged();
                                FragmentManager.BeginTransaction().Detach(this).Attach(this).Commit();
                                // Commit schedules the reattach instead of running it at once, so
                                // this scroll acts on the pager that is still on screen.
                                viewPager.SetCurrentItem(0, true);


                                refreshBtn.Enabled = true;

                                detailsBtn.Enabled = true;
                                addFdBtn.Enabled = true;

                                progress.Dismiss();
                              }
                              catch (Exception)
                              {

                                  // The spinner is closed before the toast so it does not stay up
                                  // after a failed reload.
                                  progress.Dismiss();
                                  string Toastmessage = "Something went wrong, please try again later !";
                                  Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();



                                  return;
                              }

                          }


                  }
                  catch (Exception)
                  {

                  }

              };






            // Adds the selected person as a contact. Unlike the other two handlers, this one sets
            // the buttons to enabled rather than disabling them, and only the add button is hidden
            // once AddFriend returns.
            addFdBtn.Click += async (a, c) =>
            {
                try
                {
                    var x = new Android.Content.Res.ColorStateList(
                        new int[][]
                        {
                        new int[]{}
                        },
                        new int[]{
                         Android.Graphics.Color.ParseColor("#ff0000")
                        }
                        );

                    addFdBtn.BackgroundTintList = x;

                    refreshBtn.Enabled = true;

                    detailsBtn.Enabled = true;
                    addFdBtn.Enabled = true;
                    progress = new ProgressDialog(this.Activity);
                    progress.Indeterminate = true;
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetMessage("Adding as your friend......");
                    progress.SetCancelable(false);
                    progress.Show();
                    {
                        try
                        {
                            // AddFriend reports its own failures with a toast and does not rethrow
                            // them, so execution continues here even after a failed add.
                            await AddFriend();

                            progress.Dismiss();

                            addFdBtn.Visibility = ViewStates.Invisible;

                            refreshBtn.Enabled = true;

                            detailsBtn.Enabled = true;

                            progress.Dismiss();




                            // MainActivity is started from the fragment next, so the app moves to
                            // the main screen whether or not the add went through.
                            Intent intent = new Intent(this.Activity, typeof(MainActivity));
                            StartActivity(intent);
                        }
                        catch (Exception)
                        {

                            string Toastmessage = "Something went wrong, please try again later !";
                            Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                            return;
                        }

                    }
                }
                catch (Exception)
                {

                }


            };

            // Local function, so it can reach viewPager, addFdBtn and the other locals of
            // OnCreateView. It reads the card at viewPagerPosition when it is called, puts that
            // person's ID in ContactUserID, and takes UserID from the local user row.
            async Task AddFriend()
            {
                // GetSuggestList builds this same file name again, in the app's personal folder.
                var databasePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db");

                try
                {
                    var suggestFd = SuggestFdCatalog[viewPagerPosition];
                    var token = Settings.Token;

                    if (CheckInternetConnection())
                    {
                        UserContacts userContacts = new UserContacts();
                        userContacts.ContactUserID = suggestFd.ID;
                        try
                        {
                            using (var dbUser = new SQLiteConnection(databasePath, true))
                            {
                                var GetAllUsers = dbUser.Table<UserSQLite>();
                                // The local user is read by primary key 0; if that throws, the
                                // empty catch leaves UserID at its default value and the request
                                // is still sent.
                                var userInfo = dbUser.Get<UserSQLite>(0);
                                userContacts.UserID = userInfo.ID;
                                dbUser.Close();
                            }
                        }
                        catch (Exception)
                        {
                        }


                        // The pager is passed along so the later chat step can scroll back to the
                        // first card after the list is refreshed.
                        await AddContactApi(viewPager, databasePath, suggestFd, token, userContacts);
                    }
                    else
                    {
                        // Offline: the spinner is closed and the add button is enabled again so
                        // the user can retry.
                        progress.Dismiss();
                        addFdBtn.Enabled = true;

                        string Toastmessage = "Your network connection has error!";
                        Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                    }
                }
                catch (Exception)
                {
                    string Toastmessage = "Something went wrong, please try again later !";
                    Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                }
            }

            return view;
        }

        /// <summary>
        /// Posts the user and contact IDs as JSON to the AddContacts endpoint. Only a success
        /// status leads to the local copy and the chat step; any other status closes the spinner
        /// and shows a toast.
        /// </summary>
        private async Task AddContactApi(ViewPager viewPager, string databasePath, SuggestFdWebApi suggestFd, string Token, UserContacts userContacts)
        {
            try
            {
                using var http = new HttpClient();
                http.DefaultRequestHeaders.Authorization =
                      new AuthenticationHeaderValue("Bearer", Token);
                // Sets the largest response size, in bytes, that HttpClient will buffer.
                http.MaxResponseContentBufferSize = 999999999;
                var json = JsonConvert.SerializeObject(userContacts);
                // The text has no format placeholders, so string.Format returns it unchanged and
                // the empty-string argument is not used.
                var url = new System.Uri(string.Format(RestfulLoginCredentials.URL + "api/AddContacts", string.Empty));
                var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
                var added = await http.PostAsync(url, content);

                if (added.IsSuccessStatusCode)
                {
                    try
                    {
                        using (var dbSuggestFdInfo = new SQLiteConnection(databasePath, true))
                        {
                            // The person is stored with isBlock false. Its EmailAddress is what
                            // GetSuggestList later compares, so this person drops out of later
                            // suggestion lists.
                            dbSuggestFdInfo.Insert(new AddedBuddySQLite()
                            {
                                Age = suggestFd.Age,
                                DisplayName = suggestFd.DisplayName,
                                EmailAddress = suggestFd.EmailAddress,
                                GenderId = suggestFd.GenderID,
                                Jid = suggestFd.Jid,
                                City = suggestFd.City,
                                MoreAboutMe = suggestFd.MoreAboutMe,
                                HoroscoteId = suggestFd.HoroscoteID,
                                JobName = suggestFd.JobName,
                                ProfileImage = suggestFd.ProfileImage,
                                ID = suggestFd.ID,
                                isBlock = false

                            });

                            try
                            {


                                // A second connection to the same file is opened for the related
                                // cuisine and interest rows.
                                using (var dbAddedBuddyCuisineInterest = new SQLiteConnection(databasePath, true))
                                {
                                    // The tables are created on first use, so these inserts also
                                    // work on a database that has never held them.
                                    if (!dbAddedBuddyCuisineInterest.GetTableInfo("AddedBuddyCuisineSQLite").Any())
                                    {
                                        dbAddedBuddyCuisineInterest.CreateTable<AddedBuddyCuisineSQLite>();
                                    }
                                    // One row per cuisine name, each linked back through
                                    // AddedBuddyID; two cuisines give two rows with the same
                                    // AddedBuddyID.
                                    foreach (var cuisines in suggestFd.UserCuisines)
                                    {

                                        var suggestCuisine = new AddedBuddyCuisineSQLite();
                                        suggestCuisine.CuisineNames = cuisines;
                                        suggestCuisine.AddedBuddyID = suggestFd.ID;

                                        dbAddedBuddyCuisineInterest.Insert(suggestCuisine);
                                    }
                                    if (!dbAddedBuddyCuisineInterest.GetTableInfo("AddedBuddyInterestSQLite").Any())
                                    {
                                        dbAddedBuddyCuisineInterest.CreateTable<AddedBuddyInterestSQLite>();

                                    }
                                    foreach (var interests in suggestFd.UserInterests)
                                    {
                                        var suggestInterest = new AddedBuddyInterestSQLite();
                                        suggestInterest.InterestName = interests;
                                        suggestInterest.AddedBuddyID = suggestFd.ID;

                                        dbAddedBuddyCuisineInterest.Insert(suggestInterest);
                                    }


                                    dbAddedBuddyCuisineInterest.Commit();
                                    dbAddedBuddyCuisineInterest.Close();
                                }
                            }
                            catch (Exception)
                            {

                                string Toastmessage = "Something went wrong, please try again later !";
                                Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                                // Returning here skips the chat step, while the buddy row above is
                                // already inserted.
                                return;
                            }

                            try

                            {
                                // The chat step runs only while a connection is available;
                                // offline, the stored contact stays and no roster entry is made.
                                if (CheckInternetConnection())
                                {
                                    await AddJidContact(viewPager, databasePath, suggestFd, Token);
                                }

                            }
                            catch (Exception)
                            {

                                string Toastmessage = "Something went wrong, please try again later !";
                                Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                            }


                        }
                    }
                    catch (Exception)
                    {

                        string Toastmessage = "Something went wrong, please try again later !";
                        Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                    }
                }
                else
                {
                    progress.Dismiss();

                    string Toastmessage = "Something went wrong, please try again later !";
                    Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                }

            }
            catch (Exception)
            {

                string Toastmessage = "Something went wrong, please try again later !";
                Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// With a live chat connection, adds the person to the roster and subscribes to their
        /// presence; without one, hands over to XMPPAddRoster, which starts the service and waits
        /// for login. Both paths end with a reattach, so the view is rebuilt from the refreshed
        /// list.
        /// </summary>
        private async Task AddJidContact(ViewPager viewPager, string databasePath, SuggestFdWebApi suggestFd, string Token)
        {
            try
            {
                if (XmppWrapper?.XmppCon != null)
                {
                    var rosterManager = new agsXMPP.protocol.iq.roster.RosterManager(XmppWrapper.XmppCon);
                    var presenceManager = new agsXMPP.protocol.client.PresenceManager(XmppWrapper.XmppCon);

                    // The stored Jid is only the local part; a fixed domain suffix is appended,
                    // and Bare drops any resource, so the roster and subscription use the bare
                    // address.
                    agsXMPP.Jid j = new agsXMPP.Jid(suggestFd.Jid + "@chat.example");

                    // AddRosterItem puts the address into the roster, and Subscribe asks to
                    // receive that contact's presence updates.
                    rosterManager.AddRosterItem(j.Bare);
                    presenceManager.Subscribe(j.Bare);
                    string Toastmessage = "Added to your contact list! ";
                    Toast.MakeText(this.Activity, Toastmessage, ToastLength.Long).Show();
                    {
                        try
                        {
                            using (var dbSuggest = new SQLiteConnection(databasePath, true))
                            {

                                // The person now sits in the AddedBuddy table, so the refreshed
                                // list leaves them out once the view is rebuilt.
                                refreshSuggestedFdList = await GetSuggestList(Token);

                                viewPager.SetCurrentItem(0, true);
                                // The spinner opened by the add handler is closed here on success.
                                progress.Dismiss();

                                dbSuggest.Commit();
                                dbSuggest.Close();
                            }
                        }
                        catch (Exception)
                        {

                            string Toastmessage1 = "Something went wrong, please try again later !";
                            Toast.MakeText(Activity, Toastmessage1, ToastLength.Long).Show();
                            return;
                        }

                    }
                    // The rebuild shows a catalog made from the refreshed refreshSuggestedFdList.
                    FragmentManager.BeginTransaction().Detach(this).Attach(this).Commit();

                }
                else
                {
                    await XMPPAddRoster(viewPager, databasePath, suggestFd, Token);
                    FragmentManager.BeginTransaction().Detach(this).Attach(this).Commit();
                }
            }
            catch (Exception)
            {

                string Toastmessage = "Something went wrong, please try again later !";
                Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
            }

        }

        /// <summary>
        /// The service is started first and its login is waited for, up to 10 s. If XmppCon is
        /// still null after that, only a network toast is shown and the contact is not subscribed
        /// in chat.
        /// </summary>
        private async Task XMPPAddRoster(ViewPager viewPager, string databasePath, SuggestFdWebApi suggestFd, string Token)
        {
            try
            {
                Intent intent = new Intent(this.Activity, typeof(BackgroundServices));
                Activity.StartService(intent);
                // Polls every 100 ms, at most 100 times, and stops as soon as OnLogin is true; a
                // login after 3 s ends the wait after about 30 checks.
                for (int i = 0; i < 100 && XmppWrapper?.OnLogin != true; i++)
                {
                    await Task.Delay(100);
                }

                // The wait tests OnLogin but this check tests XmppCon, so the roster step runs
                // whenever a connection object exists.
                if (XmppWrapper?.XmppCon != null)
                {
                    var rosterManager = new agsXMPP.protocol.iq.roster.RosterManager(XmppWrapper.XmppCon);
                    var presenceManager = new agsXMPP.protocol.client.PresenceManager(XmppWrapper.XmppCon);

                    agsXMPP.Jid j = new agsXMPP.Jid(suggestFd.Jid + "@chat.example");

                    rosterManager.AddRosterItem(j.Bare);
                    presenceManager.Subscribe(j.Bare);
                    string Toastmessage = "Added to your contact list! ";
                    Toast.MakeText(this.Activity, Toastmessage, ToastLength.Long).Show();
                    {
                        try
                        {
                            using (var dbSuggest = new SQLiteConnection(databasePath, true))
                            {

                                // As in AddJidContact, the refresh leaves out the person just
                                // stored.
                                refreshSuggestedFdList = await GetSuggestList(Token);

                                viewPager.SetCurrentItem(0, true);
                                progress.Dismiss();

                                dbSuggest.Commit();
                                dbSuggest.Close();
                            }
                        }
                        catch (Exception)
                        {

                            string Toastmessage1 = "Something went wrong, please try again later !";
                            Toast.MakeText(Activity, Toastmessage1, ToastLength.Long).Show();
                        }

                    }
                }
                else
                {
                    string Toastmessage = "Your network connection has error!";
                    Toast.MakeText(this.Activity, Toastmessage, ToastLength.Long).Show();

                }
            }
            catch (Exception)
            {

                string Toastmessage = "Something went wrong, please try again later !";
                Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
            }

        }

        /// <summary>
        /// Fetches suggestions for the interest gender in the local user row, then filters and
        /// numbers them. It returns null when offline, on a non-success status or after an
        /// exception, with a toast in every case except the non-success status, so callers have to
        /// handle null.
        /// </summary>
        public async Task<List<SuggestFdWebApi>> GetSuggestList(string Token)
        {
            try
            {
                var gender = 0;

                if (CheckInternetConnection())
                {
                    var databasePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db");

                    using (var dbSuggest = new SQLiteConnection(databasePath, true))
                    {
                        // Value on the nullable interestGender throws when no value is set; the
                        // outer catch then returns null.
                        gender = dbSuggest.Get<UserSQLite>(0).interestGender.Value;
                    }
                    var uri = string.Empty;

                    // Genders 1 and 2 each choose a fixed trailing segment for the users endpoint;
                    // any other value leaves uri empty.
                    if (gender == 1)
                    {
                        uri = string.Format("{0}/{1}", RestfulLoginCredentials.URL + "api/users", 31);
                    }
                    if (gender == 2)
                    {
                        uri = string.Format("{0}/{1}", RestfulLoginCredentials.URL + "api/users", 32);
                    }

                    using HttpClient http = new HttpClient();
                    http.DefaultRequestHeaders.Authorization =
                        new AuthenticationHeaderValue("Bearer", Token);

                    var suggestFdlist = await http.GetAsync(uri);

                    var suggestedFdList = new List<SuggestFdWebApi>();

                    if (suggestFdlist.IsSuccessStatusCode)
                    {
                        try
                        {
                            using (var dbAddedBuddy = new SQLiteConnection(databasePath, true))
                            {

                                // When no table named AddedBuddy exists, CreateTable for
                                // AddedBuddySQLite runs before the read below.
                                if (!dbAddedBuddy.GetTableInfo("AddedBuddy").Any())
                                {
                                    dbAddedBuddy.CreateTable<AddedBuddySQLite>();

                                }

                                var GetAddedBuddy = dbAddedBuddy.Table<AddedBuddySQLite>().ToList();
                                AddedBuddyList = GetAddedBuddy.ToList();

                                var response = await suggestFdlist.Content.ReadAsStringAsync();


                                suggestedFdList = JsonConvert.DeserializeObject<List<SuggestFdWebApi>>(response);

                                foreach (var item in AddedBuddyList)
                                {
                                    // Each stored buddy removes every suggestion with the same
                                    // email address. Matches go into a separate list first, so the
                                    // removals do not change a list that is being enumerated.
                                    var comparebuddyFd = suggestedFdList.Where(a => a.EmailAddress == item.EmailAddress).ToList();
                                    if (comparebuddyFd != null)
                                    {
                                        comparebuddyFd.ForEach(a => suggestedFdList.Remove(a));
                                    }

                                }
                            }
                        }
                        catch (Exception)
                        {
                            string Toastmessage = "Something went wrong, please try again later !";
                            Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                            return null;
                        }

                        try
                        {
                            // Removes the user's own entry. The helper catches its own exceptions,
                            // so this catch does not receive them.
                            RemoveSelfInSuggestList(databasePath, suggestedFdList);
                        }
                        catch (Exception)
                        {

                            string Toastmessage = "Something went wrong, please try again later !";
                            Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                            return null;
                        }




                        // Keeps the first suggestion for each ID, in order of first appearance;
                        // for example, IDs 5, 7, 5 become 5, 7.
                        refreshSuggested = suggestedFdList.GroupBy(fd => fd.ID).Select(a => a.First()).ToList();

                        int i = 0;

                        // ImageId is set to the position in the final list, 0 and 1 in the example
                        // above, so it matches the page index.
                        foreach (var item in refreshSuggested)
                        {
                            item.ImageId = i;
                            i++;
                        }




                        return refreshSuggested;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    string Toastmessage = "Your network connection has error!";
                    Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                    return null;
                }
            }
            catch (Exception)
            {
                string Toastmessage = "Something went wrong, please try again later !";
                Toast.MakeText(Activity, Toastmessage, ToastLength.Long).Show();
                return null;
            }



        }

        /// <summary>
        /// Removes, in place, every suggestion whose email matches the local user row at primary
        /// key 0. Any exception is caught here, which leaves the list as it was before the failing
        /// step.
        /// </summary>
        private static void RemoveSelfInSuggestList(string databasePath, List<SuggestFdWebApi> suggestedFdList)
        {
            try
            {
                using (var db = new SQLiteConnection(databasePath, true))
                {
                    var userInfo = db.Table<UserSQLite>().ToList();
                    var userdata = db.Get<UserSQLite>(0);
                    var suggestedFdResult = suggestedFdList.Where(a => a.EmailAddress == userdata.EmailAddress).ToList();
                    if (suggestedFdResult.Count > 0)
                    {
                        suggestedFdResult.ForEach(a => suggestedFdList.Remove(a));
                    }
                }
            }
            catch (Exception)
            {

            }



        }
    }
}
