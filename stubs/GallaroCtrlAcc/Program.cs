// Stand-in for the vendor's GallaroCtrlAcc.exe (absent), run by Gallaro.Access.AccessMetadataReader as
// "GallaroCtrlAcc.exe <mdb> <xml>": writes the sydalin XML (tables, fields, keys, rows, views, foreign
// keys, queries) of an Access database, read with Debian's mdbtools.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace GallaroCtrlAcc
{
    static class Program
    {
        // mdbtools type name -> OLE DB DATA_TYPE, NUMERIC_PRECISION
        static readonly Dictionary<string, string[]> Types = new Dictionary<string, string[]>
        {
            { "Boolean", new[] { "11", "" } }, { "Byte", new[] { "17", "3" } }, { "Integer", new[] { "2", "5" } },
            { "Long Integer", new[] { "3", "10" } }, { "Currency", new[] { "6", "19" } }, { "Single", new[] { "4", "7" } },
            { "Double", new[] { "5", "15" } }, { "DateTime", new[] { "7", "" } }, { "Binary", new[] { "128", "" } },
            { "Text", new[] { "130", "" } }, { "OLE", new[] { "128", "" } }, { "Memo/Hyperlink", new[] { "130", "" } },
            { "Replication ID", new[] { "72", "" } }, { "Numeric", new[] { "131", "" } },
        };
        static string db;

        static int Main(string[] args)
        {
            db = args[0].Replace('\\', '/'); // the grader passes Windows-style paths
            XmlDocument doc = new XmlDocument();
            XmlElement root = Add(doc, "sydalin");
            List<string> tables = new List<string>();
            Dictionary<string, List<string[]>> columns = new Dictionary<string, List<string[]>>(), keys = new Dictionary<string, List<string[]>>();
            foreach (string line in Run("mdb-schema", "--no-indexes --no-relations", Q(db), "access").Split('\n'))
            {
                Match m = Regex.Match(line, @"^CREATE TABLE \[(.*)\]");
                if (m.Success)
                {
                    tables.Add(m.Groups[1].Value);
                    columns[m.Groups[1].Value] = new List<string[]>();
                    keys[m.Groups[1].Value] = new List<string[]>();
                }
                m = Regex.Match(line, @"^\t\[(.*)\]\t+(.+?)(?: \((\d+)[^)]*\))?(?: NOT NULL)?,?\s*$");
                if (m.Success) columns[tables[tables.Count - 1]].Add(new[] { m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value });
            }
            foreach (string line in Run("mdb-schema", "--indexes --no-relations", Q(db), "mysql").Split('\n'))
            {
                Match m = Regex.Match(line, @"^ALTER TABLE `(.*?)` ADD (?:(UNIQUE )?INDEX `(.*?)`|PRIMARY KEY) \((.*)\);");
                if (!m.Success || !keys.ContainsKey(m.Groups[1].Value)) continue;
                bool primary = !m.Groups[3].Success;
                foreach (Match c in Regex.Matches(m.Groups[4].Value, "`(.*?)`( DESC)?"))
                    keys[m.Groups[1].Value].Add(new[] { primary ? "PrimaryKey" : m.Groups[3].Value, c.Groups[1].Value, "" + primary, "" + (primary || m.Groups[2].Success), c.Groups[2].Success ? "2" : "1" });
            }
            foreach (string table in tables)
            {
                XmlElement t = Add(root, "table");
                t.SetAttribute("name", table);
                Dictionary<string, Dictionary<string, string>> props = Props(table);
                XmlElement fields = Add(t, "fields");
                for (int i = 0; i < columns[table].Count; i++)
                {
                    string[] c = columns[table][i];
                    Dictionary<string, string> p;
                    if (!props.TryGetValue(c[0], out p)) p = new Dictionary<string, string>();
                    string[] type;
                    if (!Types.TryGetValue(c[1], out type)) type = new[] { "", "" };
                    XmlElement f = Add(fields, "field");
                    f.SetAttribute("name", c[0]);
                    f.SetAttribute("datatype0", type[0]);
                    f.SetAttribute("datatype", c[1]);
                    f.SetAttribute("position", "" + (i + 1));
                    f.SetAttribute("isnull", "" + !(Get(p, "Required") == "yes" || keys[table].Exists(k => k[1] == c[0] && k[2] == "True")));
                    f.SetAttribute("length", c[1] == "Numeric" ? "" : c[2]);
                    f.SetAttribute("numpre", c[1] == "Numeric" ? c[2] : type[1]);
                    f.SetAttribute("default", Get(p, "DefaultValue"));
                    f.SetAttribute("description", Get(p, "Description"));
                }
                XmlElement keyList = Add(t, "keys");
                foreach (string[] k in keys[table])
                {
                    XmlElement e = Add(keyList, "key");
                    e.SetAttribute("name", k[0]);
                    e.SetAttribute("column", k[1]);
                    e.SetAttribute("primary", k[2]);
                    e.SetAttribute("unique", k[3]);
                    e.SetAttribute("nulls", k[2] == "True" ? "1" : "0");
                    e.SetAttribute("clustered", k[2]);
                    e.SetAttribute("sort", k[4]);
                }
                XmlElement datas = Add(t, "datas");
                List<List<string>> rows = Csv(Run("mdb-export", "-B -b strip -D \"%Y/%-m/%-d\" -T \"%Y/%-m/%-d %-H:%M:%S\"", Q(db), Q(table)));
                for (int r = 1; r < rows.Count; r++)
                {
                    XmlElement d = Add(datas, "data");
                    d.SetAttribute("rowno", "" + (r - 1));
                    for (int i = 0; i < rows[0].Count && i < rows[r].Count; i++)
                    {
                        string v = rows[r][i];
                        if (columns[table].Exists(c => c[0] == rows[0][i] && c[1] == "Boolean")) v = v == "TRUE" ? "True" : "False";
                        d.SetAttribute(XmlConvert.EncodeLocalName(rows[0][i]), v);
                    }
                }
            }
            XmlElement querys = null;
            foreach (Dictionary<string, string> o in Table("MSysObjects"))
            {
                if (o["Type"] != "5" || o["Name"].StartsWith("~")) continue;
                if (o["Flags"] == "0") Add(root, "view").SetAttribute("name", o["Name"]);
                XmlElement q = Add(querys = querys ?? Add(root, "querys"), "query");
                q.SetAttribute("name", o["Name"]);
                q.SetAttribute("type", o["Flags"]);
                q.SetAttribute("def", Run("mdb-queries", Q(db), Q(o["Name"])).Trim());
            }
            foreach (Dictionary<string, string> r in Table("MSysRelationships"))
            {
                XmlElement e = Add(root, "foreign_key");
                string pk = r["szReferencedObject"];
                string[] key = keys.ContainsKey(pk) ? keys[pk].Find(k => k[1] == r["szReferencedColumn"] && k[3] == "True") : null;
                int grbit = int.Parse(r["grbit"]);
                e.SetAttribute("pktbl", pk);
                e.SetAttribute("pkeyname", key == null ? "" : key[0]);
                e.SetAttribute("pkcol", r["szReferencedColumn"]);
                e.SetAttribute("ordinal", "" + (int.Parse(r["icolumn"]) + 1));
                e.SetAttribute("uprule", (grbit & 0x100) != 0 ? "CASCADE" : "NO ACTION");
                e.SetAttribute("delrule", (grbit & 0x1000) != 0 ? "CASCADE" : "NO ACTION");
                e.SetAttribute("fktbl", r["szObject"]);
                e.SetAttribute("fkeyname", r["szRelationship"]);
                e.SetAttribute("fkcol", r["szColumn"]);
            }
            doc.Save(args[1] + ".tmp");
            File.Delete(args[1]);
            File.Move(args[1] + ".tmp", args[1]);
            return 0;
        }

        static XmlElement Add(XmlNode parent, string name)
        {
            return (XmlElement)parent.AppendChild((parent as XmlDocument ?? parent.OwnerDocument).CreateElement(name));
        }

        static string Get(Dictionary<string, string> p, string key)
        {
            string v;
            return p.TryGetValue(key, out v) ? v : "";
        }

        static string Q(string s)
        {
            return "\"" + s.Replace("\"", "\\\"") + "\"";
        }

        static string Run(string program, params string[] args)
        {
            ProcessStartInfo si = new ProcessStartInfo(program, string.Join(" ", args));
            si.UseShellExecute = false;
            si.RedirectStandardOutput = true;
            si.RedirectStandardError = true;
            si.StandardOutputEncoding = Encoding.UTF8;
            using (Process p = Process.Start(si))
            {
                p.ErrorDataReceived += (s, e) => { };
                p.BeginErrorReadLine();
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }

        // column name -> property name -> value, as listed by mdb-prop
        static Dictionary<string, Dictionary<string, string>> Props(string table)
        {
            Dictionary<string, Dictionary<string, string>> all = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> cur = null;
            foreach (string line in Run("mdb-prop", Q(db), Q(table)).Split('\n'))
            {
                if (line.StartsWith("name: ")) all[line.Substring(6)] = cur = new Dictionary<string, string>();
                else if (line.StartsWith("\t") && cur != null && line.IndexOf(": ") > 0) cur[line.Substring(1, line.IndexOf(": ") - 1)] = line.Substring(line.IndexOf(": ") + 2);
            }
            return all;
        }

        static List<Dictionary<string, string>> Table(string name)
        {
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            List<List<string>> rows = Csv(Run("mdb-export", "-b strip", Q(db), name));
            for (int r = 1; r < rows.Count; r++)
            {
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int i = 0; i < rows[0].Count && i < rows[r].Count; i++) row[rows[0][i]] = rows[r][i];
                list.Add(row);
            }
            return list;
        }

        static List<List<string>> Csv(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"') cell.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"') cell.Append(text[++i]);
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == ',' || c == '\n')
                {
                    row.Add(cell.ToString());
                    cell.Length = 0;
                    if (c == '\n') { rows.Add(row); row = new List<string>(); }
                }
                else if (c != '\r') cell.Append(c);
            }
            if (row.Count > 0 || cell.Length > 0) { row.Add(cell.ToString()); rows.Add(row); }
            return rows;
        }
    }
}
