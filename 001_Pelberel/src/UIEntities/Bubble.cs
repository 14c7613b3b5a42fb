/*
 * Stores one chat bubble in SQLite, keyed by id, with its position, sender flag, speaker and text.
 */
using SQLite;


namespace Pelberel.UIEntities
{
    public class Bubble
    {
        [PrimaryKey]
        public int id { get; set; }
        public int position { get; set; }
        public bool isMe { get; set; }
        public bool isGroupChat { get; set; }
        public string messageSpeaker { get; set; }
        public string message { get; set; }
    }
}
