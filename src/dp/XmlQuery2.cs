using System;
using System.IO;
using System.Text;
using System.Xml;

namespace dp
{
    // XPath layer of the readers: file queries load the file, node queries stay inside the node.
    public class XmlQuery2
    {
        static readonly XmlNodeList noNodes = new XmlDocument().ChildNodes;

        static XmlDocument Load(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                using (FileStream fs = File.OpenRead(path)) doc.Load(fs);
                return doc;
            }
            catch (Exception) { return null; }
        }

        static XmlNamespaceManager Ns(XmlNode node, string[] ns)
        {
            XmlDocument doc = node as XmlDocument ?? node.OwnerDocument;
            XmlNamespaceManager mgr = new XmlNamespaceManager(doc.NameTable);
            for (int i = 0; i + 1 < ns.Length; i += 2)
                if (ns[i] != "0") mgr.AddNamespace(ns[i], ns[i + 1]);
            return mgr;
        }

        // a leading "//" in each "|" branch searches below the node only
        static string Scope(string xpath)
        {
            StringBuilder sb = new StringBuilder();
            int depth = 0;
            char quote = '\0';
            bool start = true;
            for (int i = 0; i < xpath.Length; i++)
            {
                char ch = xpath[i];
                if (start && ch != ' ')
                {
                    if (ch == '/' && i + 1 < xpath.Length && xpath[i + 1] == '/') sb.Append('.');
                    start = false;
                }
                if (quote != '\0') { if (ch == quote) quote = '\0'; }
                else if (ch == '\'' || ch == '"') quote = ch;
                else if (ch == '[' || ch == '(') depth++;
                else if (ch == ']' || ch == ')') depth--;
                else if (ch == '|' && depth == 0) start = true;
                sb.Append(ch);
            }
            return sb.ToString();
        }

        static XmlNodeList Nodes(XmlNode node, string xpath, string[] ns)
        {
            if (node == null) return null;
            try { return node.SelectNodes(node is XmlDocument ? xpath : Scope(xpath), Ns(node, ns)); }
            catch (Exception) { return null; }
        }

        static XmlNode Node(XmlNode node, string xpath, string[] ns)
        {
            if (node == null) return null;
            try { return node.SelectSingleNode(node is XmlDocument ? xpath : Scope(xpath), Ns(node, ns)); }
            catch (Exception) { return null; }
        }

        static string Text(XmlNode node) { return node == null ? "" : node.InnerText; }

        public static XmlNode fec(string path) { return Load(path); }

        public static XmlNodeList fed(string path, string xpath, string p1 = "0", string ns1 = "0", string p2 = "0", string ns2 = "0", string p3 = "0", string ns3 = "0", string p4 = "0", string ns4 = "0")
        {
            return Nodes(Load(path), xpath, new[] { p1, ns1, p2, ns2, p3, ns3, p4, ns4 });
        }

        public static XmlNode fee(string path, string xpath, string p1 = "0", string ns1 = "0", string p2 = "0", string ns2 = "0", string p3 = "0", string ns3 = "0", string p4 = "0", string ns4 = "0")
        {
            return Node(Load(path), xpath, new[] { p1, ns1, p2, ns2, p3, ns3, p4, ns4 });
        }

        public static XmlNode SelectNode(string path, string xpath, string p1 = "0", string ns1 = "0", string p2 = "0", string ns2 = "0", string p3 = "0", string ns3 = "0", string p4 = "0", string ns4 = "0")
        {
            return fee(path, xpath, p1, ns1, p2, ns2, p3, ns3, p4, ns4);
        }

        public static string fef(string path, string xpath, string p1 = "0", string ns1 = "0", string p2 = "0", string ns2 = "0", string p3 = "0", string ns3 = "0", string p4 = "0", string ns4 = "0")
        {
            return Text(fee(path, xpath, p1, ns1, p2, ns2, p3, ns3, p4, ns4));
        }

        public static XmlNodeList feg(XmlNode node, string xpath, string p1 = "0", string ns1 = "0", string p2 = "0", string ns2 = "0", string p3 = "0", string ns3 = "0", string p4 = "0", string ns4 = "0")
        {
            return Nodes(node, xpath, new[] { p1, ns1, p2, ns2, p3, ns3, p4, ns4 }) ?? noNodes;
        }

        public static XmlNode feh(XmlNode node, string xpath, string p1 = "0", string ns1 = "0", string p2 = "0", string ns2 = "0", string p3 = "0", string ns3 = "0", string p4 = "0", string ns4 = "0")
        {
            return Node(node, xpath, new[] { p1, ns1, p2, ns2, p3, ns3, p4, ns4 });
        }

