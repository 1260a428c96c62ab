// Stand-in for Sgml.SgmlReader (SgmlReader library, not served): reads HTML as XML for
// FileIO.FileHelper.ConvertHtmlToXml. HtmlAgilityPack parses; this class turns its tree into an
// XmlDocument the HTML 4 way (implied html/head/body, no inserted tbody) and reads it out.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using HtmlAgilityPack;

namespace Sgml
{
    public class SgmlReader : XmlReader
    {
        static readonly HashSet<string> HeadItems = new HashSet<string> { "title", "meta", "link", "style", "script", "base", "object" };
        XmlReader inner;
        XmlDocument doc;
        XmlElement html, head, body;

        public string DocType { get; set; }
        public TextReader InputStream { get; set; }
        public WhitespaceHandling WhitespaceHandling { get; set; }

        XmlReader Inner
        {
            get
            {
                if (inner == null)
                {
                    HtmlDocument src = new HtmlDocument();
                    src.LoadHtml(InputStream == null ? "" : InputStream.ReadToEnd());
                    doc = new XmlDocument();
                    html = doc.CreateElement((DocType ?? "html").ToLower());
                    doc.AppendChild(html);
                    foreach (HtmlNode n in src.DocumentNode.ChildNodes) Place(n);
                    inner = new XmlNodeReader(doc);
                }
                return inner;
            }
        }

        void Place(HtmlNode n)
        {
            string name = n.Name.ToLower();
            if (n.NodeType == HtmlNodeType.Element && (name == "html" || name == "head" || name == "body"))
            {
                XmlElement e = name == "html" ? html : name == "head" ? (head = head ?? Add("head")) : (body = body ?? Add("body"));
                CopyAttributes(n, e);
                foreach (HtmlNode c in n.ChildNodes) Place(c);
                return;
            }
            XmlNode x = Convert(n);
            if (x == null) return;
            if (n.NodeType == HtmlNodeType.Comment) (body ?? head ?? html).AppendChild(x);
            else if (body == null && HeadItems.Contains(name)) (head = head ?? Add("head")).AppendChild(x);
            else (body = body ?? Add("body")).AppendChild(x);
        }

        XmlElement Add(string name)
        {
            return (XmlElement)html.AppendChild(doc.CreateElement(name));
        }

        XmlNode Convert(HtmlNode n)
        {
            switch (n.NodeType)
            {
                case HtmlNodeType.Element:
                    XmlElement e = doc.CreateElement(XmlConvert.EncodeLocalName(n.Name.ToLower()));
                    CopyAttributes(n, e);
                    foreach (HtmlNode c in n.ChildNodes)
                    {
                        XmlNode x = Convert(c);
                        if (x != null) e.AppendChild(x);
                    }
                    return e;
                case HtmlNodeType.Text:
                    string text = n.ParentNode != null && (n.ParentNode.Name == "script" || n.ParentNode.Name == "style") ? n.InnerHtml : HtmlEntity.DeEntitize(n.InnerHtml);
                    if (text.Trim(' ', '\t', '\r', '\n').Length == 0 && WhitespaceHandling != WhitespaceHandling.All) return null;
                    return doc.CreateTextNode(text);
                case HtmlNodeType.Comment:
                    string c1 = n.InnerHtml;
                    if (!c1.StartsWith("<!--")) return null;
                    c1 = c1.Substring(4, c1.Length - (c1.EndsWith("-->") ? 7 : 4)).Replace("--", "- -");
                    return doc.CreateComment(c1.EndsWith("-") ? c1 + " " : c1);
            }
            return null;
        }

        static void CopyAttributes(HtmlNode n, XmlElement e)
        {
            foreach (HtmlAttribute a in n.Attributes)
            {
                string name = XmlConvert.EncodeLocalName(a.Name.ToLower());
                if (name.Length == 0 || e.HasAttribute(name)) continue;
                e.SetAttribute(name, a.QuoteType == AttributeValueQuote.WithoutValue ? name : HtmlEntity.DeEntitize(a.Value));
            }
        }

        public override int AttributeCount { get { return Inner.AttributeCount; } }
        public override string BaseURI { get { return Inner.BaseURI; } }
        public override int Depth { get { return Inner.Depth; } }
        public override bool EOF { get { return Inner.EOF; } }
        public override bool IsEmptyElement { get { return Inner.IsEmptyElement; } }
        public override string LocalName { get { return Inner.LocalName; } }
        public override string NamespaceURI { get { return Inner.NamespaceURI; } }
        public override XmlNameTable NameTable { get { return Inner.NameTable; } }
        public override XmlNodeType NodeType { get { return Inner.NodeType; } }
        public override string Prefix { get { return Inner.Prefix; } }
        public override ReadState ReadState { get { return Inner.ReadState; } }
        public override string Value { get { return Inner.Value; } }
        public override string GetAttribute(int i) { return Inner.GetAttribute(i); }
        public override string GetAttribute(string name) { return Inner.GetAttribute(name); }
        public override string GetAttribute(string name, string ns) { return Inner.GetAttribute(name, ns); }
        public override string LookupNamespace(string prefix) { return Inner.LookupNamespace(prefix); }
        public override bool MoveToAttribute(string name) { return Inner.MoveToAttribute(name); }
        public override bool MoveToAttribute(string name, string ns) { return Inner.MoveToAttribute(name, ns); }
        public override bool MoveToElement() { return Inner.MoveToElement(); }
        public override bool MoveToFirstAttribute() { return Inner.MoveToFirstAttribute(); }
        public override bool MoveToNextAttribute() { return Inner.MoveToNextAttribute(); }
        public override bool Read() { return Inner.Read(); }
        public override bool ReadAttributeValue() { return Inner.ReadAttributeValue(); }
        public override void ResolveEntity() { Inner.ResolveEntity(); }
    }
}
