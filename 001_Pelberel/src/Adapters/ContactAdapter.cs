/*
 * Feeds a list of saved buddies into a list view, one row per buddy showing its display name and
 * photo. GetView builds a new row on every call, decodes the buddy's stored image bytes or falls
 * back to a sample drawable, and wires the image button to open the friend profile screen with the
 * buddy's Jid, ID and name as intent extras. The constructor keeps the caller's list by reference,
 * so Count and the indexer follow later changes to that list.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Pelberel.ViewFriendProfile;
using System;
using System.Collections.Generic;

using Pelberel.DBEntities;

namespace Pelberel.Adapters
{
    public class ContactAdapter : BaseAdapter<AddedBuddySQLite>
    {
        List<AddedBuddySQLite> items;
        Activity context;
        /// <summary>
        /// Shared by every GetView call, so after any call these fields point at the views of the
        /// row built most recently.
        /// </summary>
        TextView textview;
        ImageView contactImage;

        public ContactAdapter(Activity context, List<AddedBuddySQLite> items) : base()
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            // The row position doubles as the item id, so ids follow list order rather than the
            // buddy's stored ID.
            return position;
        }
        public override AddedBuddySQLite this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            try
            {
                AddedBuddySQLite item = items[position];
                // convertView is not used, so each call inflates a new row instead of reusing an
                // old one.
                View view = context.LayoutInflater.Inflate(Resource.Layout.BuddyListViewFriendListItem, null);
                textview = view.FindViewById<TextView>(Resource.Id.nameOfFriendsFriendsListViewTextView);
                textview.Text = item.DisplayName;

                contactImage = view.FindViewById<ImageButton>(Resource.Id.imageOfFriendFriendsListViewImageButton);
                // Taking focus away from the image button keeps it from taking focus from the list
                // row it sits in.
                contactImage.ClearFocus();
                contactImage.Focusable = false;
                if (item.ProfileImage != null)
                {
                    try
                    {
                        // Decodes the whole stored byte array into a bitmap.
                        Bitmap imageAsBytes = BitmapFactory.DecodeByteArray(item.ProfileImage, 0, item.ProfileImage.Length);
                        contactImage = view.FindViewById<ImageView>(Resource.Id.imageOfFriendFriendsListViewImageButton);
                        contactImage.SetImageBitmap(imageAsBytes);
                    }
                    catch (Exception exx)
                    {
                        // When the image bytes fail to decode, the row is still shown, without
                        // the photo.
                    }
                }
                else
                {
                    contactImage.SetImageResource(Resource.Drawable.SampleUserPhoto);
                }

                // Each row is newly inflated, so each image button gets exactly one click handler.
                contactImage.Click += ((sender, e) =>
                {
                        // A friend with no Jid or name passes null, which the profile screen shows
                        // as "Data not available".
                        string selectedFriendJid = ((object)items[position].Jid)?.ToString();
                    // ID is an int and cannot be null, so this value is always set, even when the
                    // name and Jid are null.
                    string fdId = ((object)items[position].ID).ToString();
                    string friendName = ((object)items[position].DisplayName)?.ToString();

                    Intent viewFriendProfileIntent = new Intent(context, typeof(ViewFriendProfileActivity));
                    viewFriendProfileIntent.PutExtra("SelectedFriendJid", selectedFriendJid);
                    viewFriendProfileIntent.PutExtra("selectedFriendId", fdId);
                    viewFriendProfileIntent.PutExtra("SelectedFriendDisplayName", friendName);
                    context.StartActivity(viewFriendProfileIntent);
                });
                return view;
            }
            catch (Exception ex)
            {
                // Any failure while building the row makes GetView return null instead of a view.
                return null;
            }
        }
    }
}
