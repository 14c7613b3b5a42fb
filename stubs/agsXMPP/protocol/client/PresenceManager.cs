// Stand-in for agsXMPP.protocol.client.PresenceManager: presence subscription requests.
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.client
{
    public class PresenceManager
    {
        readonly XmppClientConnection con;

        public PresenceManager(XmppClientConnection con) { this.con = con; }

        public void Subscribe(Jid to)
        {
            var p = new Element("presence", "jabber:client");
            p.SetAttribute("to", to.Bare);
            p.SetAttribute("type", "subscribe");
            con.Send(p);
        }
    }
}
