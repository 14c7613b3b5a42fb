/*
 * Carries one suggested friend as read from the web API's JSON. A catalog wraps a list of them in
 * a fixed array, read by index and count.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Android.Graphics;
using Newtonsoft.Json;

namespace Pelberel.UIEntities
{
    public class SuggestFdWebApi
    {
        [JsonProperty("ID")]
        public int ID { get; set; }
        [JsonProperty("Age")]
        public int? Age { get; set; }
        [JsonProperty("JobName")]
        public string JobName { get; set; }
        [JsonProperty("GenderID")]
        public int? GenderID { get; set; }
        [JsonProperty("EmailAddress")]
        public string EmailAddress { get; set; }
        /// <summary>
        /// With no attribute, Json.NET still maps Password and ImageId by their property names.
        /// </summary>
        public string Password { get; set; }
        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }
        [JsonProperty("Jid")]
        public string Jid { get; set; }
        [JsonProperty("City")]
        public string City { get; set; }
        [JsonProperty("UserCuisines")]
        public List<string> UserCuisines { get; set; }
        [JsonProperty("UserInterests")]
        public List<string> UserInterests { get; set; }
        [JsonProperty("MoreAboutMe")]
        public string MoreAboutMe { get; set; }
        [JsonProperty("UserName")]
        public string UserName { get; set; }
        /// <summary>
        /// Json.NET reads a byte[] from a base64 string.
        /// </summary>
        [JsonProperty("ProfileImage")]
        public byte[] ProfileImage { get; set; }
        [JsonProperty("UserContacts")]
        public List<int> UserContacts { get; set; }
        [JsonProperty("HoroscoteID")]
        public int? HoroscoteID { get; set; }
        public int ImageId { get; set; }
    }

    public class SuggestFdCatalog
    {

        SuggestFdWebApi[] fdPages;


        public SuggestFdCatalog(List<SuggestFdWebApi> suggestedFdList)
        {
            // ToArray copies the list, so later changes to the list don't show here; a null list
            // throws.
            fdPages = suggestedFdList.ToArray<SuggestFdWebApi>();
        }

        /// <summary>
        /// Indexes the copied array directly; an index outside 0 to NumSuggestFds minus 1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public SuggestFdWebApi this[int i] { get { return fdPages[i]; } }

        public int NumSuggestFds { get { return fdPages.Length; } }
    }
}
