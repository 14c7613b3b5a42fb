/*
 * SQLite row that ties one interest name to a saved buddy through AddedBuddyID, keyed by an
 * auto-incremented _id.
 */
using SQLite;

namespace Pelberel.DBEntities
{
    public class AddedBuddyInterestSQLite
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int Id { get; set; }
        public int AddedBuddyID { get; set; }
        public string InterestName { get; set; }
    }
}
