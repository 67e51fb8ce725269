/*
 * Checks helpers from CommonTools and StringExtensions: version comparison and the oldest accepted
 * settings version, half-adjust rounding, copy file names, and number and date text that ignores
 * the machine culture.
 */
using System;
using CommonTools;
using StringExtensions;
using Xunit;

namespace SA2633.Tests
{
    /// <summary>
    /// The helpers that the start, the device settings and the update check rest on.
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void VersionsCompareByNumberAndOldSettingsAreRejected()
        {
            // Version parts compare as numbers, so 10 beats 9. Missing trailing parts count as
            // zero, and a fifth part gives ERROR.
            Assert.Equal(Tools.COMP_VER.NEW, Tools.CompareVersion("1.2.10", "1.2.9"));
            Assert.Equal(Tools.COMP_VER.OLD, Tools.CompareVersion("0.9.9.9", "0.10.0.0"));
            Assert.Equal(Tools.COMP_VER.EQUAL, Tools.CompareVersion("1.0", "1.0.0.0"));
            Assert.Equal(Tools.COMP_VER.ERROR, Tools.CompareVersion("1.0.0.0.1", "1.0"));
            Assert.False(Tools.IsValidSettingVersion("0.0.0.0", FormMain.DEF_VALID_VER_NUM));
            Assert.True(Tools.IsValidSettingVersion("0.10.0.0", FormMain.DEF_VALID_VER_NUM));
        }

        [Fact]
        public void RoundingAndCopyNamesFollowTheirRules()
        {
            // Halves round away from zero, so -1.25 becomes -1.3 rather than -1.2.
            Assert.Equal(1.3, Tools.ToHalfAdjust(1.25, 1));
            Assert.Equal(-1.3, Tools.ToHalfAdjust(-1.25, 1));
            Tools.ConvFileName4CopyWithBrackets("d\\a(3).txt", out string next);
            Assert.Equal("d\\a(4).txt", next);
            // A bracket that holds no number is not taken as a copy counter, so (1) is appended
            // after it.
            Tools.ConvFileName4CopyWithBrackets("a(x).txt", out next);
            Assert.Equal("a(x)(1).txt", next);
        }

        [Fact]
        public void NumbersParseAndFormatWithoutTheMachineCulture()
        {
            Assert.True(TryParse.StringToValue("1.5E-3", out double value));
            Assert.Equal(0.0015, value);
            Assert.False(TryParse.StringToValue("12.5", out int whole));
            Assert.Equal("8000000.00", 8.0E+6.ValueToString("F2"));
            Assert.Equal("2026/01/02 03:04:05", new DateTime(2026, 1, 2, 3, 4, 5).ValueToString());
        }
    }
}
