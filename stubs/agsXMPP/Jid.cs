// Stand-in for agsXMPP.Jid: an XMPP address user@server/resource.
namespace agsXMPP
{
    public class Jid
    {
        public Jid(string jid)
        {
            string rest = jid ?? string.Empty;
            int slash = rest.IndexOf('/');
            if (slash >= 0) { Resource = rest.Substring(slash + 1); rest = rest.Substring(0, slash); }
            int at = rest.IndexOf('@');
            if (at >= 0) { User = rest.Substring(0, at); rest = rest.Substring(at + 1); }
            Server = rest;
        }

        public string User { get; }
        public string Server { get; }
        public string Resource { get; }

        public string Bare => User == null ? Server : User + "@" + Server;

        public override string ToString() => Resource == null ? Bare : Bare + "/" + Resource;

        public static implicit operator Jid(string jid) => jid == null ? null : new Jid(jid);
    }
}
