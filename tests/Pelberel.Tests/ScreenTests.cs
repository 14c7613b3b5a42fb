/*
 * Drives the app through a Phone object: each test creates one, sometimes seeding its database in
 * the before callback, waits for a first screen or toast, then sends text commands with Do and
 * asserts on the text that those commands and the "screen" dump return. WaitFor and Phone.Until
 * pace the test against the app's asynchronous work, and Query reads or changes the database while
 * the app runs. The tests cover the bottom navigation, the empty placeholders, opening chat and
 * profile from contacts, blocking, alarms and the More page.
 */
using System.Linq;
using Pelberel.DBEntities;
using Xunit;

namespace Pelberel.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void TheBottomNavigationShowsTheThreePages()
        {
            using (var phone = new Phone())
            {
                phone.WaitFor("screen: MainActivity");
                // The suggestion pager loads after the screen appears, so the test waits until its
                // first of three pages is shown before asserting on it.
                Phone.Until(() => phone.Do("screen").Contains("page 0/3"));
                Assert.Contains("#viewpager2", phone.Do("screen"));
                // The menu command's output is joined with a fresh screen dump, so the list id
                // passes whether it shows up in the switch output or in the later dump.
                Assert.Contains("#lv_contacts", phone.Do("menu menu_contacts") + phone.Do("screen"));
                var more = phone.Do("menu menu_more") + phone.Do("screen");
                Assert.Contains("#termsTxt", more);
                // Checks that selecting the More item also marks it as checked in the navigation,
                // not only that its page content appears.
                Assert.Contains("item #menu_more \"More\" [checked]", more);
                Assert.Contains("#viewpager2", phone.Do("menu menu_suggest") + phone.Do("screen"));
            }
        }

        [Fact]
        public void WithEveryoneAddedNoOneIsSuggested()
        {
            // Every other seeded user (2, 3 and 4) is already a stored contact, so the suggestion
            // list ends up empty and the test expects the no-one toast, the placeholder image and
            // a hidden pager.
            using (var phone = new Phone(before: db => { db.CreateTable<AddedBuddySQLite>(); db.InsertAll(new[] { Phone.Contact(2), Phone.Contact(3), Phone.Contact(4) }); }))
            {
                phone.WaitFor("toast: No one is near you, please try again later! ");
                var screen = phone.Do("screen");
                Assert.Contains("ImageView #noOneInImage image=SampleUserPhoto", screen);
                Assert.Contains("ViewPager #viewpager2 invisible", screen);
            }
        }

        [Fact]
        public void ContactsOpenTheChatAndTheProfile()
        {
            // Starts offline with two stored contacts, so the contacts list comes only from the
            // local table.
            using (var phone = new Phone(online: false, before: db => { db.CreateTable<AddedBuddySQLite>(); db.InsertAll(new[] { Phone.Contact(2), Phone.Contact(3) }); }))
            {
                phone.WaitFor("screen: MainActivity");
                var screen = phone.Do("menu menu_contacts") + phone.Do("screen");
                Assert.Contains("[0] Anna Keller", screen);
                Assert.Contains("[1] Berta Lang", screen);
                Assert.Contains("ImageView #noFrndImg invisible", screen);
                // Row 1 is the second contact, so the opened chat must carry that contact's JID in
                // its intent.
                Assert.Contains("screen: BubbleActivity", phone.Do("item lv_contacts 1"));
                Assert.Equal("berta", Android.App.DeviceHost.Current.Intent.GetStringExtra("JID"));
                phone.Do("back");
                // After returning to the list, the image button opens the profile, and the extra
                // checked below shows it is the first row's contact.
                Assert.Contains("screen: ViewFriendProfileActivity", phone.Do("tap imageOfFriendFriendsListViewImageButton"));
                Assert.Equal("anna", Android.App.DeviceHost.Current.Intent.GetStringExtra("SelectedFriendJid"));
            }
        }

        [Fact]
        public void WithoutContactsThePlaceholderShows()
        {
            // No contact table is seeded, so the contacts page must fall back to its toast and
            // placeholder image.
            using (var phone = new Phone(online: false))
            {
                phone.WaitFor("screen: MainActivity");
                var shown = phone.Do("menu menu_contacts") + phone.Do("screen");
                Assert.Contains("toast: The love you love is near to you ... ", shown);
                Assert.Contains("ImageView #noFrndImg image=SampleUserPhoto", shown);
            }
        }

        [Fact]
        public void TheProfileShowsTheFriendBlocksAndUnblocks()
        {
            // Seeds contact 2 with an occupation and one cuisine row so that both optional profile
            // lines have values to show.
            using (var phone = new Phone(online: false, before: db => { db.CreateTable<AddedBuddySQLite>(); var anna = Phone.Contact(2); anna.JobName = "Designer"; db.Insert(anna); db.CreateTable<AddedBuddyCuisineSQLite>(); db.Insert(new AddedBuddyCuisineSQLite { AddedBuddyID = 2, CuisineNames = "Greek" }); }))
            {
                phone.WaitFor("screen: MainActivity");
                // Blocking needs a network; the same tap offline yields only the network error
                // toast, as checked further down.
                phone.Do("online");
                var screen = phone.Do("start ViewFriendProfileActivity SelectedFriendJid=anna selectedFriendId=2 SelectedFriendDisplayName=Anna") + phone.Do("screen");
                Assert.Contains("TextView #viewFriendProfileDisplayNameId \"Anna\"", screen);
                Assert.Contains("TextView #viewFriendProfileLocationId \"Hamburg\"", screen);
                Assert.Contains("TextView #viewFriendProfileGenderId \"Gender: Female\"", screen);
                Assert.Contains("TextView #viewProfileAgeId \"Age: 28\"", screen);
                Assert.Contains("TextView #viewFriendProfileOccupation \"Occupation: Designer\"", screen);
                // The expected text ends with a space after the cuisine name, so this also pins
                // the exact formatting of the list.
                Assert.Contains("TextView #viewFriendProfileCuisineId \"Cuisine: Greek \"", screen);
                // Before any block only the block button is visible; the unblock button stays
                // hidden.
                Assert.Contains("FloatingActionButton #unMuteUserFloatingBtnId invisible", screen);

                Assert.Contains("toast: Blocked!", phone.Do("tap blockUserFloatingBtnId"));
                // A block must be written to the stored contact row, not just reflected on screen.
                Assert.True(phone.Query(db => db.Get<AddedBuddySQLite>(2).isBlock));
                // After blocking, the block button hides so that only the unblock button can be
                // tapped next.
                Assert.Contains("FloatingActionButton #blockUserFloatingBtnId invisible", phone.Do("screen"));
                Assert.Contains("toast: Unblocked!", phone.Do("tap unMuteUserFloatingBtnId"));
                Assert.False(phone.Query(db => db.Get<AddedBuddySQLite>(2).isBlock));
                // Each button is enabled again when it shows once more.
                Assert.DoesNotContain("disabled", phone.Do("screen"));
                phone.Do("tap blockUserFloatingBtnId");
                Assert.DoesNotContain("disabled", phone.Do("screen"));
                phone.Do("tap unMuteUserFloatingBtnId");

                phone.Do("offline");
                // Offline, the block tap stops at the network check and shows its error toast.
                Assert.Contains("toast: Your network connection has error!", phone.Do("tap blockUserFloatingBtnId"));

                // An unblock that fails (the contact is gone) closes its dialog and says so.
                phone.Do("online");
                phone.Do("tap blockUserFloatingBtnId");
                // Deleting the contact row between block and unblock makes the unblock fail,
                // exercising its error path.
                phone.Query(db => db.Delete<AddedBuddySQLite>(2));
                var failed = phone.Do("tap unMuteUserFloatingBtnId");
                Assert.Contains("dialog: dismissed\ntoast: Something went wrong, please try again later !", failed);
                // The failure must be reported by dialog and toast rather than by the app
                // crashing.
                Assert.DoesNotContain("crash:", failed);
                Assert.Contains("screen: MainActivity", phone.Do("back"));
            }
        }

        [Fact]
        public void MyReceiverSetsTheNextAlarmAndStartsTheService()
        {
            using (var phone = new Phone(online: false))
            {
                phone.WaitFor("screen: MainActivity");
                // Firing the pending alarm must both schedule the next receiver alarm 600 s on and
                // start the background service.
                var shown = phone.Do("alarm");
                Assert.Contains("alarm: MyReceiver in 600 s", shown);
                Assert.Contains("service: BackgroundServices started", shown);
            }
        }

        [Fact]
        public void AConnectivityChangeStartsTheServiceAnHourLater()
        {
            // With no signed-in user the app opens on the welcome screen, and the connectivity
            // path is tested from there.
            using (var phone = new Phone(user: null))
            {
                phone.WaitFor("screen: WelcomeActivity");
                // A connectivity broadcast schedules the refresh receiver 3600 s later instead of
                // starting the service at once.
                Assert.Contains("alarm: ScheduleRefreshReceiver in 3600 s", phone.Do("broadcast android.net.conn.CONNECTIVITY_CHANGE"));
                // Firing that alarm is what starts the service.
                Assert.Contains("service: BackgroundServices started", phone.Do("alarm"));
            }
        }

        [Fact]
        public void MoreAboutOpensTheTermsAndTheStudioPage()
        {
            using (var phone = new Phone(online: false))
            {
                phone.WaitFor("screen: MainActivity");
                phone.Do("menu menu_more");
                Assert.Contains("screen: TermsActivity", phone.Do("tap termsTxt"));
                // The terms screen loads a bundled asset page at the asserted scale.
                Assert.Contains("url=file:///android_asset/Content/PelberelTerms.html scale=210", phone.Do("screen"));
                Assert.Contains("screen: MainActivity", phone.Do("back"));
                phone.Do("menu menu_more");
                // The web view on the More page opens a second screen with an external page at the
                // same scale.
                Assert.Contains("screen: BrareNexActivity", phone.Do("tap MotivwebView"));
                Assert.Contains("url=https://www.studio-web.example scale=210", phone.Do("screen"));
                Assert.Contains("screen: MainActivity", phone.Do("back"));
            }
        }
    }
}
