using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using App.Paths;
using App.Records;
using FileIO;

namespace PptxAnalysis
{
    public class PptxReader
    {
        private const string PNs = "http://schemas.openxmlformats.org/presentationml/2006/main";
        private string workDir = "";
        private string lastError = "不明错误";
        private List<string> slides;
        private XmlNamespaceManager ns;

        private bool OpenPresentation(string pptxPath)
        {
            workDir = Path.GetDirectoryName(pptxPath).Replace("\\", "/") + "/PPTX" + DateTime.Now.ToString("mmss") + dn.StringHelper.fcf(15) + "/";
            new FileHelper().ExtractZip(pptxPath, workDir);
            ns = new XmlNamespaceManager(new NameTable());
            ns.AddNamespace("p", PNs);
            ns.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            ns.AddNamespace("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            ns.AddNamespace("rel", "http://schemas.openxmlformats.org/package/2006/relationships");
            string presentationPath = workDir + "ppt/presentation.xml";
            XmlDocument doc = Load(presentationPath);
            if (doc == null)
            {
                lastError = "presentation.xml错误";
                return false;
            }
            slides = new List<string>();
            foreach (XmlNode slideId in doc.SelectNodes("p:presentation/p:sldIdLst/p:sldId", ns))
            {
                slides.Add(RelTarget(presentationPath, Value(slideId, "@r:id", "")));
            }
            return true;
        }

        private XmlDocument Load(string path)
        {
            if (path == "" || !File.Exists(path))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(path);
            }
            catch
            {
                return null;
            }
            return doc;
        }

        private string RelTarget(string partPath, string relId)
        {
            string dir = Path.GetDirectoryName(partPath);
            XmlDocument rels = Load(dir + "/_rels/" + Path.GetFileName(partPath) + ".rels");
            XmlNode rel = rels == null ? null : rels.SelectSingleNode("rel:Relationships/rel:Relationship[@Id='" + relId + "']", ns);
            if (rel == null)
            {
                return "";
            }
            string target = Attr(rel, "Target");
            if (Attr(rel, "TargetMode") == "External")
            {
                return target;
            }
            return target.StartsWith("/") ? workDir + target.Substring(1) : Path.GetFullPath(Path.Combine(dir, target));
        }

        private string RelTarget(string partPath, string firstXpath, XmlNode node)
        {
            XmlNode rel = node.SelectSingleNode(firstXpath, ns);
            return rel == null ? "" : RelTarget(partPath, rel.Value);
        }

        private string Attr(XmlNode node, string name)
        {
            XmlNode attr = node.Attributes.GetNamedItem(name);
            return attr == null ? "" : attr.Value;
        }

        private string Value(XmlNode node, string xpath, string missing)
        {
            XmlNode found = node == null ? null : node.SelectSingleNode(xpath, ns);
            return found == null ? missing : found.Value;
        }

        private string Flag(string value)
        {
            return value == "1" || value == "true" ? "1" : "0";
        }

        private string TextOf(XmlNode node)
        {
            StringBuilder text = new StringBuilder();
            if (node != null)
            {
                foreach (XmlNode t in node.SelectNodes(".//a:t", ns))
                {
                    text.Append(t.InnerText);
                }
            }
            return text.ToString();
        }

