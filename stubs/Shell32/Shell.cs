// Stand-in for the Windows Shell32 COM library, as used by App.Shell.FileDetailReader: the details
// columns Explorer shows for a file, read from the file itself (System.Drawing for images, ffprobe
// for audio and video, the shortcut reader for .lnk files), under the keys FileQueryService reads.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace Shell32
{
    public interface Shell
    {
        Folder NameSpace(object vDir);
    }

    public class ShellClass : Shell
    {
        public Folder NameSpace(object vDir)
        {
            return new Folder("" + vDir);
        }
    }

    public class FolderItem
    {
        internal Dictionary<string, string> Details = new Dictionary<string, string>();

        internal FolderItem(string path)
        {
            try
            {
                using (Image img = Image.FromFile(path))
                {
                    Details["width"] = img.Width + " 像素";
                    Details["height"] = img.Height + " 像素";
                    Details["水平分辨率"] = (img.HorizontalResolution > 0 ? Math.Round(img.HorizontalResolution) : 96) + " dpi";
                    Details["depth"] = "" + Image.GetPixelFormatSize(img.PixelFormat);
                }
                return;
            }
            catch
            {
            }
            if (path.ToLower().EndsWith(".lnk"))
            {
                Details["linktarget"] = ((IWshRuntimeLibrary.IWshShortcut)new IWshRuntimeLibrary.WshShellClass().CreateShortcut(path)).TargetPath;
                return;
            }
            string probe;
            try
            {
                Process p = new Process();
                p.StartInfo = new ProcessStartInfo("ffprobe", "-v quiet -of compact -show_format -show_streams \"" + path + "\"");
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                probe = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            catch
            {
                return;
            }
            foreach (string line in probe.Split('\n'))
            {
                Dictionary<string, string> f = new Dictionary<string, string>();
                foreach (string pair in line.Trim().Split('|'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0) f[pair.Substring(0, eq).ToLower()] = pair.Substring(eq + 1);
                }
                if (line.StartsWith("format"))
                {
                    Set("duration", f, "duration", v => TimeSpan.FromSeconds(Math.Floor(double.Parse(v, CultureInfo.InvariantCulture))).ToString());
                    Set("totalbitrate", f, "bit_rate", Kbps);
                    foreach (string tag in new[] { "title", "author", "artist", "album", "copyright" }) Set(tag, f, "tag:" + tag, v => v);
                    Set("year", f, "tag:date", v => v.Length > 4 ? v.Substring(0, 4) : v);
                }
                else if (line.Contains("codec_type=video") && !line.Contains("attached_pic=1"))
                {
                    Set("framewidth", f, "width", v => v);
                    Set("frameheight", f, "height", v => v);
                    Set("datarate", f, "bit_rate", Kbps);
                    Set("framerate", f, "avg_frame_rate", v => (double.Parse(v.Split('/')[0]) / double.Parse(v.Split('/')[1])).ToString("0.00", CultureInfo.InvariantCulture) + " 帧/秒");
                }
                else if (line.Contains("codec_type=audio"))
                {
                    Set("bitrate", f, "bit_rate", Kbps);
                }
            }
        }

        static string Kbps(string v)
        {
            return Math.Round(double.Parse(v, CultureInfo.InvariantCulture) / 1000) + "kbps";
        }

        void Set(string key, Dictionary<string, string> f, string field, Func<string, string> format)
        {
            string v;
            if (!Details.ContainsKey(key) && f.TryGetValue(field, out v) && v != "N/A" && v != "")
            {
                try { Details[key] = format(v); }
                catch { }
            }
        }
    }

    public class Folder
    {
        static readonly string[] Columns = { "title", "author", "duration", "bitrate", "datarate", "framerate", "frameheight", "framewidth", "totalbitrate", "artist", "album", "copyright", "year", "width", "height", "水平分辨率", "depth", "linktarget" };
        readonly string dir;

        internal Folder(string dir) { this.dir = dir; }

        public FolderItem ParseName(string bName)
        {
            return new FolderItem(Path.Combine(dir, bName));
        }

        public string GetDetailsOf(object vItem, int iColumn)
        {
            if (iColumn >= Columns.Length) return "";
            if (vItem == null) return Columns[iColumn];
            string v;
            return ((FolderItem)vItem).Details.TryGetValue(Columns[iColumn], out v) ? v : "";
        }
    }
}
