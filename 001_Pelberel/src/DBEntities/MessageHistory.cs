/*
 * SQLite row for one chat message, holding an auto-incremented _id, the message and agsXMPP ids,
 * the peer Jid, direction and sent flags, and an optional subject, file path and photo bytes.
 */
using SQLite;

namespace Pelberel.DBEntities
{
    public class MessageHistory
    {
        [PrimaryKey, AutoIncrement, Column("_id")]
        public int Id { get; set; }

        public string MessageId { get; set; }

        public string Jid { get; set; }

        public string MessageSubject { get; set; } = null;
        
        public string Message { get; set; }

        public bool IsMe { get; set; }

        public bool IsSent { get; set; }


        public int IsGroup { get; set; }

        public string agsXMPPMsgID { get; set; }

        public string FilePath { get; set; } = null;

        public byte[] PhotoMessageBytes { get; set; } = null;
    }
}
