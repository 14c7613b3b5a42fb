/*
 * Runs as an Android background service that keeps the contact rows in the local SQLite file up to
 * date and keeps an XMPP session connected. Each start command replaces a 30-second timer and,
 * depending on XmppWrapper, a 5- or 10-minute timer. The 30-second timer posts the IDs in
 * FragmentContacts.addedBuddiesStatic to the web API and rewrites the matching buddy rows. The
 * other timer builds and connects a new ReconnectXmppWrapper. Incoming chat messages go through
 * on_Message, which first stores an unknown sender's profile through AddedNotificationFd and then
 * shows a notification through sendNotiication. SaveMessage appends to MessageHistory but skips a
 * repeat of the last stored message ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using agsXMPP;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.roster;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Widget;
using Newtonsoft.Json;
using Pelberel.DBEntities;
using Pelberel.Fragments;
using Pelberel.Helpers;
using Pelberel.MaintainBubble;
using Pelberel.WebApi;
using Pelberel.WebApiEntities;
using Pelberel.Xmpp;
using SQLite;

namespace Pelberel.Services
{
    [Service]
    public partial class BackgroundServices : IntentService
    {

        readonly int NOTIFICATION_ID = 10000; // our notification identifier

        public static bool isNotificationMsg { get; set; }
        public static String notificationMsgText { get; set; }
        /// <summary>
        /// Static, so all instances share it. Each reconnect tick and OnHandleIntent set it to a
        /// newly connected wrapper. OnStartCommand reads it to pick the five-minute connect timer
        /// when it is null, or the ten-minute retry when OnLogin is false.
        /// </summary>
        internal static ReconnectXmppWrapper XmppWrapper { get; private set; }

        private Android.OS.Handler handler;
        private Action runnable;
        private Intent resultIntent;

        public static bool _wait;

        /// <summary>
        /// The contact refresh and XMPP connect timers. Held here so that they are not collected,
        /// and each start replaces the one it makes instead of adding another.
        /// </summary>
        static Timer timerForAddedBuddy;
        static Timer timer;
        static Timer timerForLogin;


        #region XMPP Event Handling Background

        public static bool _connected = false;

        /// <summary>
        /// One static connection shared by all instances; on_Message builds its roster and presence
        /// managers on it when an unknown sender writes.
        /// </summary>
        public static XmppClientConnection _xmppCon = new XmppClientConnection();


        public override void OnCreate()
        {
            base.OnCreate();
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            try
            {
                // The IntentService base hands the intent to OnHandleIntent.
                base.OnStartCommand(intent, flags, startId);

                this.resultIntent = new Intent(Android.App.Application.Context, typeof(BubbleActivity));

                // Timers are set up only if CheckInternetConnection reports a connection at start
                // time; the ticks themselves do not check again.
                if (CheckInternetConnection())
                {
                    TimeSpan initialDelayForAddedBuddy = TimeSpan.Zero;
                    // 0.5 minutes is a 30-second period, and the zero delay runs the first refresh
                    // at once on a thread-pool thread.
                    TimeSpan intervalForAddedBuddy = TimeSpan.FromMinutes(0.5);

                    timerForAddedBuddy?.Dispose();
                    // The Timer sees this async lambda as returning void, so a tick that awaits a
                    // slow request does not hold back the next one, and two refreshes can overlap.
                    timerForAddedBuddy = new Timer(async e =>
                    {
                        try
                        {
                            var token = Helpers.Settings.Token;
                            // Every database step in this class opens this same file in the app's
                            // personal folder, with DateTime values stored as ticks.
                            string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db");

                            using (var sqlCon = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                            {
                                sqlCon.Close();
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                            }

                            using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                            {

                                // Collects the ID of each contact in
                                // FragmentContacts.addedBuddiesStatic; with IDs 3 and 7 the body
                                // posted below is the JSON array [3,7], and an empty list posts
                                // [].
                                List<int> addedBuddyId = new List<int>();

                                foreach (var el in FragmentContacts.addedBuddiesStatic)
                                {
                                    addedBuddyId.Add(el.ID);
                                }

                                // add id via api

                                using (var request = new HttpClient())
                                {

                                    request.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                                    // Caps what HttpClient will buffer from the response at
                                    // 999,999,999 bytes.
                                    request.MaxResponseContentBufferSize = 999999999;

                                    var serializedContactList = JsonConvert.SerializeObject(addedBuddyId);
                                    var url = new Uri(String.Format(RestfulLoginCredentials.URL + "api/contactDetails", string.Empty));


                                    var jsonContent = new StringContent(serializedContactList, Encoding.UTF8, "application/json");
                                    var response = await request.PostAsync(url, jsonContent);

                                    Log.Info("Pelberel", this.Class.ToString() + "Restful response: " + response.ToString());


                                    // On a non-success status nothing is written, but the
                                    // connection is still committed and closed below.
                                    if (response.IsSuccessStatusCode)
                                    {

                                        var addedBuddyResult = new List<AddedBuddyWebApi>();
                                        addedBuddyResult = JsonConvert.DeserializeObject<List<AddedBuddyWebApi>>(response.Content.ReadAsStringAsync().Result);

                                        var tableInfo = dbBackground.GetTableInfo("AddedBuddyWebApi");

                                        if (!tableInfo.Any())
                                        {
                                            dbBackground.CreateTable<AddedBuddySQLite>();
                                        }

                                        try
                                        {
                                            // Each returned contact goes through UpdateAddedBuddy,
                                            // which opens its own connections and catches its own
                                            // errors, so one failing record does not stop the
                                            // rest.
                                            if (addedBuddyResult.Count > 0)
                                            {
                                                foreach (var user in addedBuddyResult)
                                                {
                                                    UpdateAddedBuddy(user);

                                                }


                                            }

                                        }
                                        catch (Exception w)
                                        {
                                            string text = "Something went wrong, please try again later !";
                                            Toast.MakeText(this, text, ToastLength.Long).Show();
                                            // Leaving here ends this tick before Commit and Close;
                                            // the using blocks still dispose the connection and
                                            // the HTTP client.
                                            return;
                                        }
                                    }

                                    dbBackground.Commit();
                                    dbBackground.Close();
                                }


                            }


                        }
                        catch (Exception r)
                        {
                            // A lost connection or a failed write ends this refresh only; the
                            // next one runs at the next tick.
                            Log.Error("Pelberel", this.Class.ToString() + "Restful refresh: " + r.Message);
                        }
                    }, null, initialDelayForAddedBuddy, intervalForAddedBuddy);
                }

                if (CheckInternetConnection())
                {
                    TimeSpan initialDelay = TimeSpan.Zero;
                    TimeSpan interval = TimeSpan.FromMinutes(5);

                    if (XmppWrapper == null)
                    {
                        timer?.Dispose();
                        // This timer keeps firing every five minutes after XmppWrapper is set, and
                        // each tick connects a new wrapper and replaces the stored one.
                        timer = new Timer(e =>
                        {
                            // update stuff
                           
                            var reconnectXmppUpdate = new ReconnectXmppWrapper();
                            reconnectXmppUpdate.Connect(null);
                            XmppWrapper = reconnectXmppUpdate;
                        }, null, initialDelay, interval);
                    }
                    else
                    {
                        // When a wrapper exists but OnLogin is false, a separate timer tries again
                        // with a new wrapper at once and then every ten minutes.
                        if (!XmppWrapper.OnLogin)
                        {
                            TimeSpan initialDelayForLogin = TimeSpan.Zero;
                            TimeSpan intervalForLogin = TimeSpan.FromMinutes(10);

                            timerForLogin?.Dispose();
                            timerForLogin = new Timer(e =>
                            {
                                var reconnectXmppUpdate = new ReconnectXmppWrapper();
                                reconnectXmppUpdate.Connect(null);
                                XmppWrapper = reconnectXmppUpdate;

                            }, null, initialDelayForLogin, intervalForLogin);
                        }
                    }
                }
            }
            catch (Exception t)
            {
                // A failure during setup returns NotSticky, so Android does not recreate the
                // service after killing it. Otherwise Sticky below asks for a restart, and that
                // restart delivers a null intent to OnHandleIntent.
                return StartCommandResult.NotSticky;
            }

            return StartCommandResult.Sticky;
        }

        /// <summary>
        /// Rewrites one contact's row from the API record, matched by primary key ID. sqlite-net's
        /// Update changes only an existing row, so a contact with no local row is not added here;
        /// AddedNotificationFd inserts instead.
        /// </summary>
        public void UpdateAddedBuddy(AddedBuddyWebApi user)
        {
            try
            {
                string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db");
                using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                {

                    AddedBuddySQLite newBuddy = new AddedBuddySQLite()
                    {
                        Age = user.Age,
                        DisplayName = user.DisplayName,
                        EmailAddress = user.EmailAddress,
                        GenderId = user.GenderID,
                        Jid = user.Jid,
                        City = user.City,
                        MoreAboutMe = user.MoreAboutMe,
                        HoroscoteId = user.HoroscoteID,
                        JobName = user.JobName,
                        ProfileImage = user.ProfileImage,
                        ID = user.ID

                    };

                    dbBackground.Update(newBuddy);
                }

                using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                {

                    // The cuisine table is created if it is missing before any cuisine row is
                    // written, and the interest table is handled the same way further down.
                    var tableInfo = dbBackground.GetTableInfo("UserCuisineNameSQLite");

                    if (!tableInfo.Any())
                    {
                        dbBackground.CreateTable<UserCuisineNameSQLite>();
                    }

                }

                // CuisineNames is not null-checked here; a null list throws and is caught below,
                // and the interest rows are then skipped.
                foreach (var item in user.CuisineNames)
                {
                    UserCuisineNameSQLite userCuisineName = new UserCuisineNameSQLite();

                    userCuisineName.CuisineName = item;

                    using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                    {
                        dbBackground.Update(userCuisineName);


                    }
                }

                using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                {

                    var tableInfo = dbBackground.GetTableInfo("UserInterestNameSQLite");

                    if (!tableInfo.Any())
                    {
                        dbBackground.CreateTable<UserInterestNameSQLite>();
                    }

                }

                using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                {
                    foreach (var item in user.InterestNames)
                    {
                        UserInterestNameSQLite userInterestName = new UserInterestNameSQLite();

                        userInterestName.InterestName = item;
                        dbBackground.Update(userInterestName);

                    }
                }

            }
            catch (Exception r)
            {
                // Any failure in this method shows this toast and then returns normally, so the
                // refresh loop goes on with the next contact.
                string text = "Something went wrong, please try again later !";
                Toast.MakeText(this, text, ToastLength.Long).Show();
            }

        }

        protected override void OnHandleIntent(Intent intent)
        {

            try
            {

                // A sticky restart by the system passes a null intent through, so that path
                // reconnects XMPP directly; any other intent does nothing here.
                if (intent == null)
                {
                    var reconnect = new ReconnectXmppWrapper();
                    reconnect.Connect(null);
                    XmppWrapper = reconnect;
                }

            }

            catch (Exception r)
            {
                string text = "Something went wrong, please try again later !";
                Toast.MakeText(this, text, ToastLength.Long).Show();
            }

        }

        /// <summary>
        /// Handles one incoming message. With a connection, an unknown sender is added to the XMPP
        /// roster, subscribed to, fetched from the API and stored. A notification is then shown
        /// under the sender's stored display name.
        /// </summary>
        public async Task on_Message(string msg, string messageFrom)
        {

            try
            {

                var addedBuddy = new AddedBuddyWebApi();

                if (CheckInternetConnection())
                {

                    //check jid added buddy internet connection
                    if (FragmentContacts.addedBuddiesStatic.Where(a => a.Jid == messageFrom).Count() == 0)
                    {
                        // A sender counts as known only when its Jid is in
                        // FragmentContacts.addedBuddiesStatic; otherwise it is added to the roster
                        // and a presence subscription is requested on the shared connection.
                        var rosterManager = new RosterManager(_xmppCon);
                        var presenceManager = new PresenceManager(_xmppCon);
                        var jid = new Jid(messageFrom + "@chat.example");
                        rosterManager.AddRosterItem(jid.Bare);
                        presenceManager.Subscribe(jid.Bare);

                        using var nHttpClient = new HttpClient
                        {
                            MaxResponseContentBufferSize = 999999999
                        };

                        // The sender is appended as a path segment: sender "u1" gives URL +
                        // "api/notificationuser/u1".
                        var url = string.Format("{0}/{1}", RestfulLoginCredentials.URL + "api/notificationuser", messageFrom);

                        var token = Helpers.Settings.Token;
                        nHttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);


                        using var response = await nHttpClient.GetAsync(url);

                        if (response.IsSuccessStatusCode)
                        {


                            var contactResult = await response.Content.ReadAsStringAsync();

                            addedBuddy = JsonConvert.DeserializeObject<AddedBuddyWebApi>(contactResult);

                            try
                            {
                                // The fetched profile is stored before the lookup below, so the
                                // notification can already show the new contact's display name.
                                AddedNotificationFd(addedBuddy);
                            }
                            catch (Exception w)
                            {
                                string text = "Something went wrong, please try again later !";
                                Toast.MakeText(this, text, ToastLength.Long).Show();
                                // A failed store ends the method with no notification for this
                                // message.
                                return;
                            }




                        }

                    }

                    using (var dbBackground = new SQLiteConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db"), storeDateTimeAsTicks: true))
                    {

                        var contact = dbBackground.Table<AddedBuddySQLite>().ToList();

                        // When no local row has a matching Jid, the raw sender string becomes the
                        // notification title.
                        var incomingBuddy = dbBackground.Table<AddedBuddySQLite>().Where(a => a.Jid == messageFrom).FirstOrDefault();
                        string buddyName = string.Empty;

                        if (incomingBuddy != null)
                        {
                            buddyName = incomingBuddy.DisplayName;
                        }
                        else
                        {
                            buddyName = messageFrom;
                        }

                        // sendNotiication builds everything from Application.Context, so a plain
                        // new instance can post the notification.
                        BackgroundServices backGroundServices = new BackgroundServices();

                        backGroundServices.sendNotiication(msg, messageFrom, buddyName);
                    }
                }
                else
                {
                    // Without a connection there is no roster step, no lookup and no notification;
                    // the message only raises this toast.
                    string text = "Your network connection has error!";
                    Toast.MakeText(this, text, ToastLength.Long).Show();
                    return;
                }
            }
            catch (Exception w)
            {
                string text = "Something went wrong, please try again later !";
                Toast.MakeText(this, text, ToastLength.Long).Show();
            }
        }

        public void sendNotiication(string msg, string messageFrom, string incomingBuddy)
        {
            try
            {


                // Tapping the notification opens BubbleActivity with the sender's JID and the
                // message text as extras.
                var intent = new Intent(Application.Context, typeof(BubbleActivity));
                intent = new Intent(Android.App.Application.Context, typeof(BubbleActivity));
                intent.PutExtra("JID", messageFrom.ToString());
                intent.PutExtra("msgBody", msg.ToString());

                var stackBuilder = Android.App.TaskStackBuilder.Create(Android.App.Application.Context);
                // Adds any parent activities declared for BubbleActivity under it, so Back after a
                // notification tap leads to them.
                stackBuilder.AddParentStack(Java.Lang.Class.FromType(typeof(BubbleActivity)));
                stackBuilder.AddNextIntent(intent);

                // Request code 0 with UpdateCurrent reuses one PendingIntent and overwrites its
                // extras, so the tap always carries the latest sender and message.
                var pendingIntent = stackBuilder.GetPendingIntent(0, PendingIntentFlags.UpdateCurrent);

                Log.Error("SayIt", this.Class.ToString() + "isInBubbleCheck():: Not in Bubble and will send Notification!!");
                var builder = new NotificationCompat.Builder(Android.App.Application.Context).SetAutoCancel(true).SetContentIntent(pendingIntent)
                    .SetContentTitle(incomingBuddy).SetSmallIcon(Resource.Drawable.pelberel_round).SetContentText(msg);

                // Android reads this as alternating off/on times in milliseconds: wait 50, vibrate
                // 100, pause 100, vibrate 100, then stay off for 1000.
                long[] vibratePattern = { 50, 100, 100, 100, 1000 };
                builder.SetVibrate(vibratePattern);
                // The LED flashes blue, 300 ms on and 1000 ms off.
                builder.SetLights(Android.Graphics.Color.Blue, 300, 1000);

                var noti = builder.Build();
                var notificationManager = Android.App.Application.Context.GetSystemService(Application.NotificationService) as NotificationManager;
                // Every message uses notification ID 0, so each new notification replaces the one
                // before it instead of stacking.
                notificationManager.Notify(0, noti);

            }
            catch (Exception w)
            {
                string text = "Something went wrong, please try again later !";
                Toast.MakeText(this, text, ToastLength.Long).Show();
            }

        }

        public static void SaveMessage(string message, bool IsMe, bool IsSent, string Jid, string messageId = null)
        {
            // Any failure is caught with no action, so callers get no sign of whether the message
            // was stored.
            try
            {
                using (var conn = new SQLiteConnection(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db"), storeDateTimeAsTicks: true))
                {
                    var messageList = conn.Table<MessageHistory>().ToList();
                    string lastMessageId = string.Empty;

                    // An empty table and a last row with a null ID both become "noHistory", so any
                    // other messageId, null included, is inserted.
                    if (messageList.Count > 0)
                    {
                        lastMessageId = messageList.LastOrDefault().MessageId;

                        if (lastMessageId == null)
                        {
                            lastMessageId = "noHistory";
                        }
                    }
                    else
                    {

                        lastMessageId = "noHistory";
                    }

                    // The two marker IDs always insert. For example, a last stored ID of "m5" and
                    // an incoming "m5" is skipped, while "incomingMessage" after "incomingMessage"
                    // is stored again.
                    if (messageId != lastMessageId || messageId == "xmppSendMessage" || messageId == "incomingMessage")
                    {
                        MessageHistory newMessage = new MessageHistory();

                        newMessage.Message = message;
                        newMessage.IsMe = IsMe;
                        newMessage.IsSent = IsSent;
                        newMessage.Jid = Jid;
                        newMessage.MessageId = messageId;

                        conn.Insert(newMessage);
                    }
                    conn.Commit();
                    conn.Close();
                }
            }
            catch (Exception w)
            {
            }
        }

        /// <summary>
        /// Returns null, so the service can be started but not bound.
        /// </summary>
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        // push notification added buddy

        public static void AddedNotificationFd(AddedBuddyWebApi user)
        {
            // Inserts or updates the contact by ID, then makes sure the cuisine and interest
            // tables exist and inserts one row per name; a null name list is skipped.
            try
            {

                AddedBuddySQLite newBuddy = new AddedBuddySQLite()
                {
                    Age = user.Age,
                    DisplayName = user.DisplayName,
                    EmailAddress = user.EmailAddress,
                    GenderId = user.GenderID,
                    Jid = user.Jid,
                    City = user.City,
                    MoreAboutMe = user.MoreAboutMe,
                    HoroscoteId = user.HoroscoteID,
                    JobName = user.JobName,
                    ProfileImage = user.ProfileImage,
                    ID = user.ID

                };

                string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db");
                using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                {

                    var buddy = dbBackground.Table<AddedBuddySQLite>().ToList();
                    // Counting rows with the same ID chooses Insert for a new contact and Update
                    // for a known one.
                    var isExist = dbBackground.Table<AddedBuddySQLite>().Where(a => a.ID == newBuddy.ID).Count();

                    if (isExist == 0)
                    {
                        dbBackground.Insert(newBuddy);
                    }
                    else
                    {
                        dbBackground.Update(newBuddy);
                    }


                }

                using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                {

                    var tableInfo = dbBackground.GetTableInfo("UserCuisineNameSQLite");

                    if (!tableInfo.Any())
                    {
                        dbBackground.CreateTable<UserCuisineNameSQLite>();
                    }

                }

                if (user.CuisineNames != null)
                {


                    foreach (var item in user.CuisineNames)
                    {
                        UserCuisineNameSQLite userCuisineName = new UserCuisineNameSQLite();

                        userCuisineName.CuisineName = item;

                        using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                        {

                            dbBackground.Insert(userCuisineName);


                        }
                    }
                }

                using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                {

                    var tableInfo = dbBackground.GetTableInfo("UserInterestNameSQLite");

                    if (!tableInfo.Any())
                    {
                        dbBackground.CreateTable<UserInterestNameSQLite>();
                    }

                }
                if (user.InterestNames != null)
                {
                    foreach (var item in user.InterestNames)
                    {
                        UserInterestNameSQLite userInterestName = new UserInterestNameSQLite();

                        userInterestName.InterestName = item;

                        using (var dbBackground = new SQLiteConnection(path, storeDateTimeAsTicks: true))
                        {
                            dbBackground.Insert(userInterestName);


                        }
                    }
                }

            }
            catch (Exception r)
            {
                // Rethrows, so on_Message's handler shows its toast and returns before any
                // notification.
                throw;
            }
        }
        #endregion
    }
}
