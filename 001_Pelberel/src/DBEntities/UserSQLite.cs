/*
 * SQLite row for a user profile. Besides the profile fields, it stores the registration step, a
 * token and the raw profile image bytes.
 */
using SQLite;

namespace Pelberel.DBEntities
{
    public class UserSQLite
    {
        /// <summary>
        /// This key is separate from the ID field and is not auto-incremented, so the caller must
        /// set a distinct value for each insert.
        /// </summary>
        [PrimaryKey]
        public int UserSQLiteId { get; set; }

        public int ID { get; set; }

        public string EmailAddress { get; set; }

        public string DisplayName { get; set; }

        public string Jid { get; set; }

        public int LocationId { get; set; }

        public string MoreAboutMe { get; set; }

        public int? Age { get; set; }

        public string JobName { get; set; }

        public int? GenderId { get; set; }

        public int? HoroscoteId { get; set; }

        public int ImageId { get; set; } 

        public byte[] ProfileImage { get; set; }

        public string RegisterStep { get; set;}

        public string Token { get; set; }

		public string City { get; set; }

	    public int? interestGender { get; set; }



    }
}
