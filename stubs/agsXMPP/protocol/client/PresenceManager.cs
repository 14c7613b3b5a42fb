// Stand-in for agsXMPP.protocol.client.PresenceManager: presence subscription requests.
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.client
{
    public class PresenceManager
    {
        readonly XmppClientConnection con;

        public PresenceManager(XmppClientConnection con) { this.con = con; }

        public void Subscribe(Jid to) => Send(to, "subscribe");

        public void Unsubscribe(Jid to) => Send(to, "unsubscribe");

        void Send(Jid to, string type)
        {
            var p = new Element("presence", "jabber:client");
            p.SetAttribute("to", to.Bare);
            p.SetAttribute("type", type);
            con.Send(p);
        }
    }
}
