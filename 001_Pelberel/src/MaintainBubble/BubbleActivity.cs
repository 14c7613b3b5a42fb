/*
 * Shows one chat conversation and lets the user add to it. OnCreate reads the contact from the
 * "JID" extra, wires the send button and fills the list from the local PelberelUser.db. A send
 * goes out over the XMPP connection that BackgroundServices holds. It then stores the message,
 * clears the box and rebuilds the list, so the list shows what the database holds.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using agsXMPP;
using agsXMPP.protocol.client;
using Android.App;
using Android.OS;
using Android.Widget;
using Pelberel.DBEntities;
using Pelberel.Services;
using SQLite;

namespace Pelberel.MaintainBubble
{
    /// <summary>
    /// The chat with the contact whose JID comes in the "JID" extra: the stored conversation, an
    /// edit text and a send button.
    /// </summary>
    [Activity(Label = "BubbleActivity", ParentActivity = typeof(MainActivity))]
    public class BubbleActivity : Activity
    {
        /// <summary>
        /// The user part of the contact's JID: the domain is added only when sending, and rows are
        /// matched on this bare value.
        /// </summary>
        private string jid;
        private ListView bubbleList;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Bubble);
            jid = Intent.GetStringExtra("JID");
            bubbleList = FindViewById<ListView>(Resource.Id.bubbleList);
            var messageText = FindViewById<EditText>(Resource.Id.bubbleMessageText);

            FindViewById<Button>(Resource.Id.bubbleSendBtn).Click += (sender, e) =>
            {
                var connection = BackgroundServices.XmppWrapper?.XmppCon;
                // Empty text is dropped before the connection check, so an empty send shows no
                // toast.
                if (string.IsNullOrEmpty(messageText.Text))
                    return;
                if (connection == null)
                {
                    Toast.MakeText(this, "Your network connection has error!", ToastLength.Long).Show();
                    return;
                }
                connection.Send(new Message(new Jid(jid + "@chat.example"), MessageType.chat, messageText.Text));
                BackgroundServices.SaveMessage(messageText.Text, true, true, jid, "xmppSendMessage");
                messageText.Text = string.Empty;
                ShowMessages();
            };
            ShowMessages();
        }

        private void ShowMessages()
        {
            // Each refresh opens its own connection and replaces the adapter with a new list, with
            // rows labeled "me: " or "<jid>: ", e.g. "bob: hi".
            using (var db = new SQLiteConnection(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "PelberelUser.db")))
            {
                List<string> bubbles = db.Table<MessageHistory>().Where(a => a.Jid == jid).ToList()
                    .Select(a => (a.IsMe ? "me: " : jid + ": ") + a.Message).ToList();
                bubbleList.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, bubbles);
            }
        }
    }
}
