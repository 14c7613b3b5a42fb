/*
 * SQLite row keyed by the isInBubble flag itself, so the table can hold at most two rows.
 */
using System;
using SQLite;

namespace Pelberel.DBEntities
{
    public class BubbleChatActivityCheck
    {
        [PrimaryKey]
		public Boolean isInBubble { get; set; }

		public string buddyInChat { get; set; }
    }
}
