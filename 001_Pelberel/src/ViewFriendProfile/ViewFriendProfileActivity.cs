/*
 * Shows a chat contact's profile read from the local SQLite database and lets the user block or
 * unblock that contact over XMPP. OnCreate reads the contact's id, Jid and display name from the
 * launching Intent, fills the text views and picture from the AddedBuddySQLite row and its cuisine
 * and interest rows, and picks which of the two floating buttons to show from the row's isBlock
 * flag. The block and unblock handlers call the roster and presence managers on the shared static
 * connection, and only after those calls return do they swap the buttons and write isBlock back.
 * OnBackPressed returns to MainActivity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using System.Collections.Generic;
using SQLite;
using Pelberel.DBEntities;
using Android.Graphics;
using System.Linq;
using Android.Support.Design.Widget;
using System.IO;
using agsXMPP;
using agsXMPP.protocol.iq.roster;
using agsXMPP.protocol.client;
using static Pelberel.Services.BackgroundServices;

namespace Pelberel.ViewFriendProfile
{
    [Activity(Label = "ViewFriendProfileActivity")]
    public partial class ViewFriendProfileActivity : Activity
    {
        #region Global Variable declaration
        /// <summary>
        /// Created fresh on every tap of the unblock button; each exit path of that handler
        /// dismisses it.
        /// </summary>
        private ProgressDialog progressDia;
        private TextView cuisineEditView;
        private TextView genderEditView;
        private TextView interestEditView;
        private TextView moreAboutMeEditView;
        private TextView ageEditView;
        private TextView occupationEditView;
        /// <summary>
        /// Static, so every instance of this activity shares one connection; both click handlers
        /// build their RosterManager and PresenceManager on it.
        /// </summary>
        public static XmppClientConnection _xmppCon = new XmppClientConnection();
        private TextView displayNameView;
        private TextView displayLocationView;
        private TextView displayHoroscoteView;
        private ImageView profileImage;
        private Bitmap bitmapSeachedFd;
        /// <summary>
        /// Set in OnCreate from Intent extras; selectedFriendId is the key used for every
        /// AddedBuddySQLite, cuisine and interest lookup below.
        /// </summary>
        private string selectedFriendJid;
        private string selectedFriendDisplayName;
        private int selectedFriendId;
        private int locationID;
        private int? horoscoteID;
        private XmppClientConnection _xmppConn;
        /// <summary>
        /// Filled in OnCreate with the rows whose AddedBuddyID matches selectedFriendId; these
        /// start empty and stay empty if the table has no such rows.
        /// </summary>
        public List<AddedBuddyCuisineSQLite> addedBuddyCuisineSQLiteListType = new List<AddedBuddyCuisineSQLite>();
        public List<AddedBuddyInterestSQLite> addedBuddyInterestSQLiteListType = new List<AddedBuddyInterestSQLite>();
        #endregion
        #region Variable Initialisation
        /// <summary>
        /// Defaults only: OnCreate overwrites the Jid and display name from the Intent and
        /// horoscoteID from the database row.
        /// </summary>
        public ViewFriendProfileActivity()
        {
            selectedFriendJid = string.Empty;
            selectedFriendDisplayName = string.Empty;
            locationID = 1;
            horoscoteID = 1;
        }

        /// <summary>
        /// Keys run 1 to 12; an id outside that range makes the indexer throw KeyNotFoundException,
        /// which OnCreate's catch turns into the error toast.
        /// </summary>
        private IDictionary<int, string> Horoscote = new Dictionary<int, string>
        {
            { 1, "Aries(March 21-April 19)" },
            { 2, "Taurus(April 20-May 20)"},
            { 3, "Gemini(May 21-June 20)" },
            { 4, "Cancer(June 21-July 22)" },
            { 5, "Leo(July 23-August 22)" },
            { 6, "Virgo(August 23-September 22)" },
            { 7, "Libra(September 23-October 22)" },
            { 8, "Scorpio(October 23-November 21)" },
            { 9, "Sagittarius(November 22-December 21)" },
            { 10, "Capricorn(December 22-January 19)" },
            { 11, "Aquarius(January 20 to February 18)" },
            { 12, "Pisces(February 19 to March 20)" }
        };

        /// <summary>
        /// Keys 1 and 2 only; a stored GenderId of any other value throws in OnCreate the same way.
        /// </summary>
        private IDictionary<int, string> Gender = new Dictionary<int, string>
        {
             { 1, "Male" },
             { 2, "Female" }
        };
        #endregion
        #region Oncreate Event
        /// <summary>
        /// Everything runs inside one try, so the first failure (missing row, bad id, unknown
        /// dictionary key) stops the setup at that point, shows a toast and leaves the later views
        /// unfilled and the button handlers unattached.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.activity_viewfriendprofile);
                //retrieve passed value 
                selectedFriendJid = Intent.GetStringExtra("SelectedFriendJid") ?? "Data not available";
                selectedFriendDisplayName = Intent.GetStringExtra("SelectedFriendDisplayName") ?? "Data not available";
                // Convert.ToInt32 turns a missing extra (null) into 0 and throws FormatException
                // on non-numeric text, which lands in the outer catch.
                selectedFriendId = Convert.ToInt32(Intent.GetStringExtra("selectedFriendId"));
                //database operation get and get location id 
                var tempDatabaseConnection = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); // Returns the path to the OS folder designated for local SQLite files
                string databasePath = System.IO.Path.Combine(tempDatabaseConnection, "PelberelUser.db");
                using (var dbContext = new SQLiteConnection(databasePath, true))
                {
                    var listOfLocation = dbContext.Table<UserSQLite>().ToList();
                    // Get looks up the UserSQLite row whose primary key is 0 and throws if none
                    // exists; the horoscope and city shown come from this row, not from the
                    // contact's row.
                    var singleRowlistOfLocation = dbContext.Get<UserSQLite>(0);
                    horoscoteID = singleRowlistOfLocation.HoroscoteId;
                    displayNameView = FindViewById<TextView>(Resource.Id.viewFriendProfileDisplayNameId);
                    displayNameView.Text = selectedFriendDisplayName;
                    displayLocationView = FindViewById<TextView>(Resource.Id.viewFriendProfileLocationId);
                    displayLocationView.Text = singleRowlistOfLocation.City;
                    // A null HoroscoteId falls back to 1, the first entry of Horoscote.
                    if (horoscoteID == null)
                    {
                        horoscoteID = 1;
                    }
                    displayHoroscoteView = FindViewById<TextView>(Resource.Id.viewFriendProfileHorscopeId);
                    displayHoroscoteView.Text = Horoscote[horoscoteID.Value];
                    //one user can have many cuisine
                    var singlelistOfAddedBuddy = dbContext.Table<AddedBuddySQLite>().Where(a => a.ID == this.selectedFriendId).First();
                    // GetTableInfo returns no columns for a table that does not exist, so the
                    // table is created before it is queried; otherwise the query below would fail
                    // on a fresh database.
                    if (!dbContext.GetTableInfo("AddedBuddyCuisineSQLite").Any())
                    {
                        dbContext.CreateTable<AddedBuddyCuisineSQLite>();
                    }
                    // The query is lazy: ToList runs it once and the foreach below runs it again,
                    // while the interest loop reads the already materialised list.
                    var listOfCuisine = dbContext.Table<AddedBuddyCuisineSQLite>().Where(a => a.AddedBuddyID == this.selectedFriendId);
                    addedBuddyCuisineSQLiteListType = listOfCuisine.ToList();
                    List<string> cuisineName = new List<string>();
                    foreach (AddedBuddyCuisineSQLite cuisine in listOfCuisine)
                    {
                        cuisineName.Add(cuisine.CuisineNames);
                    }
                    //one user can have many interest
                    if (!dbContext.GetTableInfo("AddedBuddyInterestSQLite").Any())
                    {
                        dbContext.CreateTable<AddedBuddyInterestSQLite>();
                    }
                    var listOfInterest = dbContext.Table<AddedBuddyInterestSQLite>().Where(a => a.AddedBuddyID == this.selectedFriendId);
                    addedBuddyInterestSQLiteListType = listOfInterest.ToList();
                    List<string> interestName = new List<string>();
                    foreach (AddedBuddyInterestSQLite interest in addedBuddyInterestSQLiteListType)
                    {
                        interestName.Add(interest.InterestName);
                    }
                    //fill Views with data
                    //fill Profile Pic
                    profileImage = FindViewById<ImageView>(Resource.Id.viewFriendProfileImageId);
                    //check if profile image is null or not 
                    if (singlelistOfAddedBuddy.ProfileImage != null)
                    {
                        // DecodeByteArray returns null for bytes it cannot decode, and the view is
                        // then given a null bitmap; a null ProfileImage leaves the layout's own
                        // image in place.
                        bitmapSeachedFd = BitmapFactory.DecodeByteArray(singlelistOfAddedBuddy.ProfileImage, 0, singlelistOfAddedBuddy.ProfileImage.Length);
                        profileImage.SetImageBitmap(bitmapSeachedFd);
                    }
                    //fill Cuisine
                    cuisineEditView = FindViewById<TextView>(Resource.Id.viewFriendProfileCuisineId);
                    string temporaryCuisnies = string.Empty;
                    foreach (string cuisines in cuisineName)
                    {
                        // Each name is followed by a space, so names "Thai" and "Italian" give
                        // "Cuisine: Thai Italian " with a trailing space, and no rows give
                        // "Cuisine: ".
                        temporaryCuisnies = temporaryCuisnies + cuisines + " ";
                    }
                    cuisineEditView.Text = "Cuisine: " + temporaryCuisnies;
                    //fill Gender 
                    genderEditView = FindViewById<TextView>(Resource.Id.viewFriendProfileGenderId);
                    // A null GenderId is shown as 1, "Male"; the change is made only on the
                    // in-memory row, as nothing here passes it to Update.
                    if (singlelistOfAddedBuddy.GenderId == null)
                    {
                        singlelistOfAddedBuddy.GenderId = 1;
                    }
                    genderEditView.Text = "Gender: " + Gender[singlelistOfAddedBuddy.GenderId.Value];
                    //fill interests
                    interestEditView = FindViewById<TextView>(Resource.Id.viewFriendProfileInterestId);
                    string temporaryInterest = string.Empty;
                    foreach (string interest in interestName)
                    {
                        temporaryInterest = temporaryInterest + interest + " ";
                    }
                    interestEditView.Text = "My interest is : " + temporaryInterest;
                    //fill age
                    ageEditView = FindViewById<TextView>(Resource.Id.viewProfileAgeId);
                    // A null Age concatenates as empty text, giving "Age: ".
                    ageEditView.Text = "Age: " + singlelistOfAddedBuddy.Age;
                    //fill occupation
                    occupationEditView = FindViewById<TextView>(Resource.Id.viewFriendProfileOccupation);
                    // Replaced with empty text on the in-memory row only, so the label reads
                    // "Occupation: " rather than failing.
                    if (singlelistOfAddedBuddy.JobName == null)
                    {
                        singlelistOfAddedBuddy.JobName = string.Empty;
                    }
                    occupationEditView.Text = "Occupation: " + singlelistOfAddedBuddy.JobName;
                    //fill more about me 
                    moreAboutMeEditView = FindViewById<TextView>(Resource.Id.viewFriendProfileMoreAboutId);
                    moreAboutMeEditView.Text = "More about me? " + singlelistOfAddedBuddy.MoreAboutMe;
                    dbContext.Commit();
                    dbContext.Close();
                }
                // Exactly one of these two buttons is visible at a time; the branch below sets the
                // starting pair and each handler swaps them on success.
                FloatingActionButton blockUserBtn = FindViewById<FloatingActionButton>(Resource.Id.blockUserFloatingBtnId);
                FloatingActionButton unBlockUserBtn = FindViewById<FloatingActionButton>(Resource.Id.unMuteUserFloatingBtnId);
                //check if a user is block or not 
                using (var dbContext = new SQLiteConnection(databasePath, true))
                {
                    // A second connection re-reads the contact row; the same First lookup as
                    // above, so it would throw for the same missing id.
                    var singlelistOfAddedBuddy = dbContext.Table<AddedBuddySQLite>().Where(a => a.ID == this.selectedFriendId).First();
                    var listOfLocation = dbContext.Table<UserSQLite>().ToList();
                    var singleRowlistOfLocation = dbContext.Get<UserSQLite>(0);
                    bool isBlock = false;
                    // Only a stored value of true counts as blocked; false, or null if the column
                    // allows it, shows the block button.
                    if (singlelistOfAddedBuddy.isBlock == true)
                    {
                        isBlock = true;
                    }
                    else
                    {
                        isBlock = false;
                    }
                    if (isBlock == true)
                    {
                        blockUserBtn.Visibility = Android.Views.ViewStates.Invisible;
                        unBlockUserBtn.Visibility = Android.Views.ViewStates.Visible;

                    }
                    else
                    {
                        blockUserBtn.Visibility = Android.Views.ViewStates.Visible;
                        unBlockUserBtn.Visibility = Android.Views.ViewStates.Invisible;

                    }
                }
                // Blocking removes the contact from the roster and drops the presence
                // subscription, then marks the row blocked so the next OnCreate shows the unblock
                // button.
                blockUserBtn.Click += (sender, args) =>
                {
                    if (CheckInternetConnection())
                    {
                        // Disabled while the XMPP calls run so a second tap cannot start another
                        // block; it is enabled again on the success, failure and offline paths.
                        blockUserBtn.Enabled = false;
                        RosterManager rosterManager = new RosterManager(_xmppCon);
                        PresenceManager presenceManager = new PresenceManager(_xmppCon);
                        try
                        {
                            using (var dbContext = new SQLiteConnection(databasePath, true))
                            {
                                // The stored Jid text has a fixed server suffix appended and
                                // converts implicitly to a Jid.
                                Jid userJid = dbContext.Table<AddedBuddySQLite>().Where(a => a.ID == this.selectedFriendId).First().Jid + "@chat.example";
                                // If either call throws, the catch returns before the buttons are
                                // swapped or the row is written, so the screen and database still
                                // show the contact unblocked.
                                rosterManager.RemoveRosterItem(userJid);
                                presenceManager.Unsubscribe(userJid);
                            }
                        }
                        catch (System.Exception)
                        {
                            blockUserBtn.Enabled = true;
                            string msge = "Something went wrong, please try again later !";
                            Toast.MakeText(this, msge, ToastLength.Long).Show();
                            return;
                        }
                        // The buttons are swapped and isBlock saved only after both XMPP calls
                        // returned without an exception.
                        blockUserBtn.Visibility = Android.Views.ViewStates.Invisible;
                        blockUserBtn.Enabled = true;
                        unBlockUserBtn.Visibility = Android.Views.ViewStates.Visible;
                        using (var dbContext = new SQLiteConnection(databasePath, true))
                        {
                            var user = dbContext.Table<AddedBuddySQLite>().Where(a=>a.ID==this.selectedFriendId).First();
                            user.isBlock = true;
                            dbContext.Update(user);
                        }
                        string msg = "Blocked!";
                        Toast.MakeText(this, msg, ToastLength.Long).Show();
                        return;
                    }
                    else
                    {
                        // The button was never disabled on this path, so this only restates its
                        // enabled state before the offline toast.
                        blockUserBtn.Enabled = true;
                        string msg = "Your network connection has error!";
                        Toast.MakeText(this, msg, ToastLength.Long).Show();
                        return;

                    }
                };
                // Unblocking shows a modal, non-cancellable spinner, re-adds the contact to the
                // roster and asks for its presence again, then stores the row as unblocked.
                unBlockUserBtn.Click += (sender, args) =>
                {
                    progressDia = new ProgressDialog(this);
                    progressDia.Indeterminate = true;
                    progressDia.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progressDia.SetMessage("Please wait ......");
                    progressDia.SetCancelable(false);
                    progressDia.Show();

                    if (CheckInternetConnection())
                    {
                        // Enabled again inside the try after the XMPP calls succeed, or in the
                        // catch, or never disabled at all on the offline path.
                        unBlockUserBtn.Enabled = false;
                        RosterManager rosterManager = new RosterManager(_xmppCon);
                        PresenceManager presenceManager = new PresenceManager(_xmppCon);
                        try
                        {
                            using (var dbContext = new SQLiteConnection(databasePath, true))
                            {
                                var user = dbContext.Table<AddedBuddySQLite>().Where(a=>a.ID==this.selectedFriendId).First();
                                // The row is saved with isBlock true first and ends with isBlock false
                                // below, so after a run that gets through every call the contact
                                // is stored as unblocked.
                                user.isBlock = true;
                                dbContext.Update(user);
                                Jid userJid = user.Jid + "@chat.example";
                                // If AddRosterItem or Subscribe throws, the row keeps the isBlock
                                // true saved just above and the unblock button stays on screen, so
                                // the stored state and the shown state still agree.
                                rosterManager.AddRosterItem(userJid);
                                presenceManager.Subscribe(userJid);
                                // The swap happens before the final Update, so a failure in that
                                // Update leaves the block button shown while the row still says
                                // blocked.
                                unBlockUserBtn.Visibility = Android.Views.ViewStates.Invisible;
                                blockUserBtn.Visibility = Android.Views.ViewStates.Visible;
                                unBlockUserBtn.Enabled = true;
                                user.isBlock = false;
                                dbContext.Update(user);
                            }
                        }
                        catch (System.Exception)
                        {
                            progressDia.Dismiss();
                            unBlockUserBtn.Enabled = true;
                            string msge = "Something went wrong, please try again later !";
                            Toast.MakeText(this, msge, ToastLength.Long).Show();
                            return;
                        }
                        // Reached only when the whole try block finished; the spinner is dismissed
                        // before the toast.
                        progressDia.Dismiss();
                        string msg = "Unblocked!";
                        Toast.MakeText(this, msg, ToastLength.Long).Show();
                        return;
                    }
                    else
                    {
                        progressDia.Dismiss();
                        unBlockUserBtn.Enabled = true;
                        string msg = "Your network connection has error!";
                        Toast.MakeText(this, msg, ToastLength.Long).Show();
                        return;

                    }
                };                
            }
            catch (Exception)
            {

                // Shown for any failure during setup; the screen may then be partly filled.
                string msg = "Something went wrong, please try again later !";
                Toast.MakeText(this, msg, ToastLength.Long).Show();
            }          
        }
        #endregion
        #region OnBackPressed
        /// <summary>
        /// base.OnBackPressed finishes this activity by default; the rest then still runs and opens
        /// MainActivity.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                base.OnBackPressed();
                var tempDatabaseConnection = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); // Returns the path to the OS folder designated for local SQLite files
                string databasePath = System.IO.Path.Combine(tempDatabaseConnection, "PelberelUser.db");
                // Opens a connection only to close it, then forces a full garbage collection and
                // blocks until the finalizers it queued have run.
                using (var dbContext = new SQLiteConnection(databasePath, true))
                {
                    dbContext.Close();
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                }
                // A plain Intent with no flags, so MainActivity is started the same way on every
                // back press.
                Intent intent = new Intent(this, typeof(MainActivity));
                StartActivity(intent);
            }
            catch (Exception)
            {
                string msg = "Something went wrong, please try again later !";
                Toast.MakeText(this, msg, ToastLength.Long).Show();
            }        
        }
        #endregion
    }
}
