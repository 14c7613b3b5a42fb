/*
 * Exercises the chat side of the app against a chat server, using a second client from the Xmpp
 * helper as the other party and Xmpp.Roster to read a stored roster from disk. Tests wait on
 * BackgroundServices._xmppCon, ViewFriendProfileActivity._xmppCon or Phone.Wrapper, connections
 * kept in static state, before acting, since logins finish asynchronously. They cover the login
 * token, roster changes on block and unblock, messages in both directions with notifications and
 * stored history, a sticky restart and a message from a sender with no stored contact.
 */
using System.Collections.Generic;
using System.Linq;
using agsXMPP;
using agsXMPP.protocol.client;
using Pelberel.DBEntities;
using Pelberel.Fragments;
using Pelberel.Services;
using Pelberel.ViewFriendProfile;
using Pelberel.Xmpp;
using Xunit;

namespace Pelberel.Tests
{
    /// <summary>The chat jobs, with prosody serving chat.example on 127.0.0.1:5222.</summary>
    public class XmppTests
    {
        [Fact]
        public void TheWrapperLogsInWithTheTokenAndNotWithAnother()
        {
            using (var phone = new Phone(online: false))
            {
                phone.WaitFor("screen: MainActivity");
                var wrapper = new ReconnectXmppWrapper();
                wrapper.Connect(null);
                Phone.Until(() => wrapper.OnLogin);
                // A successful login makes the wrapper's connection the service's shared static
                // one.
                Assert.Same(wrapper.XmppCon, BackgroundServices._xmppCon);

                // With a wrong token the login is refused and the shared connection stays the
                // earlier one.
                Helpers.Settings.Token = "wrong";
                var refused = new ReconnectXmppWrapper();
                refused.Connect(null);
                // No event marks a refused login, so the test waits a fixed time before asserting.
                phone.Do("wait 1500");
                Assert.False(refused.OnLogin);
                Assert.NotSame(refused.XmppCon, BackgroundServices._xmppCon);
            }
        }

        [Fact]
        public void UnblockAddsTheRosterItemAndBlockRemovesIt()
        {
            var berta = Phone.Contact(3);
            // Contact 3 starts blocked and out of the roster, so the unblock below has something
            // to add.
            berta.isBlock = true;
            using (var phone = new Phone(before: db => { db.CreateTable<AddedBuddySQLite>(); db.Insert(berta); }))
            {
                phone.WaitFor("screen: MainActivity");
                // The profile screen uses its own static connection, which must be logged in
                // before the buttons act on the roster.
                Phone.Until(() => ViewFriendProfileActivity._xmppCon.Authenticated);
                phone.Do("start ViewFriendProfileActivity SelectedFriendJid=berta selectedFriendId=3 SelectedFriendDisplayName=Berta");
                phone.Do("tap unMuteUserFloatingBtnId");
                Phone.Until(() => Xmpp.Roster("daniel").Contains("berta@chat.example"));
                phone.Do("tap blockUserFloatingBtnId");
                Phone.Until(() => !Xmpp.Roster("daniel").Contains("berta@chat.example"));
                // The unsubscribe that follows the removal does not add the contact back.
                phone.Do("wait 500");
                Assert.DoesNotContain("berta@chat.example", Xmpp.Roster("daniel"));
            }
        }

        [Fact]
        public void ChatMessagesGoBothWaysAndTheNotificationOpensTheChat()
        {
            // The shared list holds contact 2, so that contact's messages come from a known
            // contact.
            FragmentContacts.addedBuddiesStatic = new List<AddedBuddySQLite> { Phone.Contact(2) };
            using (var anna = new Xmpp(2))
            using (var phone = new Phone(before: db => { db.CreateTable<AddedBuddySQLite>(); db.Insert(Phone.Contact(2)); }))
            {
                phone.WaitFor("screen: MainActivity");
                // The test waits for the service's connection to log in as the app user, or the
                // message below could arrive before the service can receive it.
                Phone.Until(() => BackgroundServices._xmppCon.Authenticated && BackgroundServices._xmppCon.Username == "daniel");
                anna.Connection.Send(new Message(new Jid("daniel@chat.example"), MessageType.chat, "Hello Daniel"));
                phone.WaitFor("notification 0: Anna Keller | Hello Daniel");
                // The received message is stored in the history with IsMe false.
                Phone.Until(() => phone.Query(db => db.Table<MessageHistory>().ToList()).Any(m => m.Jid == "anna" && m.Message == "Hello Daniel" && !m.IsMe));

                // Tapping the notification opens the chat with the stored message as row 0.
                Assert.Contains("screen: BubbleActivity", phone.Do("notification"));
                Assert.Contains("[0] anna: Hello Daniel", phone.Do("screen"));
                phone.Do("type bubbleMessageText Hi Anna");
                phone.Do("tap bubbleSendBtn");
                Assert.Contains("[1] me: Hi Anna", phone.Do("screen"));
                // Received is filled from the client's message event, so it is read under the same
                // lock.
                Phone.Until(() => { lock (anna.Received) return anna.Received.Any(m => m.Body == "Hi Anna" && m.From.User == "daniel"); });

                // A message saved again under the id of the last one is not stored twice.
                BackgroundServices.SaveMessage("Once", false, true, "anna", "m1");
                BackgroundServices.SaveMessage("Once", false, true, "anna", "m1");
                Assert.Single(phone.Query(db => db.Table<MessageHistory>().Where(m => m.Message == "Once").ToList()));
            }
        }

        [Fact]
        public void AStickyRestartLogsInAgain()
        {
            using (var phone = new Phone())
            {
                phone.WaitForChat();
                // The wrapper is kept so that the wait below can tell a new one from it.
                var before = Phone.Wrapper;
                // Android restarts a sticky service with a null intent.
                Android.App.DeviceHost.Run(() => new BackgroundServices().OnStartCommand(null, Android.App.StartCommandFlags.Retry, 1));
                // The restart must set up a new wrapper, and that wrapper must log in.
                Phone.Until(() => Phone.Wrapper != before && Phone.Wrapper.OnLogin);
            }
        }

        [Fact]
        public void AMessageFromANewSenderAddsThemToTheRoster()
        {
            // An empty shared list makes user 4 a new sender.
            FragmentContacts.addedBuddiesStatic = new List<AddedBuddySQLite>();
            using (var clara = new Xmpp(4))
            using (var phone = new Phone())
            {
                phone.WaitFor("screen: MainActivity");
                Phone.Until(() => BackgroundServices._xmppCon.Authenticated && BackgroundServices._xmppCon.Username == "daniel");
                clara.Connection.Send(new Message(new Jid("daniel@chat.example"), MessageType.chat, "Hi, I am new"));
                phone.WaitFor("notification 0: Clara Fischer | Hi, I am new");
                // Receiving the message puts the sender on the app user's roster on the server.
                Assert.Contains("clara@chat.example", Xmpp.Roster("daniel"));
                // The new sender is also stored locally with a full display name.
                Assert.Equal("Clara Fischer", phone.Query(db => db.Table<AddedBuddySQLite>().First(b => b.Jid == "clara")).DisplayName);
            }
        }
    }
}
