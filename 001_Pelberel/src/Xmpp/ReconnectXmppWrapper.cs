using System;
using System.IO;
using agsXMPP;
using agsXMPP.protocol.client;
using Pelberel.DBEntities;
using Pelberel.Services;
using Pelberel.ViewFriendProfile;
using SQLite;

namespace Pelberel.Xmpp
{
    /// <summary>
    /// Opens the chat connection for the signed-in user (user row 0's Jid, the token as password)
    /// and passes incoming chat messages to BackgroundServices. Connect is called from timers, so
    /// every failure is kept here and only leaves OnLogin false.
    /// </summary>
    public class ReconnectXmppWrapper
    {
        public const string Domain = "chat.example";

        /// <summary>
        /// The XMPP server to connect to; the domain stays chat.example.
        /// </summary>
        public static string Host { get; set; } = "localhost";

        public static int Port { get; set; } = 5222;

        public XmppClientConnection XmppCon { get; private set; }

        /// <summary>
        /// True once the server has accepted the login.
        /// </summary>
        public bool OnLogin { get; private set; }

        public void Connect(object state)
        {
            try
            {
                XmppCon = new XmppClientConnection();

                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PelberelUser.db");
                string jid;
                using (var db = new SQLiteConnection(path))
                {
                    jid = db.Get<UserSQLite>(0).Jid;
                }

                XmppCon.Server = Domain;
                XmppCon.ConnectServer = Host;
                XmppCon.Port = Port;
                XmppCon.Username = jid;
                XmppCon.Password = Helpers.Settings.Token;
                XmppCon.Resource = "Pelberel";

                XmppCon.OnLogin += XmppCon_OnLogin;
                XmppCon.OnMessage += XmppCon_OnMessage;
                XmppCon.OnError += (sender, ex) => OnLogin = false;
                XmppCon.OnAuthError += (sender, e) => OnLogin = false;

                XmppCon.Open();
            }
            catch (Exception)
            {
                OnLogin = false;
            }
        }

        /// <summary>
        /// Hands the logged-in connection to the screens and the service that build their roster
        /// and presence managers on it.
        /// </summary>
        private void XmppCon_OnLogin(object sender)
        {
            OnLogin = true;
            BackgroundServices._xmppCon = XmppCon;
            ViewFriendProfileActivity._xmppCon = XmppCon;
        }

        /// <summary>
        /// Stores a chat message and lets the service notify it; the sender is the JID's user part,
        /// as the stored contacts keep it.
        /// </summary>
        private void XmppCon_OnMessage(object sender, Message msg)
        {
            try
            {
                if (msg.Type != MessageType.chat || msg.Body == null || msg.From == null)
                {
                    return;
                }

                string messageFrom = msg.From.User;
                BackgroundServices.SaveMessage(msg.Body, false, true, messageFrom, "incomingMessage");
                new BackgroundServices().on_Message(msg.Body, messageFrom);
            }
            catch (Exception)
            {
            }
        }
    }
}
