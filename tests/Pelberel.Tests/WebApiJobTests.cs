/*
 * Runs app jobs that depend on the web API at the configured URL and, for adding contacts, on the
 * chat server: suggestions that skip added contacts and the user, the details card, adding a
 * friend, refreshing, contact refresh by the service, messages from unknown senders and the
 * password reset. Several tests read MainActivity.suggested, FragmentContacts.addedBuddiesStatic
 * or BackgroundServices._xmppCon, static state that the app shares across screens, so they set or
 * await it before asserting. DanielsContactsOnTheServer checks the server side of an add through
 * its own authorized HTTP call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using Pelberel.DBEntities;
using Pelberel.Fragments;
using Pelberel.Services;
using Xunit;

namespace Pelberel.Tests
{
    /// <summary>The jobs that go through the web API stand-in at 127.0.0.1:5080.</summary>
    public class WebApiJobTests
    {
        /// <summary>The contact IDs the web API holds for user 1, from api/users/31 (the users of gender 1).</summary>
        static IEnumerable<int> DanielsContactsOnTheServer()
        {
            var http = new HttpClient();
            // Authorizes as user 1 with that user's stored token, since the list endpoint is read
            // with a bearer token.
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", (string)Phone.User(1)["Token"]);
            var men = JArray.Parse(http.GetStringAsync(WebApi.RestfulLoginCredentials.URL + "api/users/31").Result);
            // Picks user 1 from the returned list and reads its contact IDs; First throws if user
            // 1 is not in the list.
            return men.First(u => (int)u["ID"] == 1)["UserContacts"].Select(c => (int)c);
        }

        [Fact]
        public void TheFirstSuggestionsLeaveOutAddedContacts()
        {
            // Contact 3 is already stored, so of the three suggestions only IDs 2 and 4 remain and
            // the pager shows two pages.
            using (var phone = new Phone(before: db => { db.CreateTable<AddedBuddySQLite>(); db.Insert(Phone.Contact(3)); }))
            {
                Phone.Until(() => phone.Do("screen").Contains("page 0/2 \"Anna Keller\""));
                Assert.Equal(new[] { 2, 4 }, MainActivity.suggested.Select(s => s.ID));
                // Image IDs follow position in the filtered list, 0 and 1, not the users' IDs.
                Assert.Equal(new[] { 0, 1 }, MainActivity.suggested.Select(s => s.ImageId));
                // The second card, reached by swiping, shows the default photo image.
                Assert.Contains("image=default_photo", phone.Do("swipe viewpager2 1") + phone.Do("screen"));
            }
        }

        [Fact]
        public void TheSuggestionsLeaveOutTheUser()
        {
            // Sets the stored user row's interest gender to 1 before start; the suggestions then
            // hold only ID 1, and the signed-in user 5 is absent.
            using (var phone = new Phone(user: 5, before: db => { var me = db.Get<UserSQLite>(0); me.interestGender = 1; db.Update(me); }))
            {
                Phone.Until(() => phone.Do("screen").Contains("page 0/1 \"Daniel Weber\""));
                Assert.Equal(new[] { 1 }, MainActivity.suggested.Select(s => s.ID));
            }
        }

        [Fact]
        public void DetailsShowTheCardInView()
        {
            using (var phone = new Phone())
            {
                Phone.Until(() => phone.Do("screen").Contains("page 0/3"));
                phone.Do("swipe viewpager2 1");
                // Details open for the card in view after the swipe, so the name checked below is
                // the second card's.
                Assert.Contains("screen: SuggestFriendInfo", phone.Do("tap suggestInfoBtn"));
                var screen = phone.Do("screen");
                Assert.Contains("TextView #suggestInfoName \"Berta Lang\"", screen);
                Assert.Contains("ImageView #suggestInfoImage image=bitmap", screen);
            }
        }

        [Fact]
        public void AfterDetailsAddFriendTakesTheFirstCardOnScreen()
        {
            using (var phone = new Phone())
            {
                Phone.Until(() => phone.Do("screen").Contains("page 0/3 \"Anna Keller\""));
                // The add job uses the chat connection, so the test waits for its login before
                // adding.
                Phone.Until(() => BackgroundServices._xmppCon.Authenticated);
                phone.Do("swipe viewpager2 1");
                phone.Do("tap suggestInfoBtn");
                phone.Do("back");
                // Coming back from details leaves the pager on its first page again.
                Assert.Contains("page 0/3 \"Anna Keller\"", phone.Do("screen"));
                phone.Do("tap addFdBtn");
                phone.WaitFor("toast: Added to your contact list! ");
                // Only contact 2, the first card, is stored, even though the details were opened
                // for the second card.
                Assert.Equal(new[] { 2 }, phone.Query(db => db.Table<AddedBuddySQLite>().ToList()).Select(b => b.ID));
                // The server's contact list for user 1 must hold exactly the same single ID.
                Assert.Equal(new[] { 2 }, DanielsContactsOnTheServer());
            }
        }

        [Fact]
        public void RefreshShowsAFreshList()
        {
            using (var phone = new Phone())
            {
                Phone.Until(() => phone.Do("screen").Contains("page 0/3 \"Anna Keller\""));
                // Stores contact 2 after the suggestions are shown, so only a refresh can drop
                // that card.
                phone.Query(db => { db.CreateTable<AddedBuddySQLite>(); return db.Insert(Phone.Contact(2)); });
                Assert.Contains("dialog: The one you love is near to you ... ", phone.Do("tap refreshBtn"));
                // After the refresh the list is rebuilt from scratch: two pages, with what was the
                // second card now first.
                Phone.Until(() => phone.Do("screen").Contains("page 0/2 \"Berta Lang\""));
            }
        }

        [Fact]
        public void AddFriendStoresTheContactOnTheServerAndHere()
        {
            using (var phone = new Phone())
            {
                Phone.Until(() => phone.Do("screen").Contains("page 0/3 \"Anna Keller\""));
                // With no chat connection, adding starts the service and waits for its login.
                phone.WaitForChat();
                Phone.Wrapper = null;
                phone.Do("tap addFdBtn");
                phone.WaitFor("toast: Added to your contact list! ");
                // The added contact leaves the suggestions, so the pager shrinks to two pages.
                Phone.Until(() => phone.Do("screen").Contains("page 0/2 \"Berta Lang\""));

                Assert.Equal("Anna Keller", phone.Query(db => db.Get<AddedBuddySQLite>(2)).DisplayName);
                // The contact's cuisines and interests are stored as separate rows keyed by
                // contact ID, in the listed order.
                Assert.Equal(new[] { "Italian", "Greek" }, phone.Query(db => db.Table<AddedBuddyCuisineSQLite>().Where(c => c.AddedBuddyID == 2).ToList()).Select(c => c.CuisineNames));
                Assert.Equal(new[] { "Painting", "Music" }, phone.Query(db => db.Table<AddedBuddyInterestSQLite>().Where(c => c.AddedBuddyID == 2).ToList()).Select(c => c.InterestName));
                Assert.Contains(2, DanielsContactsOnTheServer());
                // The add must also reach the chat server's stored roster for user 1.
                Phone.Until(() => Xmpp.Roster("daniel").Contains("anna@chat.example"));
            }
        }

        [Fact]
        public void TheServiceRefreshesTheStoredContacts()
        {
            var stale = Phone.Contact(2);
            stale.DisplayName = "Old name";
            // The same outdated contact is put in both the shared static list and the table, so
            // the refresh has an outdated entry to replace in each.
            FragmentContacts.addedBuddiesStatic = new List<AddedBuddySQLite> { stale };
            using (var phone = new Phone(before: db => { db.CreateTable<AddedBuddySQLite>(); db.Insert(stale); }))
                Phone.Until(() => phone.Query(db => db.Get<AddedBuddySQLite>(2)).DisplayName == "Anna Keller");
        }

        [Fact]
        public void TheServiceOutlivesAServerItCannotReach()
        {
            var url = WebApi.RestfulLoginCredentials.URL;
            // The URL is static and shared, so pointing it at a port with nothing listening makes
            // every web call of the service fail.
            WebApi.RestfulLoginCredentials.URL = "http://127.0.0.1:1/";
            try
            {
                using (var phone = new Phone())
                {
                    phone.WaitFor("service: BackgroundServices started");
                    phone.Do("wait 1500");
                    // After the failed calls the app must still be on the main screen.
                    Assert.IsType<MainActivity>(Android.App.DeviceHost.Current);
                }
            }
            finally
            {
                // Restored in finally so later tests reach the real server even if this one fails.
                WebApi.RestfulLoginCredentials.URL = url;
            }
        }

        [Fact]
        public void AMessageFromAnUnknownSenderStoresItAndNotifies()
        {
            using (var phone = new Phone())
            {
                phone.WaitFor("screen: MainActivity");
                // An empty shared contact list makes the sender unknown to the app.
                FragmentContacts.addedBuddiesStatic = new List<AddedBuddySQLite>();
                // Calls the message handler directly and blocks until its task ends, so the stored
                // row can be checked right after.
                new BackgroundServices().on_Message("Hello there", "berta").Wait();
                Assert.Equal("Berta Lang", phone.Query(db => db.Table<AddedBuddySQLite>().First(b => b.Jid == "berta")).DisplayName);
                phone.WaitFor("notification 0: Berta Lang | Hello there");
            }
        }

        [Fact]
        public void ThePasswordResetIsPostedThenWelcomeOpens()
        {
            using (var phone = new Phone(online: false))
            {
                phone.WaitFor("screen: MainActivity");
                // Offline, the reset closes its dialog and shows the network error toast.
                Assert.Contains("dialog: dismissed\ntoast: Your network connection has error!", phone.Do("start UploadNewPasswordActivity Password=Secret1! ConfirmPassword=Secret1!"));
                // The screen must still have a content view after that failure.
                Assert.NotNull(Android.App.DeviceHost.Current.ContentView);
                phone.Do("online");
                // Mismatched passwords end in the generic error toast and never the success toast.
                phone.Do("start UploadNewPasswordActivity Password=Secret1! ConfirmPassword=Other2!");
                phone.WaitFor("toast: Something went wrong, please try again later !");
                Assert.DoesNotContain(phone.Lines, l => l.StartsWith("toast: Your Password"));
                // A matching pair is posted, reported as changed, and the welcome screen follows.
                phone.Do("start UploadNewPasswordActivity Password=DanielPass1! ConfirmPassword=DanielPass1!");
                phone.WaitFor("toast: Your Password is changed! ");
                phone.WaitFor("screen: WelcomeActivity");

                // With no user row there is no email to send: the user is told, and the app runs on.
                phone.Query(db => db.DeleteAll<UserSQLite>());
                // Only lines written after this point are searched, so earlier toasts with the
                // same text do not count.
                var from = phone.Lines.Count;
                phone.Do("start UploadNewPasswordActivity Password=DanielPass1! ConfirmPassword=DanielPass1!");
                Phone.Until(() => phone.Lines.Skip(from).Contains("toast: Something went wrong, please try again later !"));
                Assert.DoesNotContain(phone.Lines, l => l.StartsWith("crash:"));
            }
        }
    }
}
