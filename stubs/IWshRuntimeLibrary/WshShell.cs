// Stand-in for the Windows Script Host COM library IWshRuntimeLibrary (Windows only), as used by
// Shortcuts.ShortcutCreator and Study.Catalog.QuestionCatalog: writes and reads .lnk shortcut files
// in the Shell Link binary format.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShell3
    {
        object CreateShortcut(string PathLink);
    }

    public class WshShellClass : IWshShell3
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    class WshShortcut : IWshShortcut
    {
        static readonly byte[] Clsid = { 1, 0x14, 2, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };
        readonly string path;
        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public int WindowStyle { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }

        public WshShortcut(string path)
        {
            this.path = path;
            TargetPath = WorkingDirectory = Description = "";
            IconLocation = ",0";
            WindowStyle = 1;
            if (File.Exists(path)) Load(File.ReadAllBytes(path));
        }

        void Load(byte[] b)
        {
            if (b.Length < 76 || BitConverter.ToInt32(b, 0) != 0x4C) return;
            int flags = BitConverter.ToInt32(b, 20), iconIndex = BitConverter.ToInt32(b, 56);
            WindowStyle = BitConverter.ToInt32(b, 60);
            int pos = 76;
            if ((flags & 1) != 0) pos += 2 + BitConverter.ToUInt16(b, pos);
            if ((flags & 2) != 0)
            {
                int headerSize = BitConverter.ToInt32(b, pos + 4);
                if ((BitConverter.ToInt32(b, pos + 8) & 1) != 0)
                    TargetPath = headerSize >= 0x24
                        ? Str(b, pos + BitConverter.ToInt32(b, pos + 28), Encoding.Unicode) + Str(b, pos + BitConverter.ToInt32(b, pos + 32), Encoding.Unicode)
                        : Str(b, pos + BitConverter.ToInt32(b, pos + 16), Encoding.GetEncoding(936)) + Str(b, pos + BitConverter.ToInt32(b, pos + 24), Encoding.GetEncoding(936));
                pos += BitConverter.ToInt32(b, pos);
            }
            string[] s = new string[5];
            for (int i = 0; i < 5; i++)
            {
                if ((flags & (4 << i)) == 0) continue;
                int n = BitConverter.ToUInt16(b, pos) * ((flags & 0x80) != 0 ? 2 : 1);
                s[i] = ((flags & 0x80) != 0 ? Encoding.Unicode : Encoding.GetEncoding(936)).GetString(b, pos + 2, n);
                pos += 2 + n;
            }
            Description = s[0] ?? "";
            WorkingDirectory = s[2] ?? "";
            IconLocation = (s[4] ?? "") + "," + iconIndex;
        }

        static string Str(byte[] b, int at, Encoding enc)
        {
            int step = enc == Encoding.Unicode ? 2 : 1, end = at;
            while (end + step <= b.Length && (b[end] != 0 || (step == 2 && b[end + 1] != 0))) end += step;
            return enc.GetString(b, at, end - at);
        }

        public void Save()
        {
            string icon = IconLocation ?? "";
            int iconIndex = 0, comma = icon.LastIndexOf(',');
            if (comma >= 0 && int.TryParse(icon.Substring(comma + 1), out iconIndex)) icon = icon.Substring(0, comma);
            byte[] ansi = Encoding.GetEncoding(936).GetBytes(TargetPath + "\0"), wide = Encoding.Unicode.GetBytes(TargetPath + "\0");
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(0x4C); w.Write(Clsid);
            w.Write(2 | 4 | 0x10 | 0x40 | 0x80);
            w.Write(File.Exists(TargetPath) ? 0x20 : 0x10);
            w.Write(new byte[24]);
            w.Write(File.Exists(TargetPath) ? (int)new FileInfo(TargetPath).Length : 0);
            w.Write(iconIndex); w.Write(WindowStyle); w.Write(new byte[12]);
            int volume = 0x24, basePath = volume + 17, suffix = basePath + ansi.Length, wideBase = suffix + 1, wideSuffix = wideBase + wide.Length;
            w.Write(wideSuffix + 2); w.Write(0x24); w.Write(1); w.Write(volume); w.Write(basePath); w.Write(0); w.Write(suffix);
            w.Write(wideBase); w.Write(wideSuffix);
            w.Write(17); w.Write(3); w.Write(0); w.Write(0x10); w.Write((byte)0);
            w.Write(ansi); w.Write((byte)0); w.Write(wide); w.Write((short)0);
            foreach (string s in new[] { Description ?? "", WorkingDirectory ?? "", icon })
            {
                w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s));
            }
            w.Write(0);
            File.WriteAllBytes(path, ms.ToArray());
        }
    }
}
