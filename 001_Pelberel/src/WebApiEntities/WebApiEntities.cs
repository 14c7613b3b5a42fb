/*
 * Data shapes for the web API, held as plain get/set properties with no logic. They cover a
 * contact's full profile, a link between a user and a contact by numeric IDs, and the body for
 * setting or resetting a password.
 */
using System.Collections.Generic;

namespace Pelberel.WebApiEntities
{
    /// <summary>
    /// A contact's profile as the web API sends it.
    /// </summary>
    public class AddedBuddyWebApi
    {
        public int ID { get; set; }
        /// <summary>
        /// The nullable ints let these values be absent, so code that reads them must allow null.
        /// </summary>
        public int? Age { get; set; }
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public int? GenderID { get; set; }
        public string Jid { get; set; }
        public string City { get; set; }
        public string MoreAboutMe { get; set; }
        public int? HoroscoteID { get; set; }
        public string JobName { get; set; }
        public byte[] ProfileImage { get; set; }
        public List<string> CuisineNames { get; set; }
        public List<string> InterestNames { get; set; }
    }

    public class UserContacts
    {
        public int UserID { get; set; }
        public int ContactUserID { get; set; }
    }

    public class SetPasswordBindingModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public bool IsResetPassword { get; set; }
    }
}
