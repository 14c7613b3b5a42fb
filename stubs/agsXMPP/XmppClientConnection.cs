// Stand-in for agsXMPP.XmppClientConnection: an XMPP client connection over TCP (RFC 6120/6121):
// stream, SASL PLAIN (no TLS), resource bind, session, initial presence; then stanzas both ways.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using agsXMPP.protocol.client;
using agsXMPP.Xml.Dom;

namespace agsXMPP
{
    public enum XmppConnectionState { Disconnected, Connecting, Authenticating, Binding, SessionStarted }

    public delegate void ObjectHandler(object sender);
    public delegate void ErrorHandler(object sender, Exception ex);
    public delegate void XmppElementHandler(object sender, Element e);

    public class XmppClientConnection
    {
        static readonly XNamespace Client = "jabber:client", Streams = "http://etherx.jabber.org/streams",
            Sasl = "urn:ietf:params:xml:ns:xmpp-sasl", Bind = "urn:ietf:params:xml:ns:xmpp-bind",
            Session = "urn:ietf:params:xml:ns:xmpp-session";

        readonly object writeLock = new object();
        TcpClient tcp;
        Stream stream;
        XmlReader reader;
        int id;

        public string Server { get; set; }
        public string ConnectServer { get; set; }
        public int Port { get; set; } = 5222;
        public string Username { get; set; }
        public string Password { get; set; }
        public string Resource { get; set; } = "agsXMPP";

        public XmppConnectionState XmppConnectionState { get; private set; }
        public bool Authenticated { get; private set; }

        public event ObjectHandler OnLogin;
        public event MessageHandler OnMessage;
        public event ErrorHandler OnError;
        public event XmppElementHandler OnAuthError;

        /// <summary>Connects and logs in on a background thread; the outcome comes through the events.</summary>
        public void Open()
        {
            if (XmppConnectionState != XmppConnectionState.Disconnected) return;
            XmppConnectionState = XmppConnectionState.Connecting;
            new Thread(Run) { IsBackground = true, Name = "agsXMPP" }.Start();
        }

        public void Close()
        {
            bool open = XmppConnectionState == XmppConnectionState.SessionStarted;
            XmppConnectionState = XmppConnectionState.Disconnected;
            try
            {
                if (open) Write("</stream:stream>");
            }
            catch (Exception) { }
            Disconnect();
        }

        /// <summary>Sends a stanza; on a connection that is not open it is dropped.</summary>
        public void Send(Element e)
        {
            try
            {
                if (XmppConnectionState == XmppConnectionState.SessionStarted) Write(e.ToString());
            }
            catch (Exception)
            {
                // the connection has just gone: the stanza is dropped and the reader reports the error
            }
        }

        internal string NextId() => "ags" + Interlocked.Increment(ref id);

        void Run()
        {
            try
            {
                tcp = new TcpClient();
                tcp.Connect(ConnectServer ?? Server, Port);
                stream = tcp.GetStream();
                XElement features = StartStream();

                XmppConnectionState = XmppConnectionState.Authenticating;
                string plain = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + Username + "\0" + Password));
                Write(new XElement(Sasl + "auth", new XAttribute("mechanism", "PLAIN"), plain));
                XElement answer = ReadElement();
                if (answer.Name != Sasl + "success")
                {
                    Disconnect();
                    OnAuthError?.Invoke(this, new Element(answer));
                    return;
                }
                Authenticated = true;
                features = StartStream();

                XmppConnectionState = XmppConnectionState.Binding;
                Iq("set", new XElement(Bind + "bind", new XElement(Bind + "resource", Resource)));
                if (features.Element(Session + "session") != null) Iq("set", new XElement(Session + "session"));
                Write(new XElement(Client + "presence"));
                XmppConnectionState = XmppConnectionState.SessionStarted;
                OnLogin?.Invoke(this);

                while (true)
                {
                    XElement stanza = ReadElement();
                    // Only message stanzas reach the app here; iq and presence stanzas are read
                    // and dropped, unlike agsXMPP, which raises OnIq and OnPresence for them.
                    if (stanza.Name == Client + "message") OnMessage?.Invoke(this, new Message(stanza));
                }
            }
            catch (Exception ex)
            {
                if (XmppConnectionState == XmppConnectionState.Disconnected) return;
                Disconnect();
                OnError?.Invoke(this, ex);
            }
        }

        XElement StartStream()
        {
            Write("<?xml version='1.0'?><stream:stream to='" + Server + "' version='1.0' xmlns='jabber:client' " +
                  "xmlns:stream='http://etherx.jabber.org/streams'>");
            reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit });
            reader.MoveToContent();
            if (reader.LocalName != "stream") throw new IOException("no XMPP stream");
            XElement features = ReadElement();
            if (features.Name != Streams + "features") throw new IOException("no stream features");
            return features;
        }

        void Iq(string type, XElement child)
        {
            string iqId = NextId();
            Write(new XElement(Client + "iq", new XAttribute("type", type), new XAttribute("id", iqId), child));
            XElement result;
            do result = ReadElement(); while ((string)result.Attribute("id") != iqId);
            if ((string)result.Attribute("type") != "result") throw new IOException("iq failed: " + result);
        }

        /// <summary>Reads the next top-level element of the stream, no further (the server may be waiting for us).</summary>
        XElement ReadElement()
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    XElement e = Build();
                    if (e.Name == Streams + "error") throw new IOException("stream error: " + e);
                    return e;
                }
                if (reader.NodeType == XmlNodeType.EndElement) break;
            }
            throw new IOException("stream closed");
        }

        XElement Build()
        {
            var e = new XElement(XName.Get(reader.LocalName, reader.NamespaceURI));
            bool empty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute())
                if (reader.NamespaceURI != "http://www.w3.org/2000/xmlns/")
                    e.SetAttributeValue(XName.Get(reader.LocalName, reader.NamespaceURI), reader.Value);
            if (empty) return e;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element) e.Add(Build());
                else if (reader.NodeType == XmlNodeType.EndElement) return e;
                else if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA) e.Add(reader.Value);
            }
            throw new IOException("stream closed");
        }

        void Write(XElement e) => Write(e.ToString(SaveOptions.DisableFormatting));

        void Write(string xml)
        {
            byte[] data = Encoding.UTF8.GetBytes(xml);
            lock (writeLock) stream.Write(data, 0, data.Length);
        }

        void Disconnect()
        {
            XmppConnectionState = XmppConnectionState.Disconnected;
            Authenticated = false;
            tcp?.Close();
        }
    }
}
