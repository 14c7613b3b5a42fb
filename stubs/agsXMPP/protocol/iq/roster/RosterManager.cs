// Stand-in for agsXMPP.protocol.iq.roster.RosterManager: roster set and remove (jabber:iq:roster).
using System.Xml.Linq;
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.iq.roster
{
    public class RosterManager
    {
        static readonly XNamespace Roster = "jabber:iq:roster";
        readonly XmppClientConnection con;

        public RosterManager(XmppClientConnection con) { this.con = con; }

        public void AddRosterItem(Jid jid) => Set(new XElement(Roster + "item", new XAttribute("jid", jid.Bare)));

        public void RemoveRosterItem(Jid jid) =>
            Set(new XElement(Roster + "item", new XAttribute("jid", jid.Bare), new XAttribute("subscription", "remove")));

        void Set(XElement item)
        {
            var iq = new Element("iq", "jabber:client");
            iq.SetAttribute("type", "set");
            iq.SetAttribute("id", con.NextId());
            iq.X.Add(new XElement(Roster + "query", item));
            con.Send(iq);
        }
    }
}
