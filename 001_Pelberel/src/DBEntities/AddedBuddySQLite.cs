/*
 * SQLite row for a saved buddy, whose profile image bytes ContactAdapter decodes for display.
 */
using System;
using SQLite;


namespace Pelberel.DBEntities
{
    public class AddedBuddySQLite
    {
        /// <summary>
        /// Not auto-incremented, so the caller must supply a distinct ID for each insert.
        /// </summary>
        [PrimaryKey]
        public int ID { get; set; }

        public string DisplayName {get; set;}

        public string City { get; set; }

        public string Jid { get; set; }

        public byte[] ProfileImage { get; set; }


        public int imageId { get; set; } 

        /// <summary>
        /// Nullable, so an unset age, gender or horoscope stays null instead of zero.
        /// </summary>
        public int? Age { get; set; }

        public int? GenderId { get; set; }

        public string MoreAboutMe { get; set; }

        public string JobName { get; set; }

        public string EmailAddress { get; set; }

        public int? HoroscoteId { get; set; }

		public Boolean? isBlock { get; set; }
    }

}
