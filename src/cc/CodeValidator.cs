using System.Text.RegularExpressions;

namespace cc
{
    public class CodeValidator
    {
        // integer that Convert.ToInt32 accepts
        public static bool ejv(string s)
        {
            int n;
            return int.TryParse(s, out n);
        }

        // number, decimals allowed
        public static bool ejw(string s)
        {
            return s != null && Regex.IsMatch(s, @"^[+-]?([0-9]+(\.[0-9]*)?|\.[0-9]+)$");
        }

        public static bool IsNumeric(string s) { return ejw(s); }

        // digits only
        public static bool strTestNum(string s)
        {
            return s != null && Regex.IsMatch(s, "^[0-9]+$");
        }

        public static bool strTestNumInto(string s) { return strTestNum(s); }

        public static bool IsNumber(string s) { return strTestNum(s); }

        // IPv4 dotted quad
        public bool eke(string s)
        {
            if (s == null || !Regex.IsMatch(s, @"^[0-9]{1,3}(\.[0-9]{1,3}){3}$")) return false;
            foreach (string part in s.Split('.'))
                if (int.Parse(part) > 255) return false;
            return true;
        }

        public bool IsValidAddress(string s) { return eke(s); }

        // a usable server address: digits, letters, dots, hyphens
        public bool strTestNumInZm(string s)
        {
            return s != null && Regex.IsMatch(s, @"^[0-9A-Za-z.\-]+$");
        }
    }
}
