/*
 * Displays one suggested person's profile. OnCreate turns the "SelectedFd" extra back into a
 * SuggestFdWebApi with Json.NET. It then writes the fields into the layout's image and text views,
 * each after a fixed label.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Newtonsoft.Json;
using Pelberel.UIEntities;

namespace Pelberel.MaintainFriendProfile
{
    /// <summary>
    /// Shows the suggested person passed as JSON under "SelectedFd".
    /// </summary>
    [Activity(Label = "SuggestFriendInfo")]
    public class SuggestFriendInfo : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SuggestFriendInfo);

            // The extra must be present and hold a serialized SuggestFdWebApi, because every line
            // below reads its fields.
            var suggestFd = JsonConvert.DeserializeObject<SuggestFdWebApi>(Intent.GetStringExtra("SelectedFd"));

            var photo = FindViewById<ImageView>(Resource.Id.suggestInfoImage);
            // Without image bytes the bundled sample photo is shown; when bytes are present, the
            // whole array is decoded with BitmapFactory.
            if (suggestFd.ProfileImage != null)
            {
                photo.SetImageBitmap(BitmapFactory.DecodeByteArray(suggestFd.ProfileImage, 0, suggestFd.ProfileImage.Length));
            }
            else
            {
                photo.SetImageResource(Resource.Drawable.SampleUserPhoto);
            }
            FindViewById<TextView>(Resource.Id.suggestInfoName).Text = suggestFd.DisplayName;
            FindViewById<TextView>(Resource.Id.suggestInfoAge).Text = "Age: " + suggestFd.Age;
            FindViewById<TextView>(Resource.Id.suggestInfoCity).Text = "City: " + suggestFd.City;
            FindViewById<TextView>(Resource.Id.suggestInfoJob).Text = "Occupation: " + suggestFd.JobName;
            // A null list shows just the label, and items are joined by spaces, e.g. ["Thai",
            // "Greek"] gives "Cuisine: Thai Greek".
            FindViewById<TextView>(Resource.Id.suggestInfoCuisines).Text = "Cuisine: " + string.Join(" ", suggestFd.UserCuisines ?? new System.Collections.Generic.List<string>());
            FindViewById<TextView>(Resource.Id.suggestInfoInterests).Text = "My interest is : " + string.Join(" ", suggestFd.UserInterests ?? new System.Collections.Generic.List<string>());
            FindViewById<TextView>(Resource.Id.suggestInfoMoreAboutMe).Text = "More about me? " + suggestFd.MoreAboutMe;
        }
    }
}
