// Stand-in for agsXMPP.Xml.Dom.Element: an XML element (stanza) that the connection sends or receives.
using System.Xml.Linq;

namespace agsXMPP.Xml.Dom
{
    public class Element
    {
        internal XElement X;

        public Element(string tagName, string ns) { X = new XElement(XName.Get(tagName, ns)); }

        internal Element(XElement x) { X = x; }

        public string TagName => X.Name.LocalName;

        public string GetAttribute(string name) => (string)X.Attribute(name);

        public void SetAttribute(string name, string value) => X.SetAttributeValue(name, value);

        public override string ToString() => X.ToString(SaveOptions.DisableFormatting);
    }
}