        private string QueryValue(string query, string field)
        {
            string key = dn.StringHelper.fas(query.Trim(), "|");
            string arg = dn.StringHelper.fav(query.Trim(), "|");
            string code = field.Trim().ToUpper();
            if (key.Length < 4)
            {
                return "NONEMyValue";
            }
            string kind = key.Substring(0, 4).ToUpper();
            int index = key.Length >= 7 ? dn.StringHelper.fcl(key.Substring(4, 3)) : 1;
            string presentationPath = workDir + "ppt/presentation.xml";
            switch (kind)
            {
                case "PPTX":
                    return GetPresentationValue(presentationPath, code, arg);
                case "SLID":
                case "SHAP":
                    if (index < 1 || index > slides.Count)
                    {
                        return "NoSlide" + index;
                    }
                    XmlDocument slide = Load(slides[index - 1]);
                    if (slide == null)
                    {
                        return "NoSlide" + index;
                    }
                    if (kind == "SLID")
                    {
                        return GetSlideValue(slides[index - 1], slide, code, arg);
                    }
                    XmlNode shape = FindShape(slide, dn.StringHelper.fas(arg, "|"));
                    if (shape == null)
                    {
                        return "NoShape";
                    }
                    return GetShapeValue(slides[index - 1], slide, shape, code, dn.StringHelper.fav(arg, "|"));
                case "FILE":
                    return new PathResolver().ResolvePath(query, code);
                case "PATH":
                    return new PathResolver().RunQuery(query, code);
                case "ZIPF":
                    string entryPath = workDir + dn.StringHelper.fas(arg, "[");
                    if (!File.Exists(entryPath))
                    {
                        return "NO_" + entryPath;
                    }
                    return PathResolver.ConvertAndApply(FileHelper.ReadAllText(entryPath, "GB2312", ""), arg, code);
            }
            return "NONEMyValue";
        }

        private string GetPresentationValue(string presentationPath, string code, string arg)
        {
            XmlDocument doc = Load(presentationPath);
            switch (code)
            {
                case "SLCT":
                    return slides.Count.ToString();
                case "SLDW":
                    return Value(doc, "p:presentation/p:sldSz/@cx", "");
                case "SLDH":
                    return Value(doc, "p:presentation/p:sldSz/@cy", "");
                case "THME":
                    return Value(Load(RelTarget(presentationPath, Relationship(presentationPath, "/theme"))), "a:theme/@name", "NoTheme");
                case "TEXT":
                    StringBuilder text = new StringBuilder();
                    foreach (string slidePath in slides)
                    {
                        text.Append(TextOf(Load(slidePath)));
                    }
                    return text.ToString();
                case "TXML":
                    return PathResolver.ReadXmlValue(doc.DocumentElement, arg, "p", PNs);
            }
            return "NONEMyValue";
        }

        private string Relationship(string partPath, string typeEnd)
        {
            XmlDocument rels = Load(Path.GetDirectoryName(partPath) + "/_rels/" + Path.GetFileName(partPath) + ".rels");
            if (rels == null)
            {
                return "";
            }
            foreach (XmlNode rel in rels.SelectNodes("rel:Relationships/rel:Relationship", ns))
            {
                if (Attr(rel, "Type").EndsWith(typeEnd))
                {
                    return Attr(rel, "Id");
                }
            }
            return "";
        }

        private string GetSlideValue(string slidePath, XmlDocument slide, string code, string arg)
        {
            switch (code)
            {
                case "TEXT":
                    return TextOf(slide);
                case "LAYO":
                    return Value(Load(RelTarget(slidePath, Relationship(slidePath, "/slideLayout"))), "p:sldLayout/p:cSld/@name", "NoLayout");
                case "TRAN":
                    XmlNode transition = slide.SelectSingleNode("//p:transition", ns);
                    if (transition == null)
                    {
                        return "none";
                    }
                    foreach (XmlNode effect in transition.ChildNodes)
                    {
                        if (effect.NodeType == XmlNodeType.Element && effect.LocalName != "sndAc" && effect.LocalName != "extLst")
                        {
                            return effect.LocalName;
                        }
                    }
                    return "none";
                case "TRSP":
                    return Value(slide, "//p:transition/@spd", "");
                case "ANIM":
                    return Animations(slide, "");
                case "BKGD":
                    return Value(slide, "p:sld/p:cSld/p:bg//a:srgbClr/@val", "none");
                case "HIDE":
                    return Value(slide, "p:sld/@show", "1") == "0" ? "1" : "0";
                case "NOTE":
                    return TextOf(Load(RelTarget(slidePath, Relationship(slidePath, "/notesSlide"))));
                case "SHCT":
                    return slide.SelectNodes("p:sld/p:cSld/p:spTree/*[*/p:cNvPr]", ns).Count.ToString();
                case "TXML":
                    return PathResolver.ReadXmlValue(slide.DocumentElement, arg, "p", PNs);
            }
            return "NONEMyValue";
        }

