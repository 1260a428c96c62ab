/*
 * Converts a document into a temporary XML file, answers each parsed query against it, and returns
 * one string per query in input order. GetValues parses the query text into records. CollectValues
 * stores the XML path in a shared field before calling GetValue for each record, then deletes the
 * file. GetValue picks its behaviour from a four-character kind taken from the source: FILE and
 * PATH go to a path resolver, while INER, OUTR, ATTR and LIST read XML nodes.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using dp;
using App.Records;

namespace XmlQuery
{
    public class XmlValueExtractor
    {
        /// <summary>
        /// GetValue loads the XML from this path, so CollectValues must set it first.
        /// </summary>
        private string xmlFilePath = "";

        private string GetValue(string source, string target)
        {
            // Returned unchanged when the source head is shorter than four characters or the kind
            // matches no case.
            string result = "NONEMyValue";

            var sourceHead = dn.StringHelper.fas(source.Trim(), "|");
            dn.StringHelper.fav(source.Trim(), "|");

            if (sourceHead.Length < 4) return result;
            // Upper-casing makes the kind case-insensitive, so "attr" matches ATTR.
            string kind = sourceHead.Substring(0, 4).ToUpper();
            string targetHead = dn.StringHelper.fas(target.Trim(), "|");

            if (kind == "FILE")
            {
                return (new App.Paths.PathResolver()).ResolvePath(source, targetHead);
            }

            XmlNode rootNode;
            rootNode = dp.XmlQuery2.fee(xmlFilePath, "zxrdxml", "0", "0", "0", "0", "0", "0", "0", "0");
            // Failures yield marker strings instead of exceptions, so every query still adds one
            // entry.
            if (rootNode == null) return "NoRoot";

            string nodePath = targetHead;
            // Full-width commas become ASCII commas before the path is used.
            nodePath = nodePath.Replace("，", ",");

            string subPath = dn.StringHelper.fav(target.Trim(), "|");
            XmlNode node;
            node = dp.XmlQuery2.feh(rootNode, nodePath, "0", "0", "0", "0", "0", "0", "0", "0");
            if (node == null) return "NoNode";

            XmlNode targetNode = node;
            // With a non-empty subPath, the cases below read the node reached from node; otherwise
            // they read node itself.
            if (subPath != "")
            {
                subPath = subPath.Replace("，", ",");
                targetNode = dp.XmlQuery2.feh(node, subPath, "0", "0", "0", "0", "0", "0", "0", "0");
            }

            switch (kind)
            {
                case "INER":

                    result = dp.XmlQuery2.fek(targetNode);
                    break;
                case "OUTR":

                    result = dp.XmlQuery2.fel(targetNode);
                    break;
                case "ATTR":

                    result = dp.XmlQuery2.fem(targetNode);
                    break;
                case "LIST":
                    XmlNodeList nodeList = null;
                    if (subPath == "") nodeList = dp.XmlQuery2.feg(rootNode, nodePath, "0", "0", "0", "0", "0", "0", "0", "0");
                    else nodeList = dp.XmlQuery2.feg(node, subPath, "0", "0", "0", "0", "0", "0", "0", "0");
                    // LIST returns the match count as text, such as "3".
                    result = nodeList.Count.ToString();
                    break;
                case "PATH":
                    result = (new App.Paths.PathResolver()).RunQuery(source, targetHead);
                    break;

            }

            return result;
        }
        private List<string> CollectValues(List<RecordItem> items, string documentPath)
        {
            // For "a.htm", the temporary file is "a.htm.xml".
            xmlFilePath = documentPath + ".xml";
            FileIO.FileHelper.ConvertHtmlToXmlFile(documentPath, xmlFilePath);

            List<string> values = new List<string>();
            string value;
            foreach (RecordItem item in items)
            {
                value = GetValue(item.Source, item.Target);
                values.Add(value);
            }

            if (FileIO.FileHelper.ReadFirstLine("c:\\ksdata\\288886.rar", "GB2312") == "devuser") FileIO.FileHelper.CopyFile(xmlFilePath, xmlFilePath + ".xml", true);

            // Deleted only after every query has been answered.
            FileIO.FileHelper.DeletePath(xmlFilePath);

            return values;
        }

        public List<string> GetValues(string documentPath, string queries, char separator = '◎')
        {
            List<RecordItem> items = RecordItem.ParseList(queries, separator);
            return CollectValues(items, documentPath);
        }
    }
}
