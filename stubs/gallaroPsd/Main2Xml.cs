// Stand-in for the vendor's gallaroPsd converter (Main2Xml.PsdToXml, absent): writes the
// gallaro_PSD_info XML that PsdLayers.PsdLayerReader queries (header, layers, text, layer effects).
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace gallaroPsd
{
    public class Main2Xml
    {
        public static void PsdToXml(string psdPath, string xmlPath, string pointsFile)
        {
            try
            {
                PsdFile psd = new PsdFile(psdPath);
                XmlDocument doc = new XmlDocument();
                XmlElement root = Add(doc, "gallaro_PSD_info");
                XmlElement head = Add(root, "file_header");
                head.SetAttribute("HIGT", "" + psd.Height);
                head.SetAttribute("WITH", "" + psd.Width);
                head.SetAttribute("CHNL", "" + psd.Channels);
                head.SetAttribute("DPTH", "" + psd.Depth);
                head.SetAttribute("MODE", "" + psd.Mode);
                head.SetAttribute("HDPI", Num(psd.HRes));
                head.SetAttribute("VDPI", Num(psd.VRes));
                XmlElement list = Add(root, "PSD_LAYERS");
                for (int i = 0; i < psd.Layers.Count; i++)
                {
                    PsdLayer l = psd.Layers[i];
                    XmlElement e = Add(list, "Psd_layer");
                    e.SetAttribute("LYNO", "" + i);
                    e.SetAttribute("LYID", "" + l.Id);
                    e.SetAttribute("NAME", l.Name);
                    e.SetAttribute("VISB", "" + ((l.Flags & 2) == 0));
                    e.SetAttribute("ISTX", "" + (l.TySh != null));
                    e.SetAttribute("TOPP", "" + l.Top);
                    e.SetAttribute("LEFT", "" + l.Left);
                    e.SetAttribute("HIGT", "" + (l.Bottom - l.Top));
                    e.SetAttribute("WITH", "" + (l.Right - l.Left));
                    e.SetAttribute("OPCT", "" + Math.Round(l.Opacity * 100 / 255.0));
                    e.SetAttribute("BLMD", l.Blend.Trim());
                    if (l.TySh != null) AddText(Add(e, "Font"), l.TySh);
                    if (l.Lfx2 != null)
                    {
                        PsdReader r = new PsdReader(l.Lfx2);
                        r.Skip(8);
                        try { Descriptor(r, Add(Add(Add(e, "BlendingOptions"), "Resources"), "lfx2")); }
                        catch { }
                    }
                }
                doc.Save(xmlPath);
            }
            catch
            {
            }
        }

        static XmlElement Add(XmlNode parent, string name)
        {
            XmlDocument doc = parent as XmlDocument ?? parent.OwnerDocument;
            return (XmlElement)parent.AppendChild(doc.CreateElement(XmlConvert.EncodeLocalName(name)));
        }

        static string Num(double d)
        {
            return Math.Round(d, 4).ToString(CultureInfo.InvariantCulture);
        }

        static void AddText(XmlElement font, byte[] tySh)
        {
            PsdReader r = new PsdReader(tySh);
            r.Skip(2);
            double yy = 0;
            for (int i = 0; i < 6; i++)
            {
                double d = r.F64();
                if (i == 3) yy = d;
            }
            r.Skip(6);
            XmlElement text = Add(font, "TEXT");
            byte[] engine = null;
            try { engine = Descriptor(r, font); }
            catch { }
            XmlNode txt = font.SelectSingleNode("Txt");
            if (txt != null) text.InnerText = txt.InnerText;
            if (engine == null) return;
            string s = Encoding.GetEncoding(28591).GetString(engine);
            int run = Math.Max(0, s.IndexOf("/RunArray"));
            Match m = new Regex(@"/Font (\d+)").Match(s, run);
            int fontNo = m.Success ? int.Parse(m.Groups[1].Value) : 0;
            int fontSet = s.IndexOf("/FontSet");
            for (int at = fontSet; at >= 0; fontNo--)
            {
                at = s.IndexOf("/Name (", at);
                if (at < 0) break;
                at += 7;
                StringBuilder name = new StringBuilder();
                for (; at < s.Length && s[at] != ')'; at++)
                {
                    if (s[at] == '\\') at++;
                    name.Append(s[at]);
                }
                if (fontNo == 0)
                {
                    byte[] b = Encoding.GetEncoding(28591).GetBytes(name.ToString());
                    Add(font, "FONT").InnerText = b.Length > 1 && b[0] == 0xFE ? Encoding.BigEndianUnicode.GetString(b, 2, b.Length - 2) : name.ToString();
                    break;
                }
            }
            m = new Regex(@"/FontSize ([\d.]+)").Match(s, run);
            if (m.Success) Add(font, "SIZE").InnerText = Num(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * (yy == 0 ? 1 : yy));
            m = new Regex(@"/FillColor << /Type 1 /Values \[ ([\d.]+) ([\d.]+) ([\d.]+) ([\d.]+)").Match(s, run);
            if (m.Success)
            {
                string rgb = "";
                for (int i = 2; i <= 4; i++) rgb += ((int)Math.Round(double.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture) * 255)).ToString("X2");
                Add(font, "CLOR").InnerText = rgb;
            }
        }

        static string ClassId(PsdReader r)
        {
            int n = r.I32();
            return r.Ascii(n == 0 ? 4 : n);
        }

        // Reads a descriptor into child elements of e; returns the EngineData bytes when present.
        static byte[] Descriptor(PsdReader r, XmlElement e)
        {
            r.Unicode();
            ClassId(r);
            byte[] engine = null;
            for (int n = r.I32(); n > 0; n--)
            {
                string key = ClassId(r).Trim();
                string type = r.Ascii(4);
                byte[] b = Item(r, Add(e, key), type);
                if (key == "EngineData") engine = b;
            }
            return engine;
        }

        static byte[] Item(PsdReader r, XmlElement e, string type)
        {
            switch (type)
            {
                case "Objc":
                case "GlbO":
                    Descriptor(r, e);
                    break;
                case "VlLs":
                    for (int n = r.I32(); n > 0; n--) Item(r, Add(e, "Item"), r.Ascii(4));
                    break;
                case "doub":
                    e.InnerText = Num(r.F64());
                    break;
                case "UntF":
                    r.Skip(4);
                    Add(e, "Value").InnerText = Num(r.F64());
                    break;
                case "TEXT":
                    e.InnerText = r.Unicode();
                    break;
                case "enum":
                    ClassId(r);
                    Add(e, "Value").InnerText = ClassId(r).Trim();
                    break;
                case "long":
                    e.InnerText = "" + r.I32();
                    break;
                case "comp":
                    e.InnerText = "" + r.I64();
                    break;
                case "bool":
                    e.InnerText = "" + (r.Bytes(1)[0] != 0);
                    break;
                case "type":
                case "GlbC":
                    r.Unicode();
                    e.InnerText = ClassId(r).Trim();
                    break;
                case "tdta":
                case "alis":
                case "Pth ":
                    return r.Bytes(r.I32());
                case "obj ":
                    for (int n = r.I32(); n > 0; n--)
                    {
                        string form = r.Ascii(4);
                        if (form == "Idnt" || form == "indx") { r.Skip(4); continue; }
                        r.Unicode();
                        ClassId(r);
                        if (form == "prop" || form == "Enmr") ClassId(r);
                        if (form == "Enmr") ClassId(r);
                        if (form == "rele") r.Skip(4);
                        if (form == "name") r.Unicode();
                    }
                    break;
                default:
                    throw new NotSupportedException(type);
            }
            return null;
        }
    }
}
