using System;
using System.Text;
using System.Collections.Generic;
using dn;
using cc;
using dp;
using FileIO;
using App.Paths;
using App.Records;
using System.Xml;
using System.IO;

namespace WordDocs
{
    public class DocxReader
    {
        private string workDir = "";
        private string lastError = "不明错误";
        private ParagraphInfo[] paragraphs;
        private DrawingInfo[] drawings;
        private bool OpenDocument(string docxPath)
        {
            workDir = Path.GetDirectoryName(docxPath);
            workDir = workDir.Replace("\\", "/") + "/DOCX" + DateTime.Now.ToString("mmss") + StringHelper.fcf(15) + "/";
            new FileHelper().ExtractZip(docxPath, workDir);
            string documentPath = workDir + "word/document.xml";
            if (File.Exists(documentPath) == false)
            {
                lastError = "document.xml错误";
                return false;
            }
            string xpath = "w:document/w:body/w:p";
            paragraphs = ReadParagraphs(documentPath, xpath, "body");
            if (paragraphs == null)
            {
                return false;
            }

            return true;
        }

        private void CloseDocument()
        {
           FileHelper.DeletePath(workDir);
        }


        private string StripTags(string text)
        {
            StringBuilder plain = new StringBuilder();
            int state = 0;
            foreach(char ch in text)
            {
                if (ch == '<')
                {
                    state = -1;
                }
                if (ch == '>')
                {
                    state = 1;
                }

                if (state != -1)
                {
                    if (state == 0)
                    {
                        plain.Append(ch);
                    }
                    if (state == 1)
                    {
                        state = 0;
                    }
                   

                }

            }
            return plain.ToString();
        }

       


