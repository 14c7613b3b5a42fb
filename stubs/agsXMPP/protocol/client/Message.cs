// Stand-in for agsXMPP.protocol.client.Message (and MessageType, MessageHandler): a message stanza.
using System;
using System.Xml.Linq;
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.client
{
    public enum MessageType { normal, error, chat, groupchat, headline }

    public delegate void MessageHandler(object sender, Message msg);

    public class Message : Element
    {
        static readonly XNamespace Client = "jabber:client";

        public Message() : base("message", "jabber:client") { }

        public Message(Jid to, string body) : this() { To = to; Body = body; }

        public Message(Jid to, MessageType type, string body) : this(to, body) { Type = type; }

        internal Message(XElement x) : base(x) { }

        public Jid To { get => GetAttribute("to"); set => SetAttribute("to", value?.ToString()); }

        public Jid From { get => GetAttribute("from"); set => SetAttribute("from", value?.ToString()); }

        public MessageType Type
        {
            get => Enum.TryParse(GetAttribute("type"), out MessageType t) ? t : MessageType.normal;
            set => SetAttribute("type", value.ToString());
        }

        public string Body
        {
            get => (string)X.Element(Client + "body");
            set => X.SetElementValue(Client + "body", value);
        }
    }
}