        public static string fep(XmlNode node, string xpath, string p1 = "0", string ns1 = "0", string p2 = "0", string ns2 = "0", string p3 = "0", string ns3 = "0", string p4 = "0", string ns4 = "0")
        {
            return Text(feh(node, xpath, p1, ns1, p2, ns2, p3, ns3, p4, ns4));
        }

        public static string GetNodeText(XmlNode node, string xpath, string p1 = "0", string ns1 = "0", string p2 = "0", string ns2 = "0", string p3 = "0", string ns3 = "0", string p4 = "0", string ns4 = "0")
        {
            return fep(node, xpath, p1, ns1, p2, ns2, p3, ns3, p4, ns4);
        }

        public static string feo(XmlNode node, string attrName)
        {
            XmlAttribute attr = node == null || node.Attributes == null ? null : node.Attributes[attrName];
            return attr == null ? "" : attr.Value;
        }

        // first child element by local name; a trailing '*' matches a prefix
        public static XmlNode fej(XmlNode node, string localName)
        {
            if (node == null) return null;
            bool wild = localName.EndsWith("*");
            string name = localName.TrimEnd('*');
            foreach (XmlNode child in node.ChildNodes)
                if (child.NodeType == XmlNodeType.Element && (wild ? child.LocalName.StartsWith(name) : child.LocalName == name)) return child;
            return null;
        }

        public static string fen(XmlNode parent, string childName, string attrName)
        {
            XmlNode child = fej(parent, childName);
            return child == null ? null : feo(child, attrName);
        }

        public static string fek(XmlNode node) { return node == null ? "" : node.InnerXml; }

        public static string fel(XmlNode node) { return node == null ? "" : node.OuterXml; }

        public static string fem(XmlNode node)
        {
            if (node == null || node.Attributes == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (XmlAttribute attr in node.Attributes)
                sb.Append((sb.Length > 0 ? " " : "") + attr.Name + "=\"" + attr.Value + "\"");
            return sb.ToString();
        }

        // visible text: text elements, "<br>" for a break, "<t>" for a run tab, separator after each piece
        public static string feq(XmlNode node, string separator)
        {
            StringBuilder sb = new StringBuilder();
            if (node != null) AppendText(node, separator, sb);
            return sb.ToString();
        }

        static void AppendText(XmlNode node, string separator, StringBuilder sb)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element) continue;
                string name = child.LocalName;
                if (name == "t") sb.Append(child.InnerText + separator);
                else if (name == "br" || name == "cr") sb.Append("<br>" + separator);
                else if (name == "tab" && node.LocalName == "r") sb.Append("<t>" + separator);
                else if (name != "Fallback") AppendText(child, separator, sb);
            }
        }

        // mode 1: plain text without the "<br>"/"<t>" markers
        public static string fer(string text, int mode)
        {
            if (text == null) return "";
            if (mode == 1) text = text.Replace("<br>", "").Replace("<t>", "").Trim();
            return text;
        }

        // contents of every (or the first) <tagName ...>...</tagName> in an XML string
        public static string fes(string xmlText, string tagName, bool all)
        {
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(xmlText)) return "";
            int pos = 0;
            while ((pos = xmlText.IndexOf("<" + tagName, pos)) >= 0)
            {
                int after = pos + tagName.Length + 1;
                int close = xmlText.IndexOf('>', after);
                if (close < 0) break;
                pos = close + 1;
                char next = xmlText[after];
                if ((next != '>' && !char.IsWhiteSpace(next)) || xmlText[close - 1] == '/') continue;
                int end = xmlText.IndexOf("</" + tagName + ">", pos);
                if (end < 0) break;
                sb.Append(xmlText.Substring(pos, end - pos));
                pos = end;
                if (!all) break;
            }
            return sb.ToString();
        }

        public static XmlNode fey(XmlDocument rels, string rid)
        {
            if (rels == null || rels.DocumentElement == null) return null;
            foreach (XmlNode node in rels.DocumentElement.ChildNodes)
                if (feo(node, "Id") == rid) return node;
            return null;
        }

        // position of the node among its siblings of the same name, from 1
        public static string feu(XmlNode node)
        {
            if (node == null) return "0";
            int n = 1;
            for (XmlNode sib = node.PreviousSibling; sib != null; sib = sib.PreviousSibling)
                if (sib.Name == node.Name) n++;
            return n.ToString();
        }

        public static bool fez(string s) { return string.IsNullOrEmpty(s); }

        public static bool ffa(string s) { return string.IsNullOrWhiteSpace(s); }

        public static bool IsBlank(string s) { return string.IsNullOrWhiteSpace(s); }

        public static bool IsInvalid(string s) { return IsBlank(s) || s.Contains("NULL"); }
    }

    public class lh : XmlQuery2 { }
}
