using System;
using System.Collections.Generic;
using System.IO;
using agsXMPP;
using agsXMPP.protocol.client;

namespace Pelberel.Tests
{
    /// <summary>The other party of a chat, and a look at prosody's stored rosters.</summary>
    public sealed class Xmpp : IDisposable
    {
        public readonly XmppClientConnection Connection = new XmppClientConnection { Server = "chat.example", ConnectServer = "localhost", Port = 5222, Resource = "test" };
        public readonly List<Message> Received = new List<Message>();

        public Xmpp(int user)
        {
            Connection.Username = (string)Phone.User(user)["Jid"];
            Connection.Password = (string)Phone.User(user)["Token"];
            Connection.OnMessage += (sender, msg) => { lock (Received) Received.Add(msg); };
            Connection.Open();
            Phone.Until(() => Connection.Authenticated);
        }

        /// <summary>The roster that prosody keeps for JID on disk ("" when it has none).</summary>
        public static string Roster(string jid)
        {
            var file = Path.Combine(Environment.GetEnvironmentVariable("XMPP_DIR") ?? "/tmp/pelberel-xmpp-5222", "data", "chat%2eexample", "roster", jid + ".dat");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        public void Dispose() => Connection.Close();
    }
}
