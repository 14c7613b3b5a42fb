/*
 * SQLite row that stores one interest name under an auto-incremented _id key.
 */
using SQLite;


namespace Pelberel.DBEntities
{
    class UserInterestNameSQLite
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int Id { get; set; }

        public string InterestName { get; set; }
    }
}
