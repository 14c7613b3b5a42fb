/*
 * SQLite row that stores one contact id under an auto-incremented _id key.
 */
using SQLite;

namespace Pelberel.DBEntities
{
    class UserContactSQLite
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int Id { get; set; }

        public int ContactId { get; set; }
    }
}
