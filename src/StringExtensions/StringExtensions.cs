/*
 * Converts between numbers and strings with the invariant culture, so the results do not depend on
 * the PC's regional settings, such as a decimal comma. TryParse.StringToValue wraps each type's
 * TryParse with NumberStyles.Any. StringExtensions adds ValueToString extension methods for the
 * reverse direction and an IsAny membership test.
 */
using System.Globalization;
using System.Linq;

namespace StringExtensions
{
    /// <summary>
    /// 型変数用文字列変換
    /// <para>string → val : static bool StringToValue(this string[type] str, out [type] val) の記法</para>
    /// </summary>
    public static class TryParse
    {
        /// <summary>
        /// NumberStyles.Any accepts surrounding spaces, a sign, group separators, a decimal point
        /// and an exponent. So "1,234" gives 1234, and for integer types "12.0" gives 12 while
        /// "12.5" fails.
        /// </summary>
        public static bool StringToValue(string str, out byte val)
        {
            var culture = CultureInfo.InvariantCulture;
            // On failure, including null input or a value out of the type's range, val is 0 and
            // the method returns false.
            val = 0;
            var isParsed = byte.TryParse(str, NumberStyles.Any, culture, out val);
            return isParsed;
        }
        public static bool StringToValue(string str, out short val)
        {
            var culture = CultureInfo.InvariantCulture;
            val = 0;
            var isParsed = short.TryParse(str, NumberStyles.Any, culture, out val);
            return isParsed;
        }
        public static bool StringToValue(string str, out int val)
        {
            var culture = CultureInfo.InvariantCulture;
            val = 0;
            var isParsed = int.TryParse(str, NumberStyles.Any, culture, out val);
            return isParsed;
        }
        public static bool StringToValue(string str, out long val)
        {
            var culture = CultureInfo.InvariantCulture;
            val = 0;
            var isParsed = long.TryParse(str, NumberStyles.Any, culture, out val);
            return isParsed;
        }
        /// <summary>
        /// For double, exponent forms such as "1.5E-3" parse, with "." as the only decimal
        /// separator.
        /// </summary>
        public static bool StringToValue(string str, out double val)
        {
            var culture = CultureInfo.InvariantCulture;
            val = 0;
            var isParsed = double.TryParse(str, NumberStyles.Any, culture, out val);
            return isParsed;
        }
        public static bool StringToValue(string str, out decimal val)
        {
            var culture = CultureInfo.InvariantCulture;
            val = 0;
            var isParsed = decimal.TryParse(str, NumberStyles.Any, culture, out val);
            return isParsed;
        }
    }
    /// <summary>
    /// 型変数用文字列変換(拡張メソッド)
    /// <para>val → string : string [type]val.ValueToString(){ return val.ToString() ...} の記法を使用</para>
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The format string is passed through unchanged, and "G" is the default; the invariant
        /// culture always gives "." as the decimal point.
        /// </summary>
        public static string ValueToString(this byte val, string format = "G")
        {
            var culture = CultureInfo.InvariantCulture;
            return val.ToString(format, culture);
        }
        public static string ValueToString(this short val, string format = "G")
        {
            var culture = CultureInfo.InvariantCulture;
            return val.ToString(format, culture);
        }
        public static string ValueToString(this int val, string format = "G")
        {
            var culture = CultureInfo.InvariantCulture;
            return val.ToString(format, culture);
        }
        public static string ValueToString(this long val, string format = "G")
        {
            var culture = CultureInfo.InvariantCulture;
            return val.ToString(format, culture);
        }
        public static string ValueToString(this double val, string format = "G")
        {
            var culture = CultureInfo.InvariantCulture;
            return val.ToString(format, culture);
        }
        public static string ValueToString(this decimal val, string format = "G")
        {
            var culture = CultureInfo.InvariantCulture;
            return val.ToString(format, culture);
        }
        /// <summary>
        /// Builds the fixed layout yyyy/MM/dd HH:mm:ss with a 24-hour clock and two-digit fields.
        /// The separators are literal text, so no culture setting can change them.
        /// </summary>
        public static string ValueToString(this System.DateTime val)
        {
            var culture = CultureInfo.InvariantCulture;
            return val.ToString("yyyy", culture) + "/" +
                val.ToString("MM", culture) + "/" +
                val.ToString("dd", culture) + " " +
                val.ToString("HH", culture) + ":" +
                val.ToString("mm", culture) + ":" +
                val.ToString("ss", culture);
        }

        // usage: if (answer.IsAny("one", "two")) { /*... */ }
        public static bool IsAny(this string self, params string[] values)
        {
            // Uses ordinal, case-sensitive string equality. Passing no values returns false.
            return values.Any(c => c == self);
        }
    }
}
