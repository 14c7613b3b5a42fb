/*
 * SQLite row that stores one cuisine name under an auto-incremented _id key.
 */
using SQLite;

namespace Pelberel.DBEntities
{
    class UserCuisineNameSQLite
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int Id { get; set; }

        public string CuisineName { get; set; }
    }
}
