/*
 * SQLite row that ties one cuisine names string to a saved buddy through AddedBuddyID, keyed by an
 * auto-incremented _id.
 */
using SQLite;


namespace Pelberel.DBEntities
{
    public class AddedBuddyCuisineSQLite
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int Id { get; set; }

        public int AddedBuddyID { get; set; }

        public string CuisineNames { get; set; }

    }
}