        private XmlNode FindShape(XmlDocument slide, string selector)
        {
            XmlNodeList shapes = slide.SelectNodes("p:sld/p:cSld/p:spTree/*[*/p:cNvPr]", ns);
            int number = dn.StringHelper.fcl(selector);
            if (number > 0 && number.ToString() == selector.Trim())
            {
                return number <= shapes.Count ? shapes[number - 1] : null;
            }
            foreach (XmlNode shape in shapes)
            {
                if (Value(shape, "*/p:cNvPr/@name", "") == selector)
                {
                    return shape;
                }
            }
            return null;
        }

        private string Animations(XmlDocument slide, string shapeId)
        {
            StringBuilder list = new StringBuilder();
            foreach (XmlNode effect in slide.SelectNodes("//p:timing//p:cTn[@presetClass]", ns))
            {
                if (shapeId == "" || effect.SelectSingleNode(".//p:spTgt[@spid='" + shapeId + "']", ns) != null)
                {
                    list.Append(Attr(effect, "presetClass") + "-" + Attr(effect, "presetID") + ",");
                }
            }
            return dn.StringHelper.fba(list.ToString(), ',');
        }

        private string GetShapeValue(string slidePath, XmlDocument slide, XmlNode shape, string code, string arg)
        {
            XmlNode runProps = shape.SelectSingleNode(".//a:r[normalize-space(a:t)!='']/a:rPr", ns);
            switch (code)
            {
                case "NAME":
                    return Value(shape, "*/p:cNvPr/@name", "");
                case "TEXT":
                    return TextOf(shape);
                case "TYPE":
                    return shape.LocalName;
                case "PTYP":
                    return Value(shape, "*/p:nvPr/p:ph/@type", "none");
                case "SPLP":
                    return (dn.StringHelper.fcl(Value(shape, ".//a:xfrm/a:off/@x", "0")) / 3600).ToString();
                case "SPTP":
                    return (dn.StringHelper.fcl(Value(shape, ".//a:xfrm/a:off/@y", "0")) / 3600).ToString();
                case "SPAW":
                    return (dn.StringHelper.fcl(Value(shape, ".//a:xfrm/a:ext/@cx", "0")) / 3600).ToString();
                case "SPAH":
                    return (dn.StringHelper.fcl(Value(shape, ".//a:xfrm/a:ext/@cy", "0")) / 3600).ToString();
                case "SPRT":
                    return Value(shape, ".//a:xfrm/@rot", "0");
                case "SPFC":
                    return Value(shape, "p:spPr/a:solidFill/*/@val", "none");
                case "FTFN":
                    return Value(runProps, "a:ea/@typeface", "normal");
                case "FTEN":
                    return Value(runProps, "a:latin/@typeface", "normal");
                case "FTFS":
                    return Value(runProps, "@sz", "normal");
                case "FTFB":
                    return Flag(Value(runProps, "@b", "0"));
                case "FTFA":
                    return Flag(Value(runProps, "@i", "0"));
                case "FTUN":
                    return Value(runProps, "@u", "normal");
                case "FTFC":
                    return Value(runProps, "a:solidFill/*/@val", "normal");
                case "PFAL":
                    return Value(shape, ".//a:p[a:r]/a:pPr/@algn", "normal");
                case "ANIM":
                    return Animations(slide, Value(shape, "*/p:cNvPr/@id", ""));
                case "HLNK":
                    return RelTarget(slidePath, ".//a:hlinkClick/@r:id", shape);
                case "TXML":
                    return PathResolver.ReadXmlValue(shape, arg, "p", PNs);
            }
            return "NONEMyValue";
        }

        public List<string> SplitAndQueryBatch(string pptxPath, string text, int mode)
        {
            List<RecordItem> items = RecordItem.ParseList(text, '◎');
            if (!OpenPresentation(pptxPath))
            {
                FileHelper.DeletePath(workDir);
                return dn.StringHelper.fbl(items.Count, lastError);
            }
            List<string> values = new List<string>();
            foreach (RecordItem item in items)
            {
                values.Add(QueryValue(item.Source, item.Target));
            }
            FileHelper.DeletePath(workDir);
            return values;
        }
    }
}