        private SectionProperties[] ReadSections()
        {
            string documentPath = workDir + "word/document.xml";
            string xpath = "//w:sectPr";
            XmlNodeList sectNodes = XmlQuery2.fed(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            if (sectNodes == null) {
                return null;
            }

            List <string> sectionTexts = ReadSectionTexts(documentPath);

            for (int i = sectionTexts.Count; i < sectNodes.Count; i++) {
                sectionTexts.Add("本节没有文字！");
            }
            
            XmlNode refNode;
            bool inheritHeader, inheritFooter;
            SectionProperties[] sections = new SectionProperties[sectNodes.Count];

            for (int i = 0; i < sectNodes.Count; i++) {
                sections[i] = new SectionProperties();
                sections[i].SectionNode = sectNodes[i];
                sections[i].SectionIndex = i;
                sections[i].Text = sectionTexts[i];

                xpath = "w:type[@w:val='continuous']";
                XmlNode continuousNode = XmlQuery2.feh(sectNodes[i], xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                if (continuousNode == null)
                {
                    refNode = XmlQuery2.feh(sectNodes[i], "w:headerReference", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    if (refNode == null)
                    {
                        inheritHeader = true;
                    }
                    else {
                        inheritHeader = false;
                    }
                }
                else {
                    inheritHeader = false;
                }

                if (inheritHeader == true && i > 0)
                {
                    sections[i].HeaderRefs = sections[i - 1].HeaderRefs;
                }
                else {
                    sections[i].HeaderRefs = new HeaderFooterRefs();

                    refNode = XmlQuery2.feh(sectNodes[i], "w:headerReference[@w:type='default']", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                    if (refNode == null && i > 0)
                    {
                        sections[i].HeaderRefs.DefaultHeaderId = sections[i - 1].HeaderRefs.DefaultHeaderId;
                    }
                    else
                    {
                        sections[i].HeaderRefs.DefaultHeaderId = XmlQuery2.feo(refNode, "r:id");
                    }

                    refNode = XmlQuery2.feh(sectNodes[i], "w:headerReference[@w:type='first']", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                    if (refNode == null && i > 0)
                    {
                        sections[i].HeaderRefs.FirstHeaderId = sections[i - 1].HeaderRefs.FirstHeaderId;
                    }
                    else
                    {
                        sections[i].HeaderRefs.FirstHeaderId = XmlQuery2.feo(refNode, "r:id");
                    }

                    refNode = XmlQuery2.feh(sectNodes[i], "w:headerReference[@w:type='even']", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                    if (refNode == null && i > 0)
                    {
                        sections[i].HeaderRefs.EvenHeaderId = sections[i - 1].HeaderRefs.EvenHeaderId;
                    }
                    else
                    {
                        sections[i].HeaderRefs.EvenHeaderId = XmlQuery2.feo(refNode, "r:id");
                    }

                }

                if (continuousNode == null)
                {
                    refNode = XmlQuery2.feh(sectNodes[i], "w:footerReference", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    if (refNode == null)
                    {
                        inheritFooter = true;
                    }
                    else {
                        inheritFooter = false;
                    }
                }
                else {
                    inheritFooter = false;
                }

                if (inheritFooter == true && i > 0)
                {
                    sections[i].FooterRefs = sections[i - 1].FooterRefs;
                }
                else {
                    sections[i].FooterRefs = new HeaderFooterRefs();
                    refNode = XmlQuery2.feh(sectNodes[i], "w:footerReference[@w:type='default']", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                    if (refNode == null && i > 0)
                    {
                        sections[i].FooterRefs.DefaultHeaderId = sections[i - 1].FooterRefs.DefaultHeaderId;
                    }
                    else
                    {
                        sections[i].FooterRefs.DefaultHeaderId = XmlQuery2.feo(refNode, "r:id");
                    }

                    refNode = XmlQuery2.feh(sectNodes[i], "w:footerReference[@w:type='first']", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                    if (refNode == null && i > 0)
                    {
                        sections[i].FooterRefs.FirstHeaderId = sections[i - 1].FooterRefs.FirstHeaderId;
                    }
                    else
                    {
                        sections[i].FooterRefs.FirstHeaderId = XmlQuery2.feo(refNode, "r:id");
                    }

                    refNode = XmlQuery2.feh(sectNodes[i], "w:footerReference[@w:type='even']", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                    if (refNode == null && i > 0)
                    {
                        sections[i].FooterRefs.EvenHeaderId = sections[i - 1].FooterRefs.EvenHeaderId;
                    }
                    else
                    {
                        sections[i].FooterRefs.EvenHeaderId = XmlQuery2.feo(refNode, "r:id");
                    }
                }
                refNode = XmlQuery2.feh(sectNodes[i], "w:pgSz", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");


                sections[i].PageCode = XmlQuery2.feo(refNode, "w:code");
                sections[i].PageWidth = XmlQuery2.feo(refNode, "w:w");
                sections[i].PageHeight = XmlQuery2.feo(refNode, "w:h");
                sections[i].Orientation = XmlQuery2.feo(refNode, "w:orient");
                if (XmlQuery2.fez(sections[i].Orientation) == true)
                {
                    sections[i].Orientation = "portrait";
                }

                if (XmlQuery2.fez(sections[i].PageCode) == true)
                {
                    int width = StringHelper.fcl(sections[i].PageWidth);
                    int height = StringHelper.fcl(sections[i].PageHeight);
                    if (((width >= 11845 && width <= 11910 && height >= 16775 && height <= 16845) || (height >= 11845 && height <= 11910 && width >= 16775 && width <= 16845)))
                    {
                        sections[i].PageCode = "9";
                    }
                    else if (((width >= 10255 && width <= 10325 && height >= 14510 && height <= 14580) || (height >= 10255 && height <= 10325 && width >= 14510 && width <= 14580)))
                    {
                        sections[i].PageCode = "13";
                    }
                    else if (((width >= 14510 && width <= 14580 && height >= 20510 && height <= 20645) || (height >= 14510 && height <= 14580 && width >= 20510 && width <= 20645)))
                    {
                        sections[i].PageCode = "12";
                    }
                    else if (((width >= 10372 && width <= 10435 && height >= 14680 && height <= 14745) || (height >= 10372 && height <= 10435 && width >= 14680 && width <= 14745)))
                    {
                        sections[i].PageCode = "16";
                    }
                    else if (((width >= 11847 && width <= 11907 && height >= 16100 && height <= 16160) || (height >= 11847 && height <= 11907 && width >= 16100 && width <= 16160)))
                    {
                        sections[i].PageCode = "17";
                    }
                    if (height > width)
                    {
                        sections[i].Orientation = "portrait";
                    }
                    else {
                        sections[i].Orientation = "landscape";
                    }
                }

                refNode = XmlQuery2.feh(sectNodes[i], "w:pgMar", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                sections[i].MarginTop = XmlQuery2.feo(refNode, "w:top");
                sections[i].MarginRight = XmlQuery2.feo(refNode, "w:right");
                sections[i].MarginBottom = XmlQuery2.feo(refNode, "w:bottom");
                sections[i].MarginLeft = XmlQuery2.feo(refNode, "w:left");
                sections[i].HeaderDistance = XmlQuery2.feo(refNode, "w:header");
                sections[i].FooterDistance = XmlQuery2.feo(refNode, "w:footer");
                sections[i].Gutter = XmlQuery2.feo(refNode, "w:gutter");
                refNode = XmlQuery2.feh(sectNodes[i], "w:pgNumType", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                sections[i].PageNumberStyle = XmlQuery2.fel(refNode);
                sections[i].PageNumberStart = XmlQuery2.feo(refNode, "w:start");
                sections[i].PageNumberFormat = XmlQuery2.feo(refNode, "w:fmt");
                refNode = XmlQuery2.feh(sectNodes[i], "w:cols", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                sections[i].ColumnCount = XmlQuery2.feo(refNode, "w:num");
                sections[i].ColumnSpacing = XmlQuery2.feo(refNode, "w:space");
                sections[i].ColumnSeparator = XmlQuery2.feo(refNode, "w:sep");
                refNode = XmlQuery2.feh(sectNodes[i], "w:titlePg", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                if (refNode != null)
                {
                    sections[i].DifferentFirstPage = "true";
                }
                else {
                    sections[i].DifferentFirstPage = "false";
                }

                refNode = XmlQuery2.feh(sectNodes[i], "w:docGrid", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                sections[i].DocGridType = XmlQuery2.feo(refNode, "w:type");
                sections[i].LinePitch = XmlQuery2.feo(refNode, "w:linePitch");
                sections[i].CharSpacing = XmlQuery2.feo(refNode, "w:charSpace");

                refNode = XmlQuery2.feh(sectNodes[i], "w:pgBorders", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                if (refNode != null)
                {
                    sections[i].BorderLeft = XmlQuery2.fel(XmlQuery2.feh(refNode, "w:left", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main"));
                    sections[i].BorderRight = XmlQuery2.fel(XmlQuery2.feh(refNode, "w:right", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main"));
                    sections[i].BorderTop = XmlQuery2.fel(XmlQuery2.feh(refNode, "w:top", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main"));
                    sections[i].BorderBottom = XmlQuery2.fel(XmlQuery2.feh(refNode, "w:bottom", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main"));
                    
                }
                else {
                    sections[i].BorderLeft = "none";
                    sections[i].BorderRight = "none";
                    sections[i].BorderTop = "none";
                    sections[i].BorderBottom = "none";
                }

            }

            if (sectNodes.Count == 0) {
                sections = new SectionProperties[] { new SectionProperties { Text = sectionTexts[0], HeaderRefs = new HeaderFooterRefs(), FooterRefs = new HeaderFooterRefs() } };
                sections[0].SectionNode = null;
                sections[0].SectionIndex = 0;
            }

            return sections;
        }

        private int FindSectionByText(string text, SectionProperties[] sections)
        {
            for (int i = 0; i < sections.Length; i++) {
                if (sections[i].Text.ToUpper().IndexOf(text.ToUpper()) >= 0)
                {
                    return i;
                }
            }
            return 0;

        }


        private List<string> ReadSectionTexts(string documentPath)
        {
            List<string> texts = new List<string>();

            string xpath = "//w:p|//w:body/w:sectPr";

            XmlNodeList nodes = XmlQuery2.fed(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            StringBuilder current = new StringBuilder();

            bool endsSection = false;
            foreach (XmlNode node in nodes) {
                if (node.LocalName == "sectPr")
                {
                    endsSection = true;
                }
                else if (XmlQuery2.fek(node).IndexOf("w:sectPr") >= 0)
                {
                    endsSection = true;
                }
                else {
                    endsSection = false;
                }

                current.Append(XmlQuery2.feq(node, ""));

                if (endsSection == true) {
                    texts.Add(current.ToString());
                    current = new StringBuilder();
                }
            }
            texts.Add(current.ToString());
            return texts;
        }

        private ParagraphInfo[] ReadParagraphs(string xmlPath, string xpath, string mode = "0")
        {
            
            XmlNodeList nodes = XmlQuery2.fed(xmlPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            if (nodes == null)
            {
                lastError = "document.xml错误";
                return null;
            }

            ParagraphInfo[] result = new ParagraphInfo[nodes.Count];
            int pictureNumber = 1;
            int count = 0;
            int sectionNumber = 0;
            for (int i = 0; i < nodes.Count; i++) {

                XmlNode drawingNode = XmlQuery2.feh(nodes[i], "w:r/w:drawing", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                string anchor = XmlQuery2.fep(nodes[i], "w:hyperlink/@w:anchor", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                string instrText = XmlQuery2.fep(nodes[i], "//w:r/w:instrText", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                bool isTocLink = (anchor.Length > 5 && anchor.Substring(0, 4) == "_Toc" && mode == "body")
                    || (instrText.Length > 10 && instrText.Substring(0, 9) == "HYPERLINK" && instrText.IndexOf("_Toc") > 0 && mode == "body");

                if (isTocLink == false)
                {
                    result[count] = new ParagraphInfo();
                    result[count].ParagraphNode = nodes[i];
                    result[count].ParagraphText = XmlQuery2.feq(nodes[i], "");
                    result[count].PictureNumber = 0;
                    if (mode == "body" && XmlQuery2.feh(nodes[i], "w:r/w:drawing", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main") != null)
                    {
                        result[count].PictureNumber = pictureNumber++;
                    }

                    result[count].SectionNumber = sectionNumber;

                    count++;
                }
                

                if (XmlQuery2.feh(nodes[i], "//w:sectPr", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main") != null) {
                    sectionNumber++;
                }
            }

            if (nodes.Count == 0) {
                result = new ParagraphInfo[1];
                result[0] = new ParagraphInfo();
                result[0].ParagraphNode = null;
                result[0].ParagraphText = "";
            }

           

            return result;
        }

        private int FindParagraphByText(string text, ParagraphInfo[] items) {
            if (text == null || text.Trim() == "" || items==null) { return 0; }
            for (int i = 0; i < items.Length; i++) {
                if (items[i] == null) { return 0; }
                if (items[i].ParagraphText.ToUpper().IndexOf(text.ToUpper()) >= 0)
                {
                    return i;
                }
            }
            return 0;
        }

        private ParagraphInfo[] ReadTocParagraphs()
        {
            string documentPath = workDir + "word/document.xml";
            string xpath = "//w:p[w:hyperlink[starts-with(@w:anchor,'_Toc')]]|//w:p[w:r[w:instrText[starts-with(text(),'HYPERLINK')]] and w:r[w:instrText[contains(text(),'_Toc')]]]";
            XmlNodeList nodes = XmlQuery2.fed(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

            if (nodes == null)
            {
                return null;
            }

            ParagraphInfo[] result = new ParagraphInfo[nodes.Count];

            for (int i = 0; i < nodes.Count; i++)
            {
                result[i] = new ParagraphInfo();
                result[i].ParagraphNode = nodes[i];
                result[i].ParagraphText = XmlQuery2.feq(nodes[i], "");
                
            }

            return result;

        }


        private int FindTocByText(string text, ParagraphInfo[] items) {
            for (int i = 0; i < items.Length; i++) {
                if (items[i].ParagraphText.ToUpper().IndexOf(text.ToUpper()) >= 0)
                {
                    return i;
                }
            }
            return 0;

        }

        private int FindParagraphByNode(XmlNode node, ParagraphInfo[] items)
        {
            
            for (int i = 0; i < items.Length;i++) {
                if (node == items[i].ParagraphNode)
                {
                    return  i;
                }

            }
            return 0;
        }




        private DrawingInfo[] ReadDrawings(string xmlPath)
        {
            string xpath = "//w:drawing|//w:r/w:pict";
            string wpNs = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
            string wpsNs = "http://schemas.microsoft.com/office/word/2010/wordprocessingShape";
            string picNs = "http://schemas.openxmlformats.org/drawingml/2006/picture";
            XmlNodeList nodes = XmlQuery2.fed(xmlPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "wp", wpNs);

            if (nodes == null) {
                return null;
            }
            DrawingInfo[] result = new DrawingInfo[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                result[i] = new DrawingInfo();
                result[i].DrawingNode = nodes[i];
                result[i].PageNumber = 0;

                for (int p = 0; p < paragraphs.Length; p++) {
                    if (paragraphs[p] == null) { break; }
                    if (i + 1 == paragraphs[p].PictureNumber) {
                        result[i].PageNumber = p + 1;
                        break;
                    }
                }

                XmlNode container = XmlQuery2.fej(nodes[i], "anchor");
                result[i].AnchorKind = "anchor";
                if (container == null) { container = XmlQuery2.fej(nodes[i], "inline"); result[i].AnchorKind = "inline"; }
                XmlNode docPr = XmlQuery2.fej(container, "docPr");
                result[i].DrawingId = StringHelper.fcl(XmlQuery2.feo(docPr, "id"));
                result[i].DrawingName = XmlQuery2.feo(docPr, "name");
                if (result[i].DrawingName.IndexOf("文本框") == 0 || result[i].DrawingName.IndexOf("Text Box") == 0)
                {
                    xpath = "a:graphic/a:graphicData/wps:wsp/wps:txbx/w:txbxContent";
                    string boxText = XmlQuery2.feq(XmlQuery2.feh(container, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "wps", wpsNs), "");
                    result[i].DrawingName = "文本框" + boxText;
                }
                    result[i].PictureName = XmlQuery2.feo(docPr, "descr");
                if (nodes[i].LocalName == "pict")
                {
                    xpath = "v:shape/v:textbox/w:txbxContent";
                    string vmlNs = "urn:schemas-microsoft-com:vml";
                    XmlNode textBox = XmlQuery2.feh(nodes[i], xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "v", vmlNs);
                    if (textBox == null)
                    {
                        xpath = "v:shape/v:textpath/@string";
                        string pathText = XmlQuery2.fep(nodes[i], xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "v", vmlNs);
                        result[i].DrawingName = "TextBox" + pathText;
                    }
                    else {
                        string pathText = XmlQuery2.feq(textBox, "");
                        result[i].DrawingName = "TextBox" + pathText;
                    }

                    xpath = "v:shape/v:imagedata/@r:id";
                    string relId = XmlQuery2.fep(nodes[i], xpath, "v", vmlNs, "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    string relsPath = FileHelper.GetRelsPath(xmlPath);
                    xpath = "r:Relationships/r:Relationship[@Id='" + relId + "']/@Target";
                    string target = XmlQuery2.fef(relsPath, xpath, "r", "http://schemas.openxmlformats.org/package/2006/relationships");
                    relsPath = FileHelper.ResolveRelativePath(relsPath, target);

                    result[i].DrawingId = StringHelper.fcl(new FileHelper().GetFileSizeText(relsPath));
                    xpath = "v:shape/w10:wrap/@type";
                    string wordNs = "urn:schemas-microsoft-com:office:word";
                    result[i].WrapType = XmlQuery2.fep(nodes[i], xpath, "v", vmlNs, "w10", wordNs);
                }


                
                if (XmlQuery2.fez(result[i].PictureName)) {
                    xpath = "a:graphic/a:graphicData/pic:pic/pic:nvPicPr/pic:cNvPr";
                    XmlNode picProps = XmlQuery2.feh(container, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "pic", picNs);
                    result[i].PictureName = XmlQuery2.feo(picProps, "name");
                }
                
                docPr = XmlQuery2.fej(container, "wrap*");
                if (docPr != null) {
                    result[i].WrapType = docPr.LocalName +"-"+ XmlQuery2.feo(docPr, "wrapText");
                }

            }

            if (nodes.Count == 0) {
                result = null;
            }

            
            return result;            

        }

        private DrawingInfo FindDrawingByPictureName(string name, DrawingInfo[] items)
        {
            if (items == null) {
                return null;
            }
            foreach (DrawingInfo item in items)
            {
                if (StringHelper.fbd(item.PictureName).ToUpper().IndexOf(StringHelper.fbd(name).ToUpper()) >= 0)
                {
                    return item;
                }
            }

            return null;
        }

        private DrawingInfo FindDrawingByName(string name, DrawingInfo[] items)
        {
            if (items == null)
            {
                return null;
            }
            foreach (DrawingInfo item in items)
            {
                if (StringHelper.fbd(item.DrawingName).ToUpper().IndexOf(StringHelper.fbd(name).ToUpper()) >= 0)
                {
                    return item;
                }
            }

            return null;
        }
        private DrawingInfo FindDrawingById(int id, DrawingInfo[] items) {
            if (items == null) {
                return null;
            }
            foreach (DrawingInfo item in items)
            {
                if (item.DrawingId == id) {
                    return item;
                }
            }

            return null;
        }

        private DrawingInfo FindDrawingNotInIds(string ids, DrawingInfo[] items)
        {
            if (items == null)
            {
                return null;
            }
            string idList = "~" + ids.Trim() + "~";
            string idToken = "";
            foreach (DrawingInfo item in items)
            {
                idToken = "~" + item.DrawingId + "~";
                if (idList.IndexOf(idToken) < 0) {
                    return item;
                }
            }

            return null;
        }

        private DrawingInfo FindDrawingBySize(string size, DrawingInfo[] items) {
            if (items == null) {
                return null;
            }
            foreach (DrawingInfo item in items) {
                if (GetDrawingValue(item, "SIZE", "").ToUpper().IndexOf(size) >= 0) {
                    return item;
                }
            }

            return null;

        }

        private DrawingInfo FindDrawingByExtent(string extent, DrawingInfo[] items) {
            if (items == null)
            {
                return null;
            }
            if (extent.Length < 2) {
                return null;
            }

            string axis = extent.Substring(0, 1).ToUpper();
            int wanted = StringHelper.fcl(extent.Substring(1));
            DrawingInfo nearest = null;
            int actual;
            foreach (DrawingInfo item in items) {

                if (extent.IndexOf("H") == 0)
                {
                    actual = StringHelper.fcl( GetDrawingValue(item, "SPAH", ""));
                }
                else {
                    actual = StringHelper.fcl(GetDrawingValue(item, "SPAW", ""));
                }
                if (actual == wanted)
                {
                    return item;
                }
                if (Math.Abs(actual-wanted)<=2) {
                    nearest = item;       
                }
            }

            return nearest;
        }



        private string QueryValue(string query, string field) {
            string result = "NONEMyValue";
            string key = StringHelper.fas(query.Trim(), "|");
            string arg = StringHelper.fav(query.Trim(), "|");

            int argNumber = StringHelper.fcl(arg);

            if (arg.Length > 2 && StringHelper.far(arg, 1) == "\"" && StringHelper.fat(arg, 1) == "\"")
            {
                string unquoted = arg.Substring(1, arg.Length - 2);
                if (CodeValidator.ejw(unquoted)) {
                    arg = unquoted;
                }
                
            }

            string code = field.Trim().ToUpper();
            if (key.Length < 4) { return result; }
            string kind = key.Substring(0, 4).ToUpper();
            int index = 1;
            if (key.Length >= 7) { index = StringHelper.fcl(key.Substring(4, 3)); }
            string documentPath = workDir + "word/document.xml";
            string searchWord = "";
            string xpath;
            XmlNode node;
            switch (kind) { 
                  case "DOCX":
                      if (code == "TXML") {
                          node = XmlQuery2.fee(documentPath, "w:document", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                          return ReadXml(node, arg);

                      }
                      if (code == "TAML") {
                          arg = "//" + StringHelper.fbb(arg, '/');
                          node = XmlQuery2.fee(documentPath, arg, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                          return ReadXml(node, arg);
                      }
                      result = GetDocumentValue(code, arg);                      

                  break;

                  case "FOOT":
                  case "FOO1":
                  case "FOO2":
                  case "FOO3":
                  case "FOO4":
                  case "FOO5":
                  case "FOO6":
                  case "FOO7":
                  case "FOO8":
                  case "FOO9":
                  case "HEAD":
                  case "HEA1":
                  case "HEA2":
                  case "HEA3":
                  case "HEA4":
                  case "HEA5":
                  case "HEA6":
                  case "HEA7":
                  case "HEA8":
                  case "HEA9":
                      result = GetHeaderFooterValue(key, kind, code, arg);
                  break;
                  case "SHAP":
                      if (drawings == null) {
                          drawings = ReadDrawings(workDir + "word/document.xml");
                      }
                      if (drawings == null) {
                          return "NoDrwingS";
                      }
                      DrawingInfo drawing = null; 
                      if (key.Substring(4, 1) == "A")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingByPictureName(shapeArg, drawings);
                      }
                      else if (key.Substring(4, 1) == "B")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingByName(shapeArg, drawings);
                      }
                      else if (key.Substring(4, 1) == "C")
                      {
                          int shapeId = StringHelper.fcl( key.Substring(5));
                          drawing = FindDrawingById(shapeId, drawings);
                      }
                      else if (key.Substring(4, 1) == "D")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingNotInIds(shapeArg, drawings);
                      }
                      else if (key.Substring(4, 1) == "F")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingBySize(shapeArg, drawings);
                      }
                      else if (key.Substring(4, 1) == "K")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingByExtent(shapeArg, drawings);
                      }
                      else
                      {
                          if (code == "LIST") {
                              if (drawings == null)
                              {
                                  return "NoShapes!!";
                              }
                              StringBuilder listText = new StringBuilder();
                              for (int i = 0; i < drawings.Length; i++) {
                                  listText.Append(i+1);
                                  listText.Append("-id");
                                  listText.Append(drawings[i].DrawingId);
                                  listText.Append("-nm");
                                  listText.Append(StringHelper.fat(drawings[i].DrawingName, 20));
                                  listText.Append("-pic");
                                  listText.Append(StringHelper.fat(drawings[i].PictureName, 20));
                                  listText.Append("-wt");
                                  listText.Append(drawings[i].WrapType);
                                  listText.Append("=");
                              }
                              return listText.ToString();
                          }

                          if (index > drawings.Length)
                          {
                              drawing = null;
                          }
                          else
                          {
                              drawing = drawings[index - 1];
                          }

                      }
                      if (drawing == null) {
                           return "NoDrwing";
                      }

                      result = GetDrawingValue(drawing, code, arg);
                      
                  break;
                  case "PICT":
                      if (code == "TXML")
                      {
                          xpath = "//w:pict";
                          if (index >= 2) {
                              XmlNodeList picts = XmlQuery2.fed(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                              if (picts.Count < index)
                              {
                                  node = null;
                              }
                              else {
                                  node = picts[index - 1];
                              }
                              
                          }
                          else {
                              node = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                          }
                          

                      }
                      else
                      {
                          xpath = "w:document/w:body";
                          node = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      }

                     

                      result = ReadXml(node, arg);
                  break;
                  case "STYL":
                  string styleName = key.Substring(4);
                     
                      XmlNode styleNode = GetStyleNode(styleName, code);
                      if (code.Substring(0, 2) == "PF")
                      {
                          result = GetParaValue(styleNode, code);
                      }
                      if (code.Substring(0, 2) == "FT")
                      {
                          result = GetFontValue(styleNode, code);
                      }
                      if (code.Substring(0, 4) == "TXML")
                      {
                          result = ReadXml(styleNode, arg);
                      }
                      
                  break;
                  case "PAGE":
                      SectionProperties[] sections = ReadSections();
                      if (index == 996) { 
                          searchWord = key.Substring(7);
                          index = FindSectionByText(searchWord,sections)+1;
                      }
                      if (index <= 0) { index = 1; }

                      if (sections.Length >= index)
                      {
                          SectionProperties section = sections[index - 1];

                          result = GetSectionValue(section, code, index, arg);
                      }
                      else {
                          result = "NoPage_sec" + index;
                      }
                      
                  break;

                  case "CELL":
                  case "CEPF":
                  case "TABL":
                      int tableNo = index / 100;
                      xpath = "w:document/w:body/w:tbl";
                      XmlNodeList tables = XmlQuery2.fed(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      if (tableNo == 0) { tableNo = 1; }
                      if (tableNo > tables.Count) { return "NTBL"; }
                      int row = index % 100;
                      if (row <= 0) { row = 1; }
                      string tablePath = "w:document/w:body/w:tbl[" + tableNo + "]";
                      if (key.Length < 9)
                      {
                          return "NTBL";
                      }

                      int col = StringHelper.fcl(key.Substring(7, 2));
                      if (col <= 0) { col = 1; }

                      if (kind == "TABL")
                      {
                          if (code == "TBCT")
                          {
                              return tables.Count.ToString();
                          }

                          result = GetTableValue(code, tablePath, tableNo, row, col, arg);

                      }
                      else
                      {
                          xpath = tablePath + "/w:tr[" + row + "]/w:tc[" + col + "]";
                          XmlNode cell = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                          if (cell == null) {
                              return "NoCellNode";
                          }
                          if (kind == "CELL")
                          {          
                              node = XmlQuery2.fej(cell, "p");
                              if (code == "TEXT")
                              {
                                  return XmlQuery2.fer(XmlQuery2.feq(node, ""), 1);
                              }

                              result = GetCellValue(cell, code, arg, query);
                          }
                          else
                          {
                              node = XmlQuery2.fej(cell, "p");
                              if (node == null) {
                                  return "NoPara";
                              }
                              if (code == "TEXT") {
                                  return XmlQuery2.fer(XmlQuery2.feq(node,""),1); 
                              }

                              if (code.Substring(0, 2) == "PF")
                              {
                                  XmlNode paraProps = XmlQuery2.fej(node, "pPr");
                                  result = GetParaValue(paraProps, code);
                              }

                              if (code.Substring(0, 2) == "FT")
                              {
                                  XmlNode textNode = XmlQuery2.feh(node, "w:r/w:t", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                                  if (textNode == null)
                                  {
                                      node = XmlQuery2.feh(node, "w:pPr/w:rPr", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                                  }
                                  else
                                  {
                                      node = XmlQuery2.fej(textNode.ParentNode, "rPr");

                                  }

                                  result = GetFontValue(node, code);
                              }
                           

                          }
                          
                      }
                  break;
                  case "PATX":
                  case "PAPF":
                      if (index <= 0) { index = 1; }
                      if (index > paragraphs.Length && index < 900)
                      {
                          return "OVERPARA";
                      }
                      if (index >= 900)
                      {
                          searchWord = key.Substring(7);
                          if (searchWord.Length <= 0) {
                              return "NoWord";
                          }
                          int position = FindParagraphByText(searchWord, paragraphs) + 1;

                          if (index == 997) { //' 在一段的某一文字 
                              // 根据word 得到所在段落
                              if (code == "TEXT" || code == "CHAR") {
                                  StringBuilder following = new StringBuilder();
                                  for (int i = position - 1; i < paragraphs.Length; i++) {
                                      following.Append(paragraphs[i].ParagraphText);
                                  }
                                  int start = following.ToString().IndexOf(searchWord);
                                  int length = following.ToString().Length - start;
                                  if (length > 100) { length = 100; }

                                  result = following.ToString().Substring(start, length);
                                  break;

                              }

                          }

                          if (index == 998) { //' 自身的下一段 
                              int next = position;
                              do
                              {
                                  next++;

                              } while (next <= paragraphs.Length && (paragraphs[next - 1].ParagraphText.Trim() == "" || paragraphs[next - 1].ParagraphText.Trim() == "<br>" || paragraphs[next - 1].ParagraphText.Trim()=="<t>"));
                              position = next;
                              if (position >= paragraphs.Length) { position = paragraphs.Length; }
                          }

                          if (index == 992)
                          { //' 下一段 
                              position++;
                              if (position >= paragraphs.Length) { position = paragraphs.Length; }
                          }

                          if (index == 994) { //' 上一段 
                              int previous = position;
                              do
                              {
                                  previous--;
                              } while (!(previous < 1 || (paragraphs[previous-1].ParagraphText.Trim() != "" && paragraphs[previous-1].ParagraphText.Trim() != "<br>" && paragraphs[previous-1].ParagraphText.Trim() != "<t>")));
                              position = previous;
                              if (position <= 0) { position = 1; }
                              
                          }

                          if (index == 991) { //' 上一段 
                              position--;
                              if (position <= 0) { position = 1; }
                          }

                          index = position;


                      }
                      if (code == "PFNO")
                      {
                          return index.ToString();
                      }
                      if (code == "TEXT")
                      {
                          return paragraphs[index - 1].ParagraphText;
                      }
                      if (code == "CHAR")
                      {
                          return StripTags(paragraphs[index - 1].ParagraphText);
                      }
                      if (code == "PFSN")
                      {
                          return XmlQuery2.feu(paragraphs[index - 1].ParagraphNode);
                      }

                      node = paragraphs[index - 1].ParagraphNode;

                      if (code == "TXML")
                      {

                          string paraStyle = GetParaValue(XmlQuery2.fej(node, "pPr"), "PFST");
                          if (paraStyle != "NoStyler")
                          {
                              paraStyle = QueryValue("STYL" + paraStyle, "TXML");
                          }
                          else {
                              paraStyle = "";
                          }

                          result = ReadXml(node, arg) + paraStyle;
                      }
                      else if (argNumber > 0 && code.Substring(0, 2) == "FT")
                      {
                          result = GetRunFontByOffset(index, argNumber, code);
                      }
                      else if (arg!="" && code.Substring(0, 2) == "FT")
                      {
                          result = GetRunFontByWords(index, arg, code);
                      }
                      else if (code.Substring(0, 2) == "PF")
                      {
                          XmlNode paraProps = XmlQuery2.fej(node, "pPr");
                         
                          result = GetParaValue(paraProps, code, node);
                      }
                      else if (code.Substring(0, 2) == "FT")
                      {
                          XmlNode textNode = XmlQuery2.feh(node, "w:r/w:t[normalize-space(text())!='']", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                          if (textNode == null)
                          {
                              node = XmlQuery2.feh(node, "w:pPr/w:rPr", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                             
                          }
                          else
                          {
                              node = XmlQuery2.fej(textNode.ParentNode, "rPr");
                              
                          }

                          result = GetFontValue(node, code);
                      }

                      
                  break;
          
                  case "SDTC":
                      ParagraphInfo[] tocParagraphs = ReadTocParagraphs();
                      result = "NoSDTValue";
                      if (tocParagraphs == null || tocParagraphs.Length == 0) { return result; }
                      if (index <= 0) { index = 1; }

                      if (index >= tocParagraphs.Length)
                      {
                          index = tocParagraphs.Length;
                      }
                      if (code== "TEXT")
                      {
                          return tocParagraphs[index - 1].ParagraphText;
                      }
                      if (code == "TXML")
                      {
                          return ReadXml(tocParagraphs[index - 1].ParagraphNode,arg);
                      }

                      result = GetParaValue(tocParagraphs[index - 1].ParagraphNode, code);


                  break;
                  case "FILE":
                      result = new PathResolver().ResolvePath(query, code);
                  break;
                  case "PATH":
                      result = new PathResolver().RunQuery(query, code);
                  break;

                  case "ZIPF":


                      string entryName = StringHelper.fas(arg, "[");
                      string entryPath = workDir + entryName;

                      if (File.Exists(entryPath) == false)
                      {
                          return "NO_" + entryPath;
                      }

                      result = PathResolver.ConvertAndApply(FileHelper.ReadAllText(entryPath, "GB2312", ""),arg,code);

                  break;

              }

              return result;
        }

        private string GetRunFontByWords(int paraIndex, string words, string code) {
            XmlNode paraNode = paragraphs[paraIndex - 1].ParagraphNode;

            string joined = XmlQuery2.feq(paraNode, "|");

            if ((joined ?? "").TrimEnd() == "")
            {
                return "NoWords";
            }
            List<string> pieces = StringHelper.fbm(joined, 0, '|');

            string target = words;
            int occurrence = 1;
            int hits = 0;

            if (words.IndexOf("[") >= 0 && words.IndexOf("]") >= 0) {
                occurrence = StringHelper.fcl(StringHelper.faz(words, "[", "]"));
                target = StringHelper.fau(words, "]");
                
            }
            
            int targetLength = target.Length;
            int found = -1;
            pieces[0] = pieces[0].TrimStart();
            pieces[pieces.Count - 1] = pieces[pieces.Count - 1].TrimEnd();

            for (int i = 0; i < pieces.Count; i++) {
                if (pieces[i].IndexOf(target) >= 0) { 
                    hits++;
                    if (hits == occurrence)
                    {
                        string context = pieces[i];
                        if (i > 0) { context = pieces[i-1] +"["+ context ; }
                        if (i < pieces.Count-1) { context = context +"]"+ pieces[i+1]; }

                        FileHelper.WriteTextFile("txtbywd.txt", context, "GB2312");

                        found = i;
                        i = pieces.Count + 2;
                    }
                }
            }
            string joinedRun = "";
            
            if (found < 0)
            {
                for (int i = 0; i < pieces.Count; i++)
                {
                    for (int j = i; (joinedRun.Length) < targetLength && j < pieces.Count; joinedRun = joinedRun + pieces[j], j++) { };
                    if (pieces[i].IndexOf("<br>") != 0 && joinedRun.IndexOf(target) >= 0)
                    {
                        found = i;
                        i = pieces.Count + 2;
                    }
                    else {
                        joinedRun = "";
                    }
                    
                }
            }
            if (found < 0)
            {
                joinedRun = "";
                found = -1;
                for (int i =pieces.Count-1; i >=0 ; i--)
                {
                    joinedRun = pieces[i] + joinedRun;
                    if (joinedRun.IndexOf(target) >= 0)
                    {
                        found = i;
                        i = -2;
                    }
                }
            }

            if (found < 0) { return "NOFind_Words"; }
            string piece = pieces[found];
            string xpath = "//w:r[position()>=" + found + "]/w:t[contains(text(),'" + piece + "')]";
            XmlNode runProps = XmlQuery2.feh(paraNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            if (runProps == null)
            {
                xpath = "//w:r/w:t[contains(text(),'" + piece + "')]";
                runProps = XmlQuery2.feh(paraNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            }
            if (runProps != null){
                runProps = XmlQuery2.fej(runProps.ParentNode, "rPr");
               
            }
            else
            {
                return "NOFindWords";
            } 
            
            if (runProps == null) {
                xpath = "//w:rPr";
                runProps = XmlQuery2.feh(paraNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

            }

            return GetFontValue(runProps, code);
        }
        private string GetRunFontByOffset(int paraIndex, int offset, string code)
        {
            XmlNodeList runs = XmlQuery2.feg(paragraphs[paraIndex - 1].ParagraphNode, "w:r", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            int total = 0;
            XmlNode runProps = null;
            for (int i = 0; i < runs.Count; i++) {
                string runText = XmlQuery2.feq(runs[i],"");
                int runLength = runText.Length;
                total += runLength;

                if (total >= offset) {
                    runProps = XmlQuery2.feh(runs[i], "//w:rPr", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    i = runs.Count + 2;
                    FileHelper.WriteTextFile("txtbyno.txt", runText, "GB2312");
                }

            }

            return GetFontValue(runProps, code);
        }

        private XmlNode GetStyleNode(string styleName, string code) {
            XmlNode result = null;

            string stylesPath = workDir + "word/styles.xml";
            string xpath = "w:styles/w:style/w:name[@w:val='" + styleName + "']";
            XmlNode nameNode = XmlQuery2.fee(stylesPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

            if (nameNode == null) {
                return null;
            }

            XmlNode styleNode = nameNode.ParentNode;
            result = styleNode;
            if (code.Substring(0, 2) == "PF")
            {
                result = XmlQuery2.fej(styleNode, "pPr");
            }
            if (code.Substring(0, 2) == "FT")
            {
                result = XmlQuery2.fej(styleNode, "rPr");
            }

            return result;
        }


        private string GetParaProperty(XmlNode paraProps, string name, string attribute="0"){
            string value = "NONENormalStylePara";
            if (attribute == "0")
            {
                value = XmlQuery2.fep(paraProps, name, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            }
            else {
                value=XmlQuery2.fen(paraProps, name, attribute);
            }
            if (XmlQuery2.fez(value))
            {
                string xpath;
                string styleId = XmlQuery2.fen(paraProps, "pStyle", "w:val");
                string stylesPath = workDir + "word/styles.xml";
                xpath = "w:styles/w:style[@w:styleId='" + styleId + "']/w:pPr";
                if (XmlQuery2.ffa(styleId))
                {
                    xpath = "w:styles/w:style[w:name/@w:val='Normal']/w:pPr";
                }
                XmlNode styleProps = XmlQuery2.fee(stylesPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                
                if (attribute == "0")
                {
                    value = XmlQuery2.fep(styleProps, name, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                }
                else
                {
                    value = XmlQuery2.fen(styleProps, name, attribute);
                }
                if (XmlQuery2.fez(value))
                {
                    xpath = "w:styles/w:style[@w:styleId='" + styleId + "']/w:basedOn";
                    XmlNode baseNode = XmlQuery2.fee(stylesPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    string baseId = XmlQuery2.feo(baseNode, "w:val");
                    xpath = "w:styles/w:style[@w:styleId='" + baseId + "']/w:pPr";
                    baseNode = XmlQuery2.fee(stylesPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    if (attribute == "0")
                    {
                        value = XmlQuery2.fep(baseNode, name, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    }
                    else
                    {
                        value = XmlQuery2.fen(baseNode, name, attribute);
                    }

                }
            }



            return value;
        }

        private string GetFontProperty(XmlNode runProps, string name, string attribute)
        {
            string value = "NONENormalStyleFont";

            value = XmlQuery2.fen(runProps, name, attribute);
            if (XmlQuery2.fez(value))
            {
                string xpath;
                string styleId = XmlQuery2.fep(runProps.ParentNode.ParentNode, "w:pPr/w:pStyle/@w:val", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                string stylesPath = workDir + "word/styles.xml";
                xpath = "w:styles/w:style[@w:styleId='" + styleId + "']/w:rPr";
                if (XmlQuery2.ffa(styleId))
                {
                    xpath = "w:styles/w:style[w:name/@w:val='Normal']/w:rPr";
                }

                XmlNode styleProps = XmlQuery2.fee(stylesPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                value = XmlQuery2.fen(styleProps, name, attribute);
                if (attribute == "YesNo")
                {
                    if (XmlQuery2.fej(styleProps, name) == null)
                    {
                        value = "NULL_" + name;
                    }
                    else {
                        value = XmlQuery2.fep(styleProps, "w:" + name + "/@w:val", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        if (value != "0") { value = "1"; }
                        return value;
                    }                    
                }
                if ( XmlQuery2.fez(value))
                {
                    xpath = "w:styles/w:style[@w:styleId='" + styleId + "']/w:basedOn";
                    XmlNode baseNode = XmlQuery2.fee(stylesPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    string baseId = XmlQuery2.feo(baseNode, "w:val");
                    xpath = "w:styles/w:style[@w:styleId='" + baseId + "']/w:rPr";
                    baseNode = XmlQuery2.fee(stylesPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    value = XmlQuery2.fen(baseNode, name, attribute);
                    if (attribute == "YesNo") {
                        if (XmlQuery2.fej(baseNode, name) == null)
                        {
                            value = "0";
                        }
                        else
                        {
                            value = XmlQuery2.fep(baseNode, "w:" + name + "/@w:val", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                            if (value != "0") { value = "1"; }
                            return value;
                        }
                    }                 
                }
            }



            return value;
        }
        private string GetFontFlag(XmlNode runProps, string name)
        {
            string value;

            if (XmlQuery2.fej(runProps, name) == null)
            {
                value = "0";
                value = GetFontProperty(runProps, name, "YesNo");
            }
            else
            {
                value = XmlQuery2.fep(runProps, "w:" + name + "/@w:val", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                if (value != "0") { value = "1"; }
            }

            return value;
          
        }


        private string ReadXml(XmlNode node, string path) {
            return PathResolver.ReadXmlValue(node, path, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        }

        private string ReadXPath(XmlNode node, string spec) {
            string value = "";
            if (spec.Trim() == "")
            {
                value = XmlQuery2.fek(node);
                return value;
            }
            List<string> parts = StringHelper.fbm(spec, 0, ';');
            string prefix = "0";
            string ns = "0";
            string xpath = spec;

            if (parts.Count >= 3)
            {
                xpath = parts[0];
                prefix = parts[1];
                ns = parts[2];
            }

            value = XmlQuery2.fep(node, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", prefix, ns);
            return value;
        }


        private string GetFontValue(XmlNode runProps, string code)
        {
            string value = "NONENormalFontValue";
            if (runProps == null) {
                return value;
            }
            

            XmlNode node = null;
            string xpath = "";
            string w14Ns = "http://schemas.microsoft.com/office/word/2010/wordml";
            switch (code)
            { 
                case "WORD":
                case "TEXT":
                    value = XmlQuery2.feq(runProps.ParentNode, "");
                break;

                case "FTEN":
                    value = GetFontProperty(runProps, "rFonts", "w:ascii");
                break;
                case "FTFN":
                    value = GetFontProperty(runProps, "rFonts", "w:eastAsia");
                break;

                case "FTFZ":
                    value = GetFontProperty(runProps, "rFonts", "w:eastAsia") + GetFontProperty(runProps, "rFonts", "w:ascii");
                break;
                case "FTFS":
                    value = GetFontProperty(runProps, "sz", "w:val");
                    if (XmlQuery2.fez(value)) { return "normal"; }
                    break;
                case "FTFC":
                    value = GetFontProperty(runProps, "color", "w:val");
                    if (XmlQuery2.fez(value)) { return "normal"; }

                break;
                case "FTUN":
                    value = GetFontProperty(runProps, "u", "w:val");
                    if (value == null) { return "normal"; }
                break;
                case "FTUC":
                    value = GetFontProperty(runProps, "u", "w:color");
                    if (value == null) { return "normal"; }
                break;
                case "FTFB":
                    value = GetFontFlag(runProps, "b");
                break;
                case "FTFA":
                    value = GetFontFlag(runProps, "i");
                break;
                case "FTFK":
                    value = GetFontFlag(runProps, "strike");
                break;
                case "FTFD":
                    value = GetFontFlag(runProps, "dstrike");
                break;
                case "FTFO":
                    value = GetFontFlag(runProps, "outline");
                break;
                case "FTFE":
                    value = GetFontFlag(runProps, "emboss");
                break;
                case "FTFG":
                    value = GetFontFlag(runProps, "imprint");
                break;
                case "FTFY":
                    value = GetFontFlag(runProps, "shadow");
                break;
                case "FTFP":
                    value = GetFontProperty(runProps, "vertAlign", "w:val");
                    if (value == null) { return "normal"; }
                    break;
                case "FTFJ":
                    value = GetFontProperty(runProps, "spacing", "w:val");
                    if (value == null) { return "normal"; }
                    break;
                case "FTPS":
                    value = GetFontProperty(runProps, "position", "w:val");
                    if (value == null) { return "normal"; }
                break;
                case "FTSF":
                    value = GetFontProperty(runProps, "w", "w:val");
                    if (value == null) { return "normal"; }
                break;
                case "FTEM":
                    value = GetFontProperty(runProps, "em", "w:val");
                    if (value == "" || XmlQuery2.fez(value))
                    {
                        value = "normal";
                    }
                break;
                case "FTBC":
                    value = GetFontProperty(runProps, "shd", "w:fill");
                    if (value == "" || XmlQuery2.fez(value))
                    {
                        node = runProps.ParentNode;
                        node = node.ParentNode;
                        if (node == null)
                        {
                            return "NULL_1";
                        }
                        node = XmlQuery2.fej(node, "pPr");
                        if (node == null)
                        {
                            return "NULL_2";
                        }
                        value = GetFontProperty(node, "shd", "w:fill");

                    }

                break;
                case "FTBT":
                    value = GetFontProperty(runProps, "highlight", "w:val");
                break;
                case "HYTX":
                case "FTHY":
                    node = runProps.ParentNode.ParentNode;
                    if (node.LocalName == "hyperlink")
                    {
                       string relId = XmlQuery2.feo(node, "r:id");
                       string relsPath = FileHelper.GetRelsPath(workDir + "word/document.xml");
                       xpath = "r:Relationships/r:Relationship[@Id='" + relId + "']/@Target";
                       value = XmlQuery2.fef(relsPath, xpath, "r", "http://schemas.openxmlformats.org/package/2006/relationships");
                    }
                    else
                    {
                        value = "NOhyperlink";
                    }
                break;
                case "FTNT":
                case "FTED":
                    string noteKind = "foot";
                    if (code == "FTED") { noteKind = "end"; }
                    node = runProps.ParentNode.PreviousSibling;
                    node = XmlQuery2.feh(node, "//w:" + noteKind + "noteReference", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    if (node == null) {
                        node = runProps.ParentNode.ParentNode;
                    }
                    node = XmlQuery2.feh(node, "//w:" + noteKind + "noteReference", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      string noteId = XmlQuery2.feo(node, "w:id");
                      node = XmlQuery2.fee(workDir + "word/" + noteKind + "notes.xml", "w:" + noteKind + "notes/w:" + noteKind + "note[@w:id='" + noteId + "']", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      value = XmlQuery2.fek(node) + XmlQuery2.feq(node, "");
                break;
                case "FTGF":
                    xpath = "w14:textFill/w14:gradFill";
                    node = XmlQuery2.feh(runProps, xpath, "w14", w14Ns);
                    value = XmlQuery2.fel(node);
                break;
                case "FTSO":
                case "FTSI":
                    xpath = "w14:shadow";
                    node = XmlQuery2.feh(runProps, xpath, "w14", w14Ns);
                    value = XmlQuery2.fel(node);
                break;
                case "FTER":
                    xpath = "w14:reflection";
                    node = XmlQuery2.feh(runProps, xpath, "w14", w14Ns);
                    value = XmlQuery2.fel(node);

                break;
                case "FTGL":
                    xpath = "w14:glow";
                    node = XmlQuery2.feh(runProps, xpath, "w14", w14Ns);
                    value = XmlQuery2.fel(node);

                break;
                case "FTLW":
                    xpath = "w14:textOutline";
                    node = XmlQuery2.feh(runProps, xpath, "w14", w14Ns);
                    value = XmlQuery2.feo(node, "w14:w");
                break;
                case "FTLL":
                    xpath = "w14:textOutline/w14:prstDash";
                    node = XmlQuery2.feh(runProps, xpath, "w14", w14Ns);
                    value = XmlQuery2.feo(node, "w14:val");
                break;
                case "FTLF":
                    xpath = "w14:textOutline/w14:solidFill/w14:*[contains(name(),'Clr')]";
                    node = XmlQuery2.feh(runProps, xpath, "w14", w14Ns);
                    value = XmlQuery2.feo(node, "w14:val");
                break;
                case "FTLC":
                    xpath = "w14:textOutline/w14:solidFill";
                    node = XmlQuery2.feh(runProps, xpath, "w14", w14Ns);
                    value = XmlQuery2.fel(node);
                break;
                  
            }

            return value;
        }


        private string GetParaValue(XmlNode paraProps, string code, XmlNode paraNode = null)
        {
            string value = "NONENormalParaValue";
            if (paraProps == null) {
                if ((code == "PFXA" || code == "PFXN" || code == "PFXS" || code == "PFXB") && paraNode != null)
                {
                    paraProps = paraNode;
                }
                else {
                    return value;
                }
                
            }


            string xpath;
            switch (code)
            {
                case "PFLI":
                    value = GetParaProperty(paraProps, "ind","w:left");
                break;
                case "PFLC":
                    value = GetParaProperty(paraProps, "ind", "w:leftChars");
                break;
                case "PFLA":
                    value = GetParaProperty(paraProps, "ind", "w:leftChars") + "~" + GetParaProperty(paraProps, "ind", "w:left");
                    break;
                case "PFRI":
                    value = GetParaProperty(paraProps, "ind", "w:right");
                break;
                case "PFRC":
                    value = GetParaProperty(paraProps, "ind", "w:rightChars");
                break;
                case "PFRA":
                    value = GetParaProperty(paraProps, "ind", "w:rightChars") + "~" + GetParaProperty(paraProps, "ind", "w:right");
                    break;
                case "PFFI":
                    value = GetParaProperty(paraProps, "ind", "w:firstLine");
                break;
                case "PFFC":
                    value = GetParaProperty(paraProps, "ind", "w:firstLineChars");
                break;
                case "PFFA":
                    value = GetParaProperty(paraProps, "ind", "w:firstLineChars") + "~" + GetParaProperty(paraProps, "ind", "w:firstLine");
                    break;
                case "PFXI":
                    value = GetParaProperty(paraProps, "ind", "w:hanging");
                break;
                case "PFXC":
                    value = GetParaProperty(paraProps, "ind", "w:hangingChars");
                break;
                case "PFBS":
                    value = XmlQuery2.fen(paraProps, "spacing", "w:beforeLines");
                    if (XmlQuery2.fez(value))
                    {
                        value = XmlQuery2.fen(paraProps, "spacing", "w:before");
                        if (XmlQuery2.fez(value))
                        {
                            value = GetParaProperty(paraProps, "spacing", "w:beforeLines");
                            if (XmlQuery2.fez(value))
                            {
                                value = GetParaProperty(paraProps, "spacing", "w:before");
                                if (XmlQuery2.fez(value))
                                {
                                    value = "0";
                                }
                            }
                            else
                            {
                                double points = StringHelper.fcl(value)* 3.12;
                                value = points.ToString();
                            }
                            
                        }
                    }
                    else
                    {
                        double points = StringHelper.fcl(value) * 3.12;
                        value = points.ToString();
                    }
                break;
                case "PFAS":
                    value = XmlQuery2.fen(paraProps, "spacing", "w:afterLines");
                    if (XmlQuery2.fez(value))
                    {
                        value = XmlQuery2.fen(paraProps, "spacing", "w:after");
                        if (XmlQuery2.fez(value))
                        {
                            value = GetParaProperty(paraProps, "spacing", "w:afterLines");
                            if (XmlQuery2.fez(value)) {
                                value = GetParaProperty(paraProps, "spacing", "w:after");
                                if (XmlQuery2.fez(value))
                                {
                                    value = "0";
                                }
                            }
                            else {
                                double points = StringHelper.fcl(value)* 3.12;
                                value = points.ToString();
                            }
                            
                        }
                    }
                    else
                    {
                        double points = StringHelper.fcl(value)* 3.12;
                        value = points.ToString();
                    }
                break;
                case "PFPA":
                    string before = GetParaValue(paraProps, "PFBS");
                    string after = GetParaValue(paraProps, "PFAS");
                    double total = StringHelper.fck(before) + StringHelper.fck(after);
                    value = total.ToString();
                break;
                case "PFLS":
                    value = GetParaProperty(paraProps, "spacing", "w:line");
                break;
                case "PFHB":
                    value = GetParaProperty(paraProps, "spacing", "w:beforeAutospacing");
                break;
                case "PFHA":
                    value = GetParaProperty(paraProps, "spacing", "w:afterAutospacing");
                break;
                case "PFHL":
                    value = GetParaProperty(paraProps, "spacing", "w:lineRule");
                break;
                case "PFAL":
                    value = GetParaProperty(paraProps, "jc", "w:val");
                break;
                case "PFHO":
                    value = GetParaProperty(paraProps, "outlineLvl", "w:val");
                break;
                case "PFHC":
                    if (XmlQuery2.fej(paraProps, "widowControl") == null)
                    {
                        value = "0";
                    }
                    else
                    {
                        value = "1";
                    }
                break;               

                case "PFHN":
                    if (XmlQuery2.fej(paraProps, "keepNext") == null)
                    {
                        value = "0";
                    }
                    else
                    {
                        value = "1";
                    }
                break;
                case "PFHT":
                    if (XmlQuery2.fej(paraProps, "keepLines") == null)
                    {
                        value = "0";
                    }
                    else
                    {
                        value = "1";
                    }
                break;
                case "PFHP":
                    if (XmlQuery2.fej(paraProps, "pageBreakBefore") == null)
                    {
                        value = "0";
                    }
                    else
                    {
                        value = "1";
                    }
                break;
                case "PFHQ":
                    if (XmlQuery2.fej(paraProps, "suppressLineNumbers") == null)
                    {
                        value = "0";
                    }
                    else
                    {
                        value = "1";
                    }
                break;
                case "PFHH":
                    if (XmlQuery2.fej(paraProps, "suppressAutoHyphens") == null)
                    {
                        value = "0";
                    }
                    else
                    {
                        value = "1";
                    }
                break;
                case "PFST":
                    string styleName = "NoStyler";
                    string styleId = XmlQuery2.fen(paraProps, "pStyle", "w:val");
                    if (styleId == null) {
                        //<w:rStyle w:val="a5"/> 这样的的级别应用在 w:rPr 之中，可作为一个应用级别来应用到某个段落中
                        XmlNode runStyle = XmlQuery2.feh(paraProps, "w:rPr/w:rStyle", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        if (runStyle != null)
                        {
                            styleId = XmlQuery2.feo(runStyle, "w:val");
                            if (XmlQuery2.fez(styleId)) { styleId = "-1"; }
                        }
                        else {
                            styleId = "-1";
                        }
                    }

                        if (styleId != "-1")
                        {

                            string stylesPath = workDir + "word/styles.xml";
                            xpath = "w:styles/w:style[@w:styleId='" + styleId + "']/w:name/@w:val";
                            styleName = XmlQuery2.fef(stylesPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        }
                        value = styleName;
                break;
                case "PFLG":
                case "PFLH":
                case "PFLM":
                case "PF1G":
                case "PF1H":
                case "PF1M":
                case "PF2G":
                case "PF2H":
                case "PF2M":

                    string numPart = code.Substring(3, 1);
                    string level = code.Substring(2, 1);

                    if (level == "L") { level = "0"; }
                    string numId = GetParaProperty(paraProps, "w:numPr/w:numId/@w:val", "0");
                    string numberingPath = workDir + "word/numbering.xml";
                    xpath = "w:numbering/w:num[@w:numId='" + numId + "']/w:abstractNumId/@w:val";
                    string abstractId = XmlQuery2.fef(numberingPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    xpath = "w:numbering/w:abstractNum[@w:abstractNumId='" + abstractId + "']/w:lvl[@w:ilvl='" + level + "']";
                    paraProps = XmlQuery2.fee(numberingPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    if (numPart == "G") {
                        value = XmlQuery2.fen(paraProps, "numFmt", "w:val") + "-" + XmlQuery2.fen(paraProps, "start", "w:val");
                        break;
                    }
                    if (numPart == "H")
                    {

                        value = XmlQuery2.fen(paraProps, "lvlText", "w:val");
                        if (XmlQuery2.fez(value)) {
                            break;
                        }
                        value = value + "-" + StringHelper.fcj(value);
                        break;
                    }
                    if (numPart == "M")
                    {
                        value = XmlQuery2.fek(paraProps);
                        break;
                    }
                    

                break;
                case "PFXA":
                case "PFXN":
                case "PFXS":
                case "PFXB":

                    XmlNode frameOwner = paraProps;

                    xpath = "w:framePr";
                    XmlNode frameNode = XmlQuery2.feh(paraProps, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    
                    if (frameNode == null && paraProps.Name == "w:p" && paraProps.PreviousSibling != null) {
                        frameNode = XmlQuery2.feh(paraProps.PreviousSibling, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        frameOwner = paraProps.PreviousSibling;
                    }   

                    if (frameNode == null && paraProps.Name != "w:p" && paraProps.ParentNode!=null) {
                        frameNode = XmlQuery2.feh(paraProps.ParentNode.PreviousSibling, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        frameOwner = paraProps.ParentNode.PreviousSibling;
                    }
                    if (frameNode == null) {
                        return "NOFramePr";
                    }
                    if (code == "PFXA") {
                        value = XmlQuery2.feq(frameOwner, "");
                        break;
                    }
                    if (code == "PFXN")
                    {
                        value = XmlQuery2.feo(frameNode, "w:lines");
                        break;
                    }
                    if (code == "PFXS")
                    {
                        value = XmlQuery2.feo(frameNode, "w:hSpace");
                        if (XmlQuery2.fez(value))
                        {
                            value = "0";
                        }
                        break;
                    }
                    if (code == "PFXB")
                    {
                        value = XmlQuery2.feo(frameNode, "w:dropCap");
                        if (XmlQuery2.fez(value))
                        {
                            value = "drop";
                        }
                        break;
                    }
                    

                break;
                case "PFBL":
                case "PFBT":
                case "PFBR":
                case "PFBB":
                    string side = "left";
                    StringBuilder border = new StringBuilder();
                    if (code == "PFBT") {
                        side = "top";
                    }
                    if (code == "PFBR")
                    {
                        side = "right";
                    }
                    if (code == "PFBB")
                    {
                        side = "bottom";
                    }
                    xpath = "w:pBdr/w:" + side;
                    XmlNode borderNode = XmlQuery2.feh(paraProps, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");                    
                    
                    side = XmlQuery2.feo(borderNode, "w:val");
                    
                    border.Append("L");
                    border.Append(side);
                    side = XmlQuery2.feo(borderNode, "w:sz");
                    border.Append("-S");
                    border.Append(side);
                    side = XmlQuery2.feo(borderNode, "w:color");
                    border.Append("-C");
                    border.Append(side);
                    side = XmlQuery2.feo(borderNode, "w:themeColor");
                    border.Append("-T");
                    border.Append(side);
                    side = XmlQuery2.feo(borderNode, "w:themeShade");
                    border.Append("-H");
                    border.Append(side);

                    value = border.ToString();
                break;
                case "PFXL":
                    value = XmlQuery2.fek(paraProps);
                break;
                case "PFNS":
                    paraProps = paraProps.ParentNode;
                    value = XmlQuery2.feq(paraProps, "");
                break;
                case "PFMT":
                    paraProps = paraProps.ParentNode;
                    string commentId = ReadXPath(paraProps, "w:commentRangeStart/@w:id");
                    if (XmlQuery2.ffa(commentId))
                    {
                        commentId = ReadXPath(paraProps, "w:commentReference/@w:id");
                    }
                    string commentsPath = workDir + "word/comments.xml";
                    xpath = "w:comments/w:comment[@w:id=" + StringHelper.fcn(commentId).Trim() + "]";
                    XmlNode commentNode = XmlQuery2.fee(commentsPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    value = XmlQuery2.feq(commentNode, "");
                break;
                case "PFBC":
                    value = GetParaProperty(paraProps, "shd", "w:fill");
                break;
                  
            }

            return value;
        }


        private string GetSectionValue(SectionProperties section, string code, int index, string arg)
        {
            if (section == null)
            {
                return  "NPGF";
            }
            string xpath = "";
            string colText = "";
            string result = "NPGF";
            XmlNode settingNode;

            switch (code)
            { 
                  case "PSCN":
                      result = section.ColumnCount;
                      break;
                  case "TEXT":
                      result = section.Text;
                       result = XmlQuery2.fer(result,1);    
                  break;
                  case "PGNO":
                      index = section.SectionIndex;
                      result = index.ToString();
                  break;
                  case "TXML":

                      result = ReadXml(section.SectionNode, arg);
                      break;
                  
                  case "PSCF":
                      int first = 0;                     
                      while (first < paragraphs.Length)
                      {
                          if (paragraphs[first].SectionNumber == section.SectionIndex)
                          {
                              index = first + 1;
                              return index.ToString();
                          }
                          first++;
                      }
                      result = "-1";
                      
                  break;
                  case "PSTF":
                      result = section.Text.PadRight(256).Substring(0, 255);
                  break;
                  case "PSCT":
                      int last = paragraphs.Length-1;
                      while (last >= 0)
                      {
                          if (paragraphs[last].SectionNumber == section.SectionIndex)
                          {
                              index = last + 1;
                              return index.ToString();
                          }
                          last--;
                      }
                      result = "-1";
                  break;
                  case "PSTT":
                      result = StringHelper.fcd(section.Text, 255);
                  break;
                  case "PSCJ":
                      result = section.ColumnSpacing;

                  break;
                  case "PSCP":
                      result = section.ColumnSeparator;

                  break;
                  case "PSW1":
                  case "PSW2": 
                  case "PSW3":
                  case "PSW4":
                  case "PSW5":
                  case "PSJ1":
                  case "PSJ2":
                  case "PSJ3":
                  case "PSJ4":
                      if (StringHelper.fcl(section.ColumnCount) >= 2)
                      {
                          colText = StringHelper.fat(code, 1);
                          xpath = "w:cols/w:col[" + colText + "]/@w:";
                          if (colText == "1") { xpath = "w:cols/w:col/@w:"; }

                          if (StringHelper.far(code, 3) == "PSW")
                          {
                              xpath = xpath + "w";
                          }
                          else
                          {
                              xpath = xpath + "space";
                          }

                          result = XmlQuery2.fep(section.SectionNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      }
                      else {
                          result = "NoSECTimes";
                      }
                      
                  break;
                  case "PSW0":
                      if (StringHelper.fcl(section.ColumnCount) >= 2)
                      {
                          
                              xpath = "w:cols/w:col/@w:w";
                              colText = XmlQuery2.fep(section.SectionNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                              if (XmlQuery2.fez(colText) == false)
                              {
                                  int firstWidth = StringHelper.fcl(colText);
                                xpath = "w:cols/w:col[2]/@w:w";
                                colText = XmlQuery2.fep(section.SectionNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                                int secondWidth = StringHelper.fcl(colText);
                                  if ((firstWidth - secondWidth) < 3 && (firstWidth - secondWidth) > -3)
                                  {
                                      result = "1";
                                  }
                                  else {
                                      result = "0";
                                  }
                                  
                              }
                              else {
                                  result = "1";
                              }
                              
                      }
                      else {
                          result = "NoSECTimes";
                      }
                  break;
                  case "PSPS":
                  result = section.PageCode;
                  break;
                  case "PSPW":
                  result = section.PageWidth;
                  break;
                  case "PSPH":
                  result = section.PageHeight;
                  break;
                  case "PSPO":
                  result = section.Orientation;
                  break;
                  case "PSPT":
                  result = section.MarginTop;
                  break;
                  case "PSPB":
                  result = section.MarginBottom;
                  break;
                  case "PSTB":
                      double top = StringHelper.fck(section.MarginTop);
                      double bottom = StringHelper.fck(section.MarginBottom);
                      if (top > bottom)
                      {
                          result = "1";
                      }
                      else if (top < bottom)
                      {
                          result = "-1";
                      }
                      else {
                          result = "0";
                      }
                  break;
                  case "PSPL":
                  result = section.MarginLeft;
                  break;
                  case "PSPR":
                  result = section.MarginRight;
                  break;
                  case "PSLR":
                      double left = StringHelper.fck(section.MarginLeft);
                      double right = StringHelper.fck(section.MarginRight);
                      if (left > right)
                      {
                          result = "1";
                      }
                      else if (left< right)
                      {
                          result = "-1";
                      }
                      else
                      {
                          result = "0";
                      }
                  break;
                  case "GUTT":
                  result = section.Gutter;
                  break;
                  case "GULO":
                      xpath = workDir + "word/settings.xml";
                      settingNode = XmlQuery2.fee(xpath, "w:settings/w:gutterAtTop", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      if (settingNode == null)
                      {
                          result = "LEFT";
                      }
                      else
                      {
                          result = "TOP";
                      }
                  break;
                  case "MIRR":
                      xpath = workDir + "word/settings.xml";
                      settingNode = XmlQuery2.fee(xpath, "w:settings/w:mirrorMargins", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      if (settingNode == null)
                      {
                          result = "noMirror";
                      }
                      else
                      {
                          result = "mirrorMargins";
                      }
                  break;
                  case "PRON":
                      xpath = workDir + "word/settings.xml";
                      settingNode = XmlQuery2.fee(xpath, "w:settings/w:printTwoOnOne", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      if (settingNode == null)
                      {
                          result = "noPrintOnOne";
                      }
                      else
                      {
                          result = "printTwoOnOne";
                      }
                  break;
                  case "MAHD":
                      result = section.HeaderDistance;

                  break;
                  case "MAFT":
                      result = section.FooterDistance;
                  break;

                  case "GDTP":
                      result = section.DocGridType;
                  break;
                  case "GDLP":
                      result = section.LinePitch;
                  break;
                  case "GDCS":
                      result = section.CharSpacing;
                  break;
                  case "NXML":
                      result = section.PageNumberStyle;
                  break;
                  case "NONS":
                      result = section.PageNumberFormat;
                  break;
                  case "NOSN":
                      result = section.PageNumberStart;
                  break;
                  case "PGBL":
                      result = section.BorderLeft;
                  break;
                  case "PGBR":
                      result = section.BorderRight;
                  break;
                  case "PGBT":
                      result = section.BorderTop;
                  break;
                  case "PGBB":
                      result = section.BorderBottom;
                  break;
                  
                              
              }

              return result;
        }



        private string GetDocumentValue(string code, string arg)
        {
            string result = "NDOCPRO";
            string xpath;
            string documentPath = workDir + "word/document.xml";

            switch (code)
            { 
                  case "TEXT":
                      result = XmlQuery2.feq(XmlQuery2.fec(documentPath),"");
                      xpath = "//@string";
                      XmlNodeList stringNodes = XmlQuery2.fed(documentPath, xpath);
                      foreach (XmlNode stringNode in stringNodes)
                      {
                          result = result + stringNode.InnerText + "/br";
                      }
                  break;
                  case "STBP":
                      string vmlNs = "urn:schemas-microsoft-com:vml";
                      string officeNs = "urn:schemas-microsoft-com:office:office";
                      xpath = "w:document/w:background/v:background/v:fill/@type";
                      result = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "v", vmlNs);
                      xpath = "w:document/w:background/v:background/v:fill/@o:title";
                      result = result + "-" + XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "v", vmlNs, "o", officeNs);
                  break;
                  case "STBT":
                      vmlNs = "urn:schemas-microsoft-com:vml";
                      officeNs = "urn:schemas-microsoft-com:office:office";
                      xpath = "w:document/w:background/v:background/v:fill/@o:title";
                      result = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "v", vmlNs, "o",officeNs);
                  break;
                  case "STPC":
                      vmlNs = "urn:schemas-microsoft-com:vml";
                      xpath = "w:document/w:background/v:background/v:fill/@r:id";
                      string relId = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "v", vmlNs, "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                      string relsPath = FileHelper.GetRelsPath(documentPath);
                      xpath = "r:Relationships/r:Relationship[@Id='" + relId + "']/@Target";
                      string target = XmlQuery2.fef(relsPath, xpath, "r", "http://schemas.openxmlformats.org/package/2006/relationships");
                      relsPath = FileHelper.ResolveRelativePath(relsPath, target);

                      result = new FileHelper().GetFileSizeText(relsPath);
                  break;
                  case "STCL":
                      xpath = "/w:document/w:background/@w:color";
                      result = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  break;
                  case "SXML":
                      xpath = "w:document/w:background";
                      XmlNode background = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.fel(background);
                  break;
                  case "PGTB":
                      ParagraphInfo[] tocParagraphs = ReadTocParagraphs();
                      StringBuilder tocText = new StringBuilder();
                      for (int i = 0; i < tocParagraphs.Length;i++) {
                          ParagraphInfo toc = tocParagraphs[i];                          
                          tocText.Append(toc.ParagraphText.Trim());
                          tocText.Append("-");
                      }
                      result = tocText.ToString();
                  break;
                  case "PGML":
                      xpath = "//w:p[w:hyperlink[starts-with(@w:anchor,'_Toc')]]|//w:p[w:r[w:instrText[starts-with(text(),'HYPERLINK')]] and w:r[w:instrText[contains(text(),'_Toc')]]]";
                      XmlNodeList tocNodes = XmlQuery2.fed(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      if (tocNodes == null)
                      {
                          return "NULL_docPartGallery1";
                      }
                      if (tocNodes[0] == null)
                      {
                          return "NULL_docPartGallery2";
                      }
                      if (tocNodes[0].ParentNode == null)
                      {
                          return "NULL_docPartGallery3";
                      }
                      result = ReadXml(tocNodes[0].ParentNode, arg);
                  break;
                  case "FIRS":
                      xpath = "//w:sectPr/w:titlePg";
                    XmlNode titlePage = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    if (titlePage != null)
                    {
                        result = "1";
                    }
                    else
                    {
                        result = "0";
                    }
                  break;
                  case "PAGE":
                  xpath = "w:document/w:body/w:p/w:r/w:br[@w:type='page']";
                  XmlNode pageBreak = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  if (pageBreak != null)
                  {
                      result = "1";
                  }
                  else
                  {
                      result = "0";
                  }
                  break;
                  case "CBSL":
                  case "CBST":
                  case "CBSR":
                  case "CBSB":


                      string side = "left";
                      StringBuilder border = new StringBuilder();
                      if (code == "CBST")
                      {
                          side = "top";
                      }
                      if (code == "CBSR")
                      {
                          side = "right";
                      }
                      if (code == "CBSB")
                      {
                          side = "bottom";
                      }
                      xpath = "w:document/w:body/w:sectPr/w:pgBorders/w:" + side;
                      XmlNode borderNode = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      side = XmlQuery2.feo(borderNode, "w:val");
                      border.Append("L");
                      border.Append(side);
                      side = XmlQuery2.feo(borderNode, "w:sz");
                      border.Append("-S");
                      border.Append(side);
                      side = XmlQuery2.feo(borderNode, "w:color");
                      border.Append("-C");
                      border.Append(side);
                      side = XmlQuery2.feo(borderNode, "w:themeColor");
                      border.Append("-T");
                      border.Append(side);
                      side = XmlQuery2.feo(borderNode, "w:themeShade");
                      border.Append("-H");
                      border.Append(side);
                      result = border.ToString();
                  break;
                  case "PICT":
                      result = "";
                      string mediaDir = workDir + "word/media";
                      if (Directory.Exists(mediaDir) == false)
                      {
                          return "NoMedia";
                      }

                      DirectoryInfo mediaInfo = new DirectoryInfo(mediaDir);
                      FileInfo[] files = mediaInfo.GetFiles("*.*");
                      for (int i = 0; i < files.Length; i++)
                      {
                          FileInfo file = files[i];
                          Console.WriteLine(file.FullName);
                          result = result + file.Name + new FileHelper().GetImageSizeInfo(file.FullName) + "-";
                      }


                  break;
                  case "THME":
                      documentPath = workDir + "word/theme/theme1.xml";
                      xpath = "a:theme";
                      XmlNode theme = XmlQuery2.fee(documentPath, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                      result = XmlQuery2.feo(theme, "name");
                  break;
                  case "STYL":
                      documentPath = workDir + "word/styles.xml";
                      xpath = "w:styles/w:docDefaults";
                      XmlNode docDefaults = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      xpath = "w:styles/w:style";
                      XmlNodeList styles = XmlQuery2.fed(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.fek(docDefaults) + "stylecount=" + styles.Count;

                  break;
                  case "VIEW":
                      documentPath = workDir + "word/settings.xml";
                      XmlNode view = XmlQuery2.fee(documentPath, "w:settings/w:view", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.feo(view, "w:val");
                      if (XmlQuery2.fez(result))
                      {
                          result = "pageView";
                      }
                  break;


            }

             
             
             return result;
        }



        private string GetDrawingValue(DrawingInfo drawing, string code, string arg)
        {
            string result = "NODrawingValue";
            if (drawing == null) {
                return result;
            }

            string wpNs = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
            string w14Ns = "http://schemas.microsoft.com/office/word/2010/wordml";
            string wpsNs = "http://schemas.microsoft.com/office/word/2010/wordprocessingShape";
            string picNs = "http://schemas.openxmlformats.org/drawingml/2006/picture";
            XmlNode node;
            string xpath;
            string relId, relsPath, target;

            switch (code) { 
                case "EXIS":
                    result = "EXIST";
                    break;
                case "SIZE":
                case "RATO":
                    xpath = "//a:blip/@r:embed";
                    relId = XmlQuery2.fep(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    relsPath = workDir + "word/document.xml";
                    relsPath = FileHelper.GetRelsPath(relsPath);
                    xpath = "r:Relationships/r:Relationship[@Id='" + relId + "']/@Target";
                    target = XmlQuery2.fef(relsPath, xpath, "r", "http://schemas.openxmlformats.org/package/2006/relationships");
                    relsPath = FileHelper.ResolveRelativePath(relsPath, target);
                    result = new FileHelper().GetImageSizeInfo(relsPath);
                    if (code == "RATO")
                    {
                        string sizePart = "";
                        for (int i = 0; i < result.Length; i++)
                        {
                            if (result[i] == 'W')
                            {
                                sizePart = result.Substring(i);
                            }
                        }
                        double ratio = 0;
                        if (sizePart.Length > 4)
                        {
                            int width = StringHelper.fcl(StringHelper.faz(sizePart, "W", "H"));
                            int height = StringHelper.fcl(StringHelper.faz(sizePart, "H", "S"));
                            if (height > 0)
                            {
                                ratio = width * 1.0 / height;
                            }
                        }
                        result = StringHelper.fcn(ratio);
                    }
                    break;
                case "NAME":
                    result = drawing.PictureName;
                    break;
                case "TEXT":
                    result = drawing.DrawingName;
                    break;
                case "PANO":
                    result = drawing.PageNumber.ToString();
                break;
                case "SPWT":
                    result = drawing.WrapType;
                break;
                case "SPAH":
                    node = XmlQuery2.feh(drawing.DrawingNode, "wp:" + drawing.AnchorKind + "/wp:extent", "wp", wpNs);
                    result = (StringHelper.fcl(XmlQuery2.feo(node, "cy")) / 3600).ToString();
                break;
                case "SPAW":
                    node = XmlQuery2.feh(drawing.DrawingNode, "wp:" + drawing.AnchorKind + "/wp:extent", "wp", wpNs);
                    result = (StringHelper.fcl(XmlQuery2.feo(node, "cx")) / 3600).ToString();

                break;
                case "SPLR":
                    node = XmlQuery2.feh(drawing.DrawingNode, "wp:" + drawing.AnchorKind + "/wp:positionH", "wp", wpNs);
                    result = XmlQuery2.feo(node, "relativeFrom");
                break;
                case "SPLP":
                    node = XmlQuery2.feh(drawing.DrawingNode, "wp:" + drawing.AnchorKind + "/wp:positionH", "wp", wpNs);
                    result = (StringHelper.fcl(XmlQuery2.fep(node, "wp:posOffset", "wp", wpNs)) / 3600).ToString();
                break;
                case "SPTR":
                    node = XmlQuery2.feh(drawing.DrawingNode, "wp:" + drawing.AnchorKind + "/wp:positionV", "wp", wpNs);
                    result = XmlQuery2.feo(node, "relativeFrom");
                break;
                case "SPTP":
                    node = XmlQuery2.feh(drawing.DrawingNode, "wp:" + drawing.AnchorKind + "/wp:positionV", "wp", wpNs);
                    result = (StringHelper.fcl(XmlQuery2.fep(node, "wp:posOffset", "wp", wpNs))/ 3600).ToString();
                break;
                case "GFDM":
                case "GFLO":
                case "GFQS":
                case "GFCS":
                    string dgmNs = "http://schemas.openxmlformats.org/drawingml/2006/diagram";
                    xpath = "wp:" + drawing.AnchorKind + "/a:graphic/a:graphicData/dgm:relIds";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "wp", wpNs, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "dgm", dgmNs);
                    if (node == null) {
                        return "NOTUSHI";
                    }
                    string relAttribute = "r:" + code.Substring(2,2).ToLower();
                    relId = XmlQuery2.feo(node, relAttribute);
                    relsPath = workDir + "word/document.xml";
                    relsPath = FileHelper.GetRelsPath(relsPath);

                    xpath = "r:Relationships/r:Relationship[@Id='" + relId + "']/@Target";
                    target = XmlQuery2.fef(relsPath, xpath, "r", "http://schemas.openxmlformats.org/package/2006/relationships");
                    relsPath = FileHelper.ResolveRelativePath(relsPath, target);
                    node = XmlQuery2.fec(relsPath);
                    result = XmlQuery2.fek(node);

                break;
                case "CHAR":


                    string chartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";
                    xpath = "wp:" + drawing.AnchorKind + "/a:graphic/a:graphicData/c:chart";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "wp", wpNs, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "c", chartNs);
                   
                    if (node == null) {
                        return "NOCHART";
                    }

                    relId = XmlQuery2.feo(node, "r:id");
                    relsPath = workDir + "word/document.xml";
                    relsPath = FileHelper.GetRelsPath(relsPath);

                    xpath = "r:Relationships/r:Relationship[@Id='" + relId + "']/@Target";
                    target = XmlQuery2.fef(relsPath, xpath, "r", "http://schemas.openxmlformats.org/package/2006/relationships");
                    relsPath = FileHelper.ResolveRelativePath(relsPath, target);
                    node = XmlQuery2.fec(relsPath);
                    result = XmlQuery2.fek(node);

                break;
                
                case "EFCT":
                    xpath = "wp:" + drawing.AnchorKind + "/a:graphic/a:graphicData/pic:pic/pic:spPr";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "wp", wpNs, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "pic", picNs);
                    result = ReadXml(node, arg);

                    break;
                case "TXML":
                    node = drawing.DrawingNode;
                    if (node.ParentNode != null)
                    {
                        if (node.ParentNode.LocalName == "p")
                        {
                            node = node.ParentNode;
                        }
                        else if (node.ParentNode.ParentNode != null && node.ParentNode.ParentNode.LocalName == "p")
                        {
                            node = node.ParentNode.ParentNode;
                        }
                    }
                    result = ReadXml(node,arg);

                break;
                case "SXML":
                    node = drawing.DrawingNode;
                    result = ReadXml(node, arg);

                break;
                case "ESTY":
                    xpath = "wp:anchor/a:graphic/a:graphicData/wps:wsp/wps:txbx/w:txbxContent/w:p";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "wp", wpNs, "wps", wpsNs, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    result = XmlQuery2.fel(node);
                      
                break;
                case "SPFF":
                    xpath = "a:graphic/a:graphicData/wps:wsp/wps:spPr/a:solidFill/a:*[contains(name(),'Clr')]";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main","wps",wpsNs);
                    result = XmlQuery2.feo(node, "val");
                break;
                case "SPFC":
                    xpath = "a:graphic/a:graphicData/wps:wsp/wps:spPr/a:solidFill";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "wps", wpsNs);
                    result = XmlQuery2.fel(node);
                break;
                case "BLIP":
                    xpath = "a:graphic/a:graphicData/wps:wsp/wps:spPr/a:blipFill";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "wps", wpsNs);
                    if (node == null) { result = "0"; } else{ result = "1"; }
                break;
                case "EPGF":
                    xpath = "wps:spPr/a:gradFill";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "wps", wpsNs);
                    result = XmlQuery2.fel(node);
                break;
                case "ERGF":
                    xpath = "w:rPr/w14:textFill/w14:gradFill";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "w14",w14Ns);
                    result = XmlQuery2.fel(node);
                break;
                case "EPSO":
                    xpath = "a:effectLst/a:outerShdw";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    result = XmlQuery2.fel(node);

                break;
                case "ERSO":
                    xpath = "w:rPr/w14:shadow";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "w14", w14Ns);
                    result = XmlQuery2.fel(node);

                break;
                case "EPSI":
                    xpath = "a:effectLst/a:innerShdw";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    result = XmlQuery2.fel(node);
                break;
                case "ERSI":
                    xpath = "w:rPr/w14:shadow";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "w14", w14Ns);
                    result = XmlQuery2.fel(node);
                break;
                case "EPER":
                    xpath = "a:effectLst/a:reflection";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    result = XmlQuery2.fel(node);
                break;
                case "ERER":
                    xpath = "w:rPr/w14:reflection";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "w14", w14Ns);
                    result = XmlQuery2.fel(node);
                break;
                 case "EPGL":
                    xpath = "a:effectLst/a:glow";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    result = XmlQuery2.fel(node);
                break;
                case "ERGL":
                    xpath = "w:rPr/w14:glow";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "w14", w14Ns);
                    result = XmlQuery2.fel(node);
                break;
                case "EDGE":
                    xpath = "a:effectLst/a:softEdge";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    result = XmlQuery2.feo(node, "rad");
                break;
                case "EDTP":
                    xpath = "a:effectLst/a:softEdge";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    if (node == null) { result = "0"; } else{ result = "softEdge"; }
                break;
                case "ERWP":
                    xpath = "a:prstTxWarp";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    result = XmlQuery2.feo(node, "prst");
                break;
                case "EPBT":
                    xpath = "a:sp3d/a:bevelT";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    result = XmlQuery2.fel(node);
                break;
                case "ERBT":
                    xpath = "w14:props3d/w14:bevelT";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w14", w14Ns);
                    result = XmlQuery2.fel(node);
                break;
                case "EP3D":
                    xpath = "a:scene3d/a:camera";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    result = XmlQuery2.fel(node);
                break;
                case "ER3D":
                    xpath = "wps:bodyPr/a:scene3d/a:camera";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main","wps",wpsNs);
                    result = XmlQuery2.fel(node);
                break;
                case "SPLW":
                    xpath = "wps:spPr/a:ln|pic:spPr/a:ln";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main","wps",wpsNs,"pic",picNs);
                    result = XmlQuery2.feo(node, "w");
                    break;
                case "SPLL":
                    xpath = "wps:spPr/a:ln/a:prstDash|pic:spPr/a:ln/a:prstDash";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "wps", wpsNs,"pic",picNs);
                    result = XmlQuery2.feo(node, "val");
                    if (XmlQuery2.fez(result)) { result = "solid"; }
                break;
                case "SPLF":
                    xpath = "wps:spPr/a:ln/a:solidFill/a:*[contains(name(),'Clr')]|pic:spPr/a:ln/a:solidFill/a:*[contains(name(),'Clr')]";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "wps", wpsNs, "pic", picNs);
                    result = XmlQuery2.feo(node, "val");
                break;
                case "SPLC":
                    xpath = "wps:spPr/a:ln/a:solidFill|pic:spPr/a:ln/a:solidFill";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "wps", wpsNs, "pic", picNs);
                    result = XmlQuery2.fel(node);
                break;
                case "SRLW":
                    xpath = "w14:textOutline";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "w14", w14Ns);
                    result = XmlQuery2.feo(node, "w14:w");
                break;
                case "SRLL":
                    xpath = "w14:textOutline/w14:prstDash";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "w14", w14Ns);
                    result = XmlQuery2.feo(node, "w14:val");
                break;
                case "SRLF":
                    xpath = "w14:textOutline/w14:solidFill/w14:*[contains(name(),'Clr')]";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w14", w14Ns);
                    result = XmlQuery2.feo(node, "w14:val");
                break;
                case "SRLC":
                    xpath = "w14:textOutline/w14:solidFill";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "w14", w14Ns);
                    result = XmlQuery2.fel(node);
                break;
                case "SPSI":
                    xpath = "wp:" + drawing.AnchorKind + "/a:graphic/a:graphicData/wps:wsp/wps:spPr/a:ln/a:noFill";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "wp", wpNs, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "wps", wpsNs);
                    if (node == null) { result = "1"; } else{ result = "0"; }
                break;
                case "SPSH":
                    xpath = "a:graphic/a:graphicData/wps:wsp/wps:spPr/a:noFill";
                    node = XmlQuery2.feh(drawing.DrawingNode, xpath, "wp", wpNs, "a", "http://schemas.openxmlformats.org/drawingml/2006/main", "wps", wpsNs);
                    if (node == null) { result = "1"; } else{ result = "0"; }
                break;

                default:
                    result = "zxrdelseconditon";
                    break;
                              
              }

             if (result == "zxrdelseconditon" && code.Substring(0, 2) == "PF")
             {
                 XmlNode paraProps =  XmlQuery2.feh(drawing.DrawingNode, "w:pPr", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                 result = GetParaValue(paraProps, code);
             }

             if (result == "zxrdelseconditon" && code.Substring(0, 2) == "FT")
             {
                 XmlNode textNode = XmlQuery2.feh(drawing.DrawingNode, "w:r/w:t", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                 if (textNode == null)
                 {
                     node = XmlQuery2.feh(drawing.DrawingNode, "w:pPr/w:rPr", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                 }
                 else
                 {
                     node = XmlQuery2.fej(textNode.ParentNode, "rPr");
                 }

                 result = GetFontValue(node, code);
             }

            return result;
        }


        private string GetHeaderFooterValue(string key, string kind, string code, string arg) {
            
            string xpath;
            string documentPath = workDir + "word/document.xml";
            XmlNode partNode;
            string partKind = kind.Substring(0, 3);
            int sectionNo = StringHelper.fcl(kind.Substring(3, 1));
            if (sectionNo <= 0) { sectionNo = 1; }
            SectionProperties[] sections = ReadSections();
            SectionProperties section = new SectionProperties();
            if (sections.Length >= sectionNo)
            {
                section = sections[sectionNo - 1];
            }
            else {
                return "NoReference_sec" + sectionNo;
            }
            HeaderFooterRefs refs = new HeaderFooterRefs();
            refs = section.FooterRefs;
            if (partKind == "HEA")
            {
                refs = section.HeaderRefs;
            }
            string relId = refs.DefaultHeaderId;
            if (key.Substring(4, 1) == "1")
            {
                relId = refs.FirstHeaderId;
            }
            if (key.Substring(4, 1) == "2")
            {
                relId = refs.EvenHeaderId;
            }
          
            string partPath = FileHelper.GetRelsPath(documentPath);
            xpath = "r:Relationships/r:Relationship[@Id='" + relId + "']/@Target";
            string target = XmlQuery2.fef(partPath, xpath, "r", "http://schemas.openxmlformats.org/package/2006/relationships");
            partPath = FileHelper.ResolveRelativePath(partPath, target);
            
                if (code == "TXML")
                {

                    xpath = "w:ftr";
                    if (partKind == "HEA") {
                        xpath = "w:hdr";
                    }
                    partNode = XmlQuery2.fee(partPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    return ReadXml(partNode, arg);
                }

             if (key.Length < 9)
                 {
                     return "TOOSHORT";
                 }

                 key = key.Substring(5);

                 return GetHeaderFooterPartValue(partPath, key, code, partKind, arg);
                 
        }
        private string GetHeaderFooterPartValue(string partPath, string query, string code, string partKind, string arg)
        {
            string result = "NOSheet*";
            string key = StringHelper.fas(query, "|");
            string kind = key.Substring(0, 4);
            string xpath;
            XmlNode node;

            switch (kind)
            { 
                  case "SHAP":
                      DrawingInfo[] partDrawings = ReadDrawings(partPath);
                      if (code == "LIST") {
                          if (partDrawings == null || partDrawings.Length==0)
                          {
                              result = FileHelper.ReadAllText(partPath, "GB2312", "\r\n");
                          }
                          else
                          {
                              StringBuilder listText = new StringBuilder();
                              for (int i = 0; i < partDrawings.Length; i++) {
                                  listText.Append(i+1);
                                  listText.Append("-");
                                  listText.Append(partDrawings[i].DrawingId);
                                  listText.Append("-nm");
                                  listText.Append(partDrawings[i].DrawingName);
                                  listText.Append("-pic");
                                  listText.Append(partDrawings[i].PictureName);
                                  listText.Append("-wt");
                                  listText.Append(partDrawings[i].WrapType);
                                  listText.Append("=");
                              }
                              result = listText.ToString();
                          }

                          return result;

                      }


                      if (partDrawings == null || partDrawings.Length == 0)
                      {
                          result = "NOHEADSHAP";
                          return result;
                      }
                     
                      DrawingInfo drawing = null;

                      if (key.Substring(4, 1) == "A")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingByPictureName(shapeArg, partDrawings);
                      }
                      else if (key.Substring(4, 1) == "B")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingByName(shapeArg, partDrawings);
                      }
                      else if (key.Substring(4, 1) == "C")
                      {
                          int shapeId = StringHelper.fcl(key.Substring(5));
                          drawing = FindDrawingById(shapeId, partDrawings);
                      }
                      else if (key.Substring(4, 1) == "D")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingNotInIds(shapeArg, partDrawings);
                      }
                      else if (key.Substring(4, 1) == "F")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingBySize(shapeArg, partDrawings);
                      }
                      else if (key.Substring(4, 1) == "K")
                      {
                          string shapeArg = key.Substring(5);
                          drawing = FindDrawingByExtent(shapeArg, partDrawings);
                      }
                      else {
                          int shapeIndex = StringHelper.fcl(key.Substring(4));
                          if (shapeIndex > partDrawings.Length)
                          {
                              drawing = null;
                          }
                          else {
                              drawing = partDrawings[shapeIndex-1];
                          }
                          
                      }

                      if (drawing == null)
                      {
                          result = "NoHeadShap";
                          return result;
                      }

                      result = GetDrawingValue(drawing, code, arg);
                  break;
                  case "PAGE":
                  switch (code)
                  {
                      case "EXIS":
                          xpath = "//w:docPartObj/w:docPartGallery/@w:val";
                          result = XmlQuery2.fef(partPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                          if (XmlQuery2.fez(result) && StringHelper.fbd(FileHelper.ReadAllText(partPath, "GB2312", "")).IndexOf(">PAGE\\*MERGEFORMAT</w:instrText>") > 0)
                          {
                              result = "Page Numbers (Bottom of Page)";
                              if (partKind == "HEA")
                              {
                                  result = "Page Numbers (Top of Page)";
                              }
                          }
                          break;
                      case "ALIG":
                          xpath = "//w:sdtContent/w:p/w:pPr/w:jc/@w:val";
                            result = XmlQuery2.fef(partPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                            if (XmlQuery2.fez(result)) {
                               xpath = "//w:drawing/wp:anchor/wp:positionH/wp:align";
                               string wpNs = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
                               result = XmlQuery2.fef(partPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "wp", wpNs);
                            }
                          if (XmlQuery2.ffa(result) == true) {
                              result = "left";
                          }
                          break;
                      case "TEXT":
                          xpath = "//w:sdtContent";
                          XmlNode content = XmlQuery2.fee(partPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                          result = XmlQuery2.feq(content, "");
                          if (XmlQuery2.ffa(result)) { result = "NoHFText"; }
                          break;
                      
                  }

                   break;
                  case "MARK":
                      xpath = "//w:hdr/w:p/w:r/w:pict";
                      XmlNode markNode = XmlQuery2.fee(partPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      markNode = XmlQuery2.fej(markNode, "shape");
                      result = ReadXml(markNode, arg);
                  break;
                  case "PATX":
                  case "PAPF":
                      string searchWord = key.Substring(4);
                      ParagraphInfo[] partParagraphs;
                      if (partPath.IndexOf("header") >= 0)
                      {
                          xpath = "//w:hdr/w:p";
                          partParagraphs = ReadParagraphs(partPath, xpath);

                      }
                      else {
                          xpath = "//w:ftr/w:p";
                          partParagraphs = ReadParagraphs(partPath, xpath);
                      }

                      if (partParagraphs == null) {
                          result = "NoHFTEXTS";
                          break;
                      }
                      
                      int found = FindParagraphByText(searchWord, partParagraphs);


                      ParagraphInfo paragraph = partParagraphs[found];
                      if (paragraph == null) {
                          result = "NoHFTEXT";
                          break;
                      }
                      if (paragraph.ParagraphNode == null)
                      {
                          result = "NoWPNode";
                          break;
                      }
                      if (code == "TEXT")
                      {
                          return paragraph.ParagraphText;
                      }
                      if (code.Substring(0, 2) == "PF")
                      {
                          XmlNode paraProps = XmlQuery2.fej(paragraph.ParagraphNode, "pPr");
                          result = GetParaValue(paraProps, code);
                      }

                      if (code.Substring(0, 2) == "FT")
                      {
                          node = XmlQuery2.feh(paragraph.ParagraphNode, "w:r/w:t", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                          if (node == null)
                          {
                              return "NoParentNode";
                          }
                          else
                          {
                              node = XmlQuery2.fej(node.ParentNode, "rPr");
                          }
                          result = GetFontValue(node, code);
                      }

                  break;
                  case "MPRK":
                     xpath = "//w:pict/v:shape/v:imagedata/@r:id";
                     string vmlNs = "urn:schemas-microsoft-com:vml";
                      string relId = XmlQuery2.fef(partPath,xpath,"w","http://schemas.openxmlformats.org/wordprocessingml/2006/main","v",vmlNs,"r","http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                      string relsPath = FileHelper.GetRelsPath(partPath);
                      xpath = "r:Relationships/r:Relationship[@Id='" + relId + "']/@Target";
                    string target = XmlQuery2.fef(relsPath,xpath,"r","http://schemas.openxmlformats.org/package/2006/relationships");
                    relsPath = FileHelper.ResolveRelativePath(relsPath, target);
                    result = new FileHelper().GetFileSizeText(relsPath);
                  break;
                  
                              
              }

             return result;
        }
        private string GetCellValue(XmlNode cell, string code, string arg, string query) {
            string result = "NCEL";
            XmlNode node;
            switch (code)
            {
                  case "CETB":
                      node = XmlQuery2.feh(cell, "w:p/w:pPr/w:jc", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.feo(node, "w:val");

                  break;
                  case "CETC":
                      node = XmlQuery2.feh(cell, "w:tcPr/w:vAlign", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.feo(node, "w:val");
                  break;
                  case "CETW":
                      node = XmlQuery2.feh(cell, "w:tcPr/w:tcW", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.feo(node, "w:w");
                  break;
                  case "CEWS":
                      node = XmlQuery2.feh(cell, "w:tcPr/w:tcW", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.feo(node, "w:type");
                  break;
                  case "CETH":
                      node = XmlQuery2.feh(cell.ParentNode, "w:trPr/w:trHeight", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.feo(node, "w:val");
                  break;
                  case "CEHS":
                      node = XmlQuery2.feh(cell.ParentNode, "w:trPr/w:trHeight", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main"); 
                      result = XmlQuery2.feo(node, "w:hRule");
                  break;
                  case "PROP":
                  result = XmlQuery2.fek(cell);
                  break;
                  case "MERG":
                      node = XmlQuery2.feh(cell, "w:tcPr/w:vMerge", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      if (node == null)
                      {
                          result = "0";
                      }
                      else {
                          result = "1";
                      }
                   break;  
                  case "MGST":
                      node = XmlQuery2.feh(cell, "w:tcPr/w:vMerge", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.feo(node, "w:val");
                   break;
                  case "TXML":
                      result = ReadXml(cell, arg);
                  break;
                  case "CETE":
                      node = XmlQuery2.feh(cell, "w:tcPr/w:shd", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = ReadXml(node, arg);
                  break;



                  case "CBSL":
                  case "CBSR":
                  case "CBST":
                  case "CBSB":
                  case "CBSH":
                  case "CBSV":

                case "CBWL":
                case "CBWR":
                case "CBWT":
                case "CBWB":
                case "CBWH":
                case "CBWV":

                case "CBCL":
                case "CBCR":
                case "CBCT":
                case "CBCB":
                case "CBCH":
                case "CBCV":
                 
                 
                  case "MARL":
                  case "MART":
                  case "MARR":
                  case "MARB":
                      string attribute = "val";
                      string group = "tcBorders";
                      if (code.Substring(2, 1) == "W")
                      {
                          attribute = "sz";
                      }
                      if (code.Substring(2, 1) == "C")
                      {
                          attribute = "color";
                      }
                      if (code.Substring(0, 2) == "MA")
                      {
                          attribute = "w";
                          group = "tcMar";
                      }
                      string side = "left";
                      if (code.Substring(3, 1) == "R")
                      {
                          side = "right";
                      }
                      if (code.Substring(3, 1) == "T")
                      {
                          side = "top";
                      }
                      if (code.Substring(3, 1) == "B")
                      {
                          side = "bottom";
                      }
                      if (code.Substring(3, 1) == "H")
                      {
                          side = "insideH";
                      }
                      if (code.Substring(3, 1) == "V")
                      {
                          side = "insideV";
                      }

                      string xpath = "w:tcPr/w:" + group + "/w:" + side;
                      node = XmlQuery2.feh(cell, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.feo(node, "w:" + attribute);
                      if (node == null || XmlQuery2.fez(result)) {

                          string tableQuery = query.Replace("CELL", "TABL");
                          result = QueryValue(tableQuery, code);

                      }

                      if (XmlQuery2.fez(result)) {
                          if (code.Substring(2, 1) == "W") {
                              result = "4";
                          }

                          if (code.Substring(2, 1) == "C")
                          {
                              result = "auto";
                          }
                          if (code.Substring(2, 1) == "S")
                          {
                              result = "single";
                          }
                      }

                      break;                              
              }

              return result;

        }
        private string GetTableValue(string code, string tablePath, int tableNo, int row, int col, string arg)
        {
            string result = "NoTableInfo";
            string xpath = "";
            string documentPath = workDir + "word/document.xml";
            XmlNode node = null;
            switch (code)
            { 
                  case "PROP":
                  xpath = tablePath;
                  node = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  result = XmlQuery2.fek(node);
                  break;
                  case "TXML":
                  xpath = tablePath;
                  node = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  result = ReadXml(node, arg);
                  break;
                  case "TBTW":
                  xpath = tablePath + "/w:tblGrid/w:gridCol[" + col + "]/@w:w";
                  result = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  break;
                  case "TBWT":
                  xpath = tablePath + "/w:tblPr/w:tblW/@w:type";
                  result = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  break;
                  case "COEQ":
                  int widthTableNo = StringHelper.fcl(StringHelper.faz(tablePath,"[","]"));
                  string firstColQuery = "TABL" + widthTableNo + "01" + StringHelper.fcc(row, 2);
                  string secondColQuery = "TABL" + widthTableNo + "01" + StringHelper.fcc(col, 2);
                  double firstWidth = StringHelper.fck(QueryValue(firstColQuery, "TBTW"));
                  double secondWidth = StringHelper.fck(QueryValue(secondColQuery, "TBTW"));

                  if (firstWidth == 0) {
                      firstWidth = 100;
                  }
                  double widthDiff = Math.Abs(firstWidth - secondWidth);

                  if (widthDiff < 10 || widthDiff / firstWidth < 0.005)
                  {
                      result = "0";
                      break;
                  }

                  if (firstWidth > secondWidth) {
                      result = "1";
                      break;
                  }

                  result = "-1";

                  break;
                  case "TBTH":
                  xpath = tablePath + "/w:tr[" + row + "]/w:trPr/w:trHeight/@w:val";
                  result = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  break;
                  case "TBHT":
                  xpath = tablePath + "/w:tr[" + row + "]/w:trPr/w:trHeight/@w:hRule";
                  result = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  break;
                  case "COEH":
                  int heightTableNo = StringHelper.fcl(StringHelper.faz(tablePath, "[", "]"));
                  string firstRowQuery = "TABL" + heightTableNo + StringHelper.fcc(row, 2) + "01";
                  string secondRowQuery = "TABL" + heightTableNo + StringHelper.fcc(col, 2) + "01";
                  double firstHeight = StringHelper.fck(QueryValue(firstRowQuery, "TBTH"));
                  double secondHeight = StringHelper.fck(QueryValue(secondRowQuery, "TBTH"));

                  if (firstHeight == 0) {
                      firstHeight = 100;
                  }
                  double heightDiff = Math.Abs(firstHeight - secondHeight);

                  if (heightDiff < 10 || heightDiff / firstHeight < 0.005)
                  {
                      result = "0";
                      break;
                  }
                  if (firstHeight > secondHeight)
                  {
                      result = "1";
                      break;
                  }

                  result = "-1";

                  break;
                  case "TBAL":
                  xpath = tablePath + "/w:tblPr/w:jc/@w:val";
                  result = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  break;
                  case "HEAD":
                  xpath = tablePath + "/w:tr/w:trPr/w:tblHeader";
                  node = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                   if (node != null) {
                      result = "1";
                      break;
                  }

                   result = "0";
                  break;
                  case "BORD":
                  xpath = tablePath + "/w:tblPr/w:tblBorders";
                  node = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                  result = XmlQuery2.fek(node);
                  break;
                  case "CBSL":
                  case "CBST":
                  case "CBSR":
                  case "CBSB":
                  case "CBSH":
                  case "CBSV":

                  case "CBWL":
                  case "CBWT":
                  case "CBWR":
                  case "CBWB":
                  case "CBWH":
                  case "CBWV":

                  case "CBCL":
                  case "CBCT":
                  case "CBCR":
                  case "CBCB":
                  case "CBCH":
                  case "CBCV":

                  case "MARL":
                  case "MART":
                  case "MARR":
                  case "MARB":

                      string attribute = "val";
                      string group = "tblBorders";
                      if (code.Substring(2, 1) == "W")
                      {
                          attribute = "sz";
                      }
                      if (code.Substring(2, 1) == "C")
                      {
                          attribute = "color";
                      }
                      if (code.Substring(0, 2) == "MA")
                      {
                          attribute = "w";
                          group = "tblCellMar";
                      }
                      string side = "left";
                      if (code.Substring(3, 1) == "R")
                      {
                          side = "right";
                      }
                      if (code.Substring(3, 1) == "T")
                      {
                          side = "top";
                      }
                      if (code.Substring(3, 1) == "B")
                      {
                          side = "bottom";
                      }
                      if (code.Substring(3, 1) == "H")
                      {
                          side = "insideH";
                      }
                      if (code.Substring(3, 1) == "V")
                      {
                          side = "insideV";
                      }
                    xpath = tablePath + "/w:tblPr/w:" + group + "/w:" + side + "/@w:" + attribute;
                    node = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    result = XmlQuery2.fek(node);

                    break;

                  case "STYL":
                      xpath = tablePath + "/w:tblPr/w:tblStyle";
                      node = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      string styleId = XmlQuery2.feo(node, "w:val");

                      documentPath = workDir + "word/styles.xml";
                      xpath = "w:styles/w:style[@w:styleId='" + styleId + "']/w:name/@w:val";
                      result = XmlQuery2.fef(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      break;
                  case "TBTE":
                      xpath = tablePath + "/w:tblPr/w:shd";
                      node = XmlQuery2.fee(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                      result = XmlQuery2.fek(node);
                      break;
                  case "ROCT":
                      xpath = tablePath + "/w:tr";
                      int rowCount = XmlQuery2.fed(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main").Count;
                      result = rowCount.ToString();
                  break;
                  case "COCT":
                      xpath = tablePath + "/w:tr[" + row + "]/w:tc";
                      int cellCount = XmlQuery2.fed(documentPath, xpath, "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main").Count;
                      result = cellCount.ToString();
                  break;
                  case "DARO":

                      int rows = StringHelper.fcl(GetTableValue("ROCT", tablePath, tableNo, row, col,arg));
                      string colText = StringHelper.fcc(row, 2);
                      string cellPrefix = "CELL" + tableNo;
                      int matchRow = 1;
                      for (int r = 1; r <= rows; r++)
                      {
                          if (QueryValue(cellPrefix + StringHelper.fcc(r, 2) + colText, "TEXT").IndexOf(arg) >= 0)
                          {
                              matchRow = r;
                              break;
                          }
                      }
                      cellPrefix = "CELL" + tableNo + StringHelper.fcc(matchRow, 2) + StringHelper.fcc(col, 2);
                      result = QueryValue(cellPrefix, "TEXT");


                  break;
                  case "DROW":

                      int cells = StringHelper.fcl(GetTableValue("COCT", tablePath, tableNo, row, col,arg));
                      StringBuilder rowText = new StringBuilder();
                      string rowPrefix = "CELL" + tableNo + StringHelper.fcc(row, 2);
                      for (int c = 1; c <= cells; c++)
                      {
                          rowText.Append(QueryValue(rowPrefix + StringHelper.fcc(c, 2), "TEXT"));
                          rowText.Append("-");
                      }
                      result = rowText.ToString();


                  break;
                  case "DCOL":

                      int allRows = StringHelper.fcl(GetTableValue("ROCT", tablePath, tableNo, row, col,arg));
                      StringBuilder columnText = new StringBuilder();
                      string tablePrefix = "CELL" + tableNo;
                      string colSuffix = StringHelper.fcc(col, 2);
                      for (int r = 1; r <= allRows; r++)
                      {
                          columnText.Append(QueryValue(tablePrefix + StringHelper.fcc(r, 2) + colSuffix, "TEXT"));
                          columnText.Append("-");
                      }
                      result = columnText.ToString();

                  break;

            }

            return result;
        }





        public string ExportDrawingList(string docxPath)
        {
            StringBuilder report = new StringBuilder();
            report.Append("序号");
            report.Append("\t");
            report.Append("CID");
            report.Append("\t");
            report.Append("B图名");
            report.Append("\t");
            report.Append("A原名");
            report.Append("\t");
            report.Append("段落号");
            report.Append("\t");
            report.Append("大小");
            report.Append("\t");
            report.Append("环绕方式");
            report.Append("\r\n");

            if (OpenDocument(docxPath) == false)
            {
                return "错误！";            
            }
            if (drawings == null) {
                drawings = ReadDrawings(workDir + "word/document.xml");
            }
            DrawingInfo[] items = drawings;

            for (int i = 0; items != null && i < items.Length; i++) {
                report.Append((i + 1).ToString());
                report.Append("\t");
                report.Append(items[i].DrawingId);
                report.Append("\t");
                report.Append(items[i].DrawingName);
                report.Append("\t");
                report.Append(items[i].PictureName);
                report.Append("\t");
                report.Append(items[i].PageNumber);
                report.Append("\t");
                report.Append(GetDrawingValue(items[i], "SIZE", ""));
                report.Append("\t");
                report.Append(items[i].WrapType);
                report.Append("\r\n");


            }

            CloseDocument();

            return report.ToString();
        }
            




        public string GetFieldValue(string docxPath, string query, string field)
        {
           
            if (OpenDocument(docxPath) == false)
            {
                return "错误！";
            }

            string value = QueryValue(query, field);
                       
            CloseDocument();
            return value;
        }

        private List<string> ReadBatch(List<RecordItem> items, string docxPath, int mode)
        { 
            if (OpenDocument(docxPath) == false)
            {
                return StringHelper.fbl(items.Count, lastError);
            }

            List<string> values = new List<string>();

            string value;
            foreach (RecordItem item in items)
            {
                value = QueryValue(item.Source, item.Target);
                values.Add(value);
            }

            CloseDocument();

            return values;
        }


        public List<string> ReadBatchFromText(string docxPath, string text, int mode)
        {
            List<RecordItem> items = RecordItem.ParseList(text, '◎');
            return ReadBatch(items, docxPath, mode);
        }

        private class SectionProperties
        {
            public XmlNode SectionNode { get; set; }
            public int SectionIndex { get; set; }
            public string Text { get; set; }
            public HeaderFooterRefs HeaderRefs { get; set; }
            public HeaderFooterRefs FooterRefs { get; set; }
            public string PageCode { get; set; }
            public string PageWidth { get; set; }
            public string PageHeight { get; set; }
            public string Orientation { get; set; }
            public string MarginTop { get; set; }
            public string MarginRight { get; set; }
            public string MarginBottom { get; set; }
            public string MarginLeft { get; set; }
            public string HeaderDistance { get; set; }
            public string FooterDistance { get; set; }
            public string Gutter { get; set; }
            public string ColumnLayout { get; set; }
            public string ColumnCount { get; set; }
            public string ColumnSpacing { get; set; }
            public string ColumnWidths { get; set; }
            public string ColumnSeparator { get; set; }
            public string DifferentFirstPage { get; set; }
            public string DocGridType { get; set; }
            public string LinePitch { get; set; }
            public string CharSpacing { get; set; }
            public string PageNumberStyle { get; set; }
            public string PageNumberFormat { get; set; }
            public string PageNumberStart { get; set; }
            public string BorderLeft { get; set; }
            public string BorderRight { get; set; }
            public string BorderTop { get; set; }
            public string BorderBottom { get; set; }
        }

        private class HeaderFooterRefs
        {
            public string DefaultHeaderId { get; set; }
            public string FirstHeaderId { get; set; }
            public string EvenHeaderId { get; set; }
        }




        private class ParagraphInfo
        {
            private string paragraphText = "";
            public string ParagraphText
            {
                get { return paragraphText; }
                set { paragraphText = value; }
            }

            public XmlNode ParagraphNode { get; set; }
            public int PictureNumber { get; set; }
            public int SectionNumber { get; set; }
        }

        private class DrawingInfo
        {
            public int DrawingId { get; set; }
            public int PageNumber { get; set; }
            public string DrawingName { get; set; }
            public string PictureName { get; set; }
            public XmlNode DrawingNode { get; set; }
            public string WrapType { get; set; }
            public string AnchorKind { get; set; }
        }


    }
}
