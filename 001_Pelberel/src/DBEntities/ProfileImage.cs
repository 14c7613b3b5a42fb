/*
 * SQLite row that stores image bytes under a unique image name as the key.
 */
using SQLite;

namespace Pelberel.DBEntities
{
    public class ProfileImage
    {
        [PrimaryKey]
        public string imageName { get; set; }

        public byte[] imageBytes { get; set; }
    }
}
