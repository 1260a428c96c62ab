using System.Globalization;

namespace ca
{
    public class CodeParser
    {
        // int to hex, zero-padded to width ("FF", "0A")
        public static string ejm(int value, int width)
        {
            return value.ToString("X" + width);
        }

        // hex to int, 0 when not hex
        public static int ejn(string hex)
        {
            int value;
            return int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
