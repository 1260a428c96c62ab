using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace dn
{
    public class StringHelper
    {
        static readonly Random rnd = new Random();
        const string AlNum = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // ---- substrings ----
        public static string faz(string s, string start, string end)
        {
            s = s ?? "";
            int i = s.IndexOf(start ?? "", StringComparison.Ordinal);
            if (i < 0) return "";
            i += (start ?? "").Length;
            int j = s.IndexOf(end ?? "", i, StringComparison.Ordinal);
            return j < 0 ? "" : s.Substring(i, j - i);
        }
        public static string Between(string s, string start, string end) { return faz(s, start, end); }
        public static string GetBetween(string s, string start, string end) { return faz(s, start, end); }
        public static string strGetSz1(string s, string start, string end) { return faz(s, start, end); }

        public static string fas(string s, string sep)
        {
            s = s ?? "";
            int i = s.IndexOf(sep ?? "", StringComparison.Ordinal);
            return i < 0 ? s : s.Substring(0, i);
        }
        public static string Before(string s, string sep) { return fas(s, sep); }
        public static string GetBefore(string s, string sep) { return fas(s, sep); }
        public static string substringFrom(string s, string sep) { return fas(s, sep); }
        public static string BeforeFirst(string s, char c) { return fas(s, c.ToString()); }

        public static string fau(string s, string sep)
        {
            s = s ?? "";
            int i = s.IndexOf(sep ?? "", StringComparison.Ordinal);
            return i < 0 ? s : s.Substring(i + (sep ?? "").Length);
        }
        public static string After(string s, string sep) { return fau(s, sep); }
        public static string GetAfter(string s, string sep) { return fau(s, sep); }
        public static string GetTextAfter(string s, string sep) { return fau(s, sep); }
        public static string substringTo(string s, string sep) { return fau(s, sep); }
        public static string strGetSzDropFirstLxgg(string s, string sep) { return fau(s, sep); }

        public static string fav(string s, string sep)
        {
            s = s ?? "";
            return s.IndexOf(sep ?? "", StringComparison.Ordinal) < 0 ? "" : fau(s, sep);
        }

        public static string strGetSzDropLastLxgg(string s, string sep)
        {
            s = s ?? "";
            int i = string.IsNullOrEmpty(sep) ? -1 : s.LastIndexOf(sep, StringComparison.Ordinal);
            return i < 0 ? s : s.Substring(0, i);
        }
        public static string faw(string s, char c) { return strGetSzDropLastLxgg(s, c.ToString()); }
        public static string BeforeLast(string s, char c) { return strGetSzDropLastLxgg(s, c.ToString()); }

        public static string far(string s, int n)
        {
            s = s ?? "";
            if (n <= 0) return "";
            return s.Length <= n ? s : s.Substring(0, n);
        }
        public static string Left(string s, int n) { return far(s, n); }
        public static string limitStr(string s, int n) { return far(s, n); }
        public static string fbx(string s, int n) { return far(s, n); }
        public static string Truncate(string s, int n) { return far(s, n); }
        public static string LimitLength(string s, int n) { return far(s, n); }
        public static string strGetGettrim(string s, int n) { return far((s ?? "").Trim(), n); }

        public static string fat(string s, int n)
        {
            s = s ?? "";
            if (n <= 0) return "";
            return s.Length <= n ? s : s.Substring(s.Length - n);
        }
        public static string Right(string s, int n) { return fat(s, n); }
        public static string TrimToLength(string s, int n) { return fat(s, n); }

        public static string fax(string s, int start, int len)
        {
            s = s ?? "";
            if (start < 0) start = 0;
            if (start >= s.Length || len <= 0) return "";
            return s.Substring(start, Math.Min(len, s.Length - start));
        }
        public static string Mid(string s, int start, int len) { return fax(s, start, len); }
        public static string Substring(string s, int start, int len) { return fax(s, start, len); }
        public static string SafeSubstring(string s, int start, int len) { return fax(s, start, len); }

        public static string fay(string s, int n)
        {
            s = s ?? "";
            if (n <= 0) return s;
            return n >= s.Length ? "" : s.Substring(n);
        }
        public static string SubstringFrom(string s, int n) { return fay(s, n); }

        public static string fba(string s, char c) { return (s ?? "").TrimEnd(c); }
        public static string TrimEndChar(string s, char c) { return fba(s, c); }
        public static string RemoveTrailingChar(string s, char c) { return fba(s, c); }
        public static string fbb(string s, char c) { return (s ?? "").TrimStart(c); }
        public static string TrimChar(string s, char c) { return (s ?? "").Trim(c); }

        public static string RemoveChar(string s, string x) { return Replace(s, x); }
        public static string Replace(string s, string x)
        {
            s = s ?? "";
            return string.IsNullOrEmpty(x) ? s : s.Replace(x, "");
        }
        public static int CountOf(string s, string x)
        {
            s = s ?? "";
            if (string.IsNullOrEmpty(x)) return 0;
            int n = 0;
            for (int i = s.IndexOf(x, StringComparison.Ordinal); i >= 0; i = s.IndexOf(x, i + x.Length, StringComparison.Ordinal)) n++;
            return n;
        }
        public static int fbz(string s, char c) { return CountOf(s, c.ToString()); }

        // ---- widths and padding ----
        public static string fcc(int n, int width) { return n.ToString(CultureInfo.InvariantCulture).PadLeft(width, '0'); }
        public static string PadNumber(int n, int width) { return fcc(n, width); }
        public static string fcd(string s, int width) { return fat((s ?? "").PadLeft(width, '0'), width); }
        public static string strAddChar1(string s, int n) { return far((s ?? "").PadRight(n, 'z'), n); }
        public static string strAddChar2(string s, int n) { return far((s ?? "").PadRight(n, 'A'), n); }

        static int CharWidth(char c) { return c > 0xFF && !(c >= 0xFF61 && c <= 0xFF9F) ? 2 : 1; }
        public int fbw(string s)
        {
            int w = 0;
            foreach (char c in s ?? "") w += CharWidth(c);
            return w;
        }
        public static string fby(string left, string right, int width)
        {
            StringHelper h = new StringHelper();
            int pad = width - h.fbw(left) - h.fbw(right);
            return (left ?? "") + new string(' ', Math.Max(1, pad)) + (right ?? "");
        }

        // ---- conversions ----
        public static int fcl(object o)
        {
            double d = fck(o);
            if (d > int.MaxValue || d < int.MinValue) return 0;
            return (int)d;
        }
        public static int ToInt(object o) { return fcl(o); }
        public static int s2int(object o) { return fcl(o); }
        public static int getIntFromString(string s) { return fcl(s); }

        public static double fck(object o)
        {
            if (o == null || o is DBNull) return 0;
            if (o is IConvertible && !(o is string) && !(o is char))
            {
                try { return Convert.ToDouble(o, CultureInfo.InvariantCulture); } catch { return 0; }
            }
            double d;
            return double.TryParse(fcn(o).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) && !double.IsNaN(d) && !double.IsInfinity(d) ? d : 0;
        }
        public static double ToDouble(object o) { return fck(o); }
        public static double s2double(object o) { return fck(o); }

        public static long fcm(string s)
        {
            long l;
            if (long.TryParse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
            double d = fck(s);
            return d > long.MaxValue || d < long.MinValue ? 0 : (long)d;
        }
        public static long getLongFromString(string s) { return fcm(s); }

        public static string fcn(object o)
        {
            if (o == null || o is DBNull) return "";
            IFormattable f = o as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : (o.ToString() ?? "");
        }
        public static string ToStr(object o) { return fcn(o); }
        public static string os2Str(object o) { return fcn(o); }
        public static string ToText(object o) { return fcn(o); }
        public static string ToSafeString(object o) { return fcn(o); }
        public static string ToStringOrDefault(string s, string def) { return string.IsNullOrEmpty(s) ? def : s; }

        public static string fcv(int n)
        {
            if (n >= 0 && n <= 9) return n.ToString(CultureInfo.InvariantCulture);
            return ((char)('A' + n - 10)).ToString();
        }
        public static int fcw(string oneChar)
        {
            if (string.IsNullOrEmpty(oneChar)) return 0;
            char c = char.ToUpperInvariant(oneChar[0]);
            if (c >= '0' && c <= '9') return c - '0';
            if (c >= 'A' && c <= 'Z') return c - 'A' + 10;
            return 0;
        }

        // ---- normalisers ----
        public static string fbd(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s ?? "") if (c != ' ' && c != '\t' && c != '\u3000') sb.Append(c);
            return sb.ToString();
        }
        public static string fdw(string s) { return fbd(s); }
        public static string RemoveSpaces(string s) { return fbd(s); }
        public static string fbe(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s ?? "") if (!char.IsControl(c)) sb.Append(c);
            return sb.ToString();
        }
        public static string fbf(string s) { return (s ?? "").Trim(); }
        public static string fbg(string s) { return (s ?? "").Replace("\r", "").Replace("\n", ""); }
        public static string Normalize(string s) { return fbg(s); }
        public static string fbh(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s ?? "")
            {
                char c = ch >= '\uFF01' && ch <= '\uFF5E' ? (char)(ch - 0xFEE0) : ch;
                if (char.IsLetterOrDigit(c)) sb.Append(c);
            }
            return sb.ToString();
        }
        public static string GetMd5(string s) { return fbh(s); }
        public static string NormalizeLetters(string s) { return fbh(s); }
        public static string strGetCharNum(string s) { return fbh(s); }
        public static string fbi(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s ?? "") if (c >= '0' && c <= '9') sb.Append(c);
            return sb.ToString();
        }
        public static string Clean(string s) { return fbi(s); }
        public static string CleanText(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s ?? "") if (!char.IsWhiteSpace(c)) sb.Append(c);
            return sb.ToString();
        }
        public static string NormalizeText(string s)
        {
            return (s ?? "").Replace("\r\n", "◎").Replace("\n", "◎").Replace("\r", "◎").Trim();
        }
        public static string fcr(string s) { return (s ?? "").ToUpperInvariant().Replace('O', '0').Replace('I', '1').Replace('L', '1'); }
        public static string NormalizeCode(string s) { return fcr(s); }
        public static string fcj(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s ?? "")) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
        public static string FileNameOf(string path)
        {
            string s = path ?? "";
            int i = s.LastIndexOfAny(new char[] { '\\', '/' });
            if (i >= 0) s = s.Substring(i + 1);
            return faw(s, '.');
        }

        // ---- lists ----
        public static List<string> fbm(string s, int minCount, char sep)
        {
            List<string> l = string.IsNullOrEmpty(s) ? new List<string>() : new List<string>(s.Split(sep));
            while (l.Count < minCount) l.Add("");
            return l;
        }
        public static List<string> SplitToList(string s, int minCount, char sep) { return fbm(s, minCount, sep); }
        public static List<string> SplitList(string s, int minCount, char sep) { return fbm(s, minCount, sep); }
        public static List<string> Split(string s, int minCount, char sep) { return fbm(s, minCount, sep); }
        public static string[] getStrList(string s, int minCount, char sep) { return fbm(s, minCount, sep).ToArray(); }

        public static string fbr(List<string> l, string sep) { return l == null ? "" : string.Join(sep, l); }
        public static string JoinList(List<string> l, string sep = ",") { return fbr(l, sep); }
        public static string fbt(List<int> l, string sep) { return l == null ? "" : string.Join(sep, l); }
        public static List<string> fbo(List<string> l)
        {
            List<string> r = new List<string>();
            foreach (string x in l ?? r) if (!r.Contains(x)) r.Add(x);
            return r;
        }
        public static string fbc(string s, int n)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n; i++) sb.Append(s);
            return sb.ToString();
        }
        public static string RepeatText(int n, string s) { return fbc(s, n); }
        public static List<string> fbl(int n, string s)
        {
            List<string> l = new List<string>();
            for (int i = 0; i < n; i++) l.Add(s);
            return l;
        }
        public static List<string> RepeatList(int n, string s) { return fbl(n, s); }

        static string Quote(string v) { return "'" + (v ?? "").Replace("\\", "\\\\").Replace("'", "''") + "'"; }
        public static string fbu(string commaList)
        {
            List<string> r = new List<string>();
            foreach (string x in fbm(commaList, 0, ',')) if (x.Trim() != "") r.Add(Quote(x.Trim()));
            return string.Join(",", r);
        }
        public static List<string> fbv(string csvLine, int n, string fill)
        {
            List<string> f = fbm(csvLine, n, ',');
            List<string> r = new List<string>();
            for (int i = 0; i < n; i++) r.Add(f[i].Trim() == "" ? fill : f[i].Trim());
            return r;
        }

        public static List<int> fdn(string s)
        {
            List<int> r = new List<int>();
            foreach (string item in fbm((s ?? "").Replace("，", ","), 0, ','))
            {
                string t = item.Trim();
                if (t == "") continue;
                int k = t.IndexOf('-', 1 < t.Length ? 1 : 0);
                if (k > 0)
                {
                    int a = fcl(t.Substring(0, k)), b = fcl(t.Substring(k + 1));
                    for (int i = a; i <= b; i++) r.Add(i);
                }
                else
                {
                    int v;
                    if (int.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) r.Add(v);
                }
            }
            return r;
        }
        public static List<int> ParseNumberRange(string s) { return fdn(s); }
        public static List<int> ToIntList(string s) { return fdn(s); }

        public static string fdo(List<int> l)
        {
            List<string> r = new List<string>();
            if (l == null) return "";
            for (int i = 0; i < l.Count; i++)
            {
                int j = i;
                while (j + 1 < l.Count && l[j + 1] == l[j] + 1) j++;
                r.Add(j > i ? l[i] + "-" + l[j] : l[i].ToString(CultureInfo.InvariantCulture));
                i = j;
            }
            return string.Join(",", r);
        }
        public static string fdo(List<string> l)
        {
            List<int> n = new List<int>();
            foreach (string x in l ?? new List<string>()) if ((x ?? "").Trim() != "") n.Add(fcl(x));
            return fdo(n);
        }
        public static string FormatNumberRange(List<int> l) { return fdo(l); }

        public static int fca(string a, string b)
        {
            a = a ?? ""; b = b ?? "";
            int[] prev = new int[b.Length + 1], cur = new int[b.Length + 1];
            for (int j = 0; j <= b.Length; j++) prev[j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                cur[0] = i;
                for (int j = 1; j <= b.Length; j++)
                    cur[j] = Math.Min(Math.Min(prev[j] + 1, cur[j - 1] + 1), prev[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                int[] t = prev; prev = cur; cur = t;
            }
            return prev[b.Length];
        }

        // ---- random ----
        public static string fcf(int n)
        {
            StringBuilder sb = new StringBuilder();
            lock (rnd) for (int i = 0; i < n; i++) sb.Append(AlNum[rnd.Next(AlNum.Length)]);
            return sb.ToString();
        }
        public static string GetRandomString(int n) { return fcf(n); }
        public static string RandomString(int n) { return fcf(n); }
        public static string strGetRandom(int n) { return fcf(n); }
        public static string RandomCode(int n) { return fcf(n); }
        public static string RandomSuffix(int n) { return fcf(n); }
        public string GetRandomString() { return fcf(8); }
        public string GetRandomCode() { return GetRandomString(); }

        // ---- date and time ----
        public string FormatDateTime(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
        public string GetNowText() { return FormatDateTime(DateTime.Now); }
        public string GetNowString() { return GetNowText(); }
        public string fcz() { return GetNowText(); }
        public string GetTimeString() { return GetNowText(); }
        public string strGetClassDown() { return GetNowText(); }
        public string fdc(DateTime d) { return d.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture); }
        public string fde() { return DateTime.Now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture); }
        public string GetStamp() { return fde(); }
        public string GetBuildTag() { return fde(); }
        public string fdb() { return DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture); }
        public string GetDateFolder() { return fdb(); }

        static long ToUnix(DateTime d) { return (long)(d.ToUniversalTime() - Epoch).TotalSeconds; }
        public long fdh() { return ToUnix(DateTime.Now); }
        public long GetTimestamp() { return fdh(); }
        public long longGetTimeNow() { return fdh(); }
        public DateTime getDateTimeFromLong(long u) { return Epoch.AddSeconds(u).ToLocalTime(); }
        public long longGetTimeOffset(DateTime regStart) { return Math.Max(fdh(), regStart == DateTime.MinValue ? 0 : ToUnix(regStart)); }
        public long ToMilliseconds(DateTime d) { return (long)(d - new DateTime(1970, 1, 1)).TotalMilliseconds; }
        public static long ParseMilliseconds(string s)
        {
            s = (s ?? "").Trim();
            long l;
            if (s.Length > 0 && fbi(s) == s && long.TryParse(s, out l)) return l;
            DateTime d = fco(s);
            return d == DateTime.MinValue ? 0 : new StringHelper().ToMilliseconds(d);
        }

        static readonly string[] DateFormats = { "yyyyMMddHHmmss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM", "yyyy/MM/dd", "yyyy/M/d", "yyyy-M-d", "yyyyMMdd" };
        public static DateTime fco(object o)
        {
            if (o is DateTime) return (DateTime)o;
            string s = fcn(o).Trim();
            DateTime d;
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.MinValue;
        }
        public static DateTime ToDateTime(string s) { return fco(s); }
        public static DateTime getDateTimeFromString(string s) { return fco(s); }
        public static DateTime ParseDateTime(string s) { return fco(s); }
        public DateTime fdd(string s) { return fco(s); }
        public DateTime ParseDate(string s) { return fco(s); }

        public string strGetTimeNow() { return fdh().ToString(CultureInfo.InvariantCulture); }
        public string getTimeToDownEnd(DateTime d) { return ToUnix(d.Date.AddDays(1).AddSeconds(-1)).ToString(CultureInfo.InvariantCulture); }
        public string strGetTimeAdd(string s) { return fbi(s); }
        public string strGetTimeFromDt(DateTime d) { return d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }

        public static string fcp(int seconds, int mode)
        {
            if (seconds < 0) seconds = 0;
            return (seconds / 60).ToString("00", CultureInfo.InvariantCulture) + ":" + (seconds % 60).ToString("00", CultureInfo.InvariantCulture);
        }
        public static string FormatTime(int seconds, int mode) { return fcp(seconds, mode); }

        // ---- registration ----
        public static string fdu(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] h = md5.ComputeHash(Encoding.UTF8.GetBytes("zxrd" + (s ?? "").Trim()));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 10; i++) sb.Append(h[i].ToString("X2"));
                return sb.ToString();
            }
        }
        public static string EncodeRegCode(string s) { return fdu(s); }
        public static int fdv(string plain, string code, int mode)
        {
            if (string.IsNullOrEmpty(plain) || string.IsNullOrEmpty(code)) return 0;
            return string.Equals(fdu(plain), code.Trim(), StringComparison.OrdinalIgnoreCase) ? 1 : 0;
        }
        // the same on the teacher's and the students' machines (tertim, systm.txt): the day; also the daily backup folder
        public string fcx() { return DateTime.Now.ToString("yyyyMMdd"); }
        public string GetMachineCode() { return fcx(); }
        // the registrations left: always 0, which grants nothing
        public static int GetRegistrationCount(string exeMd5, string versionInfo, int mode) { return 0; }
    }

    public class lg : StringHelper { }
}

namespace Common { public class StringHelper : dn.StringHelper { } }
