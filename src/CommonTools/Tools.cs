/*
 * Static helpers with no shared state: rounding to a number of decimals, a near-zero test,
 * building a numbered name for a copy of a file, a busy-wait delay, and comparison of dotted
 * version strings. IsValidSettingVersion is the only method that calls another, turning
 * CompareVersion's four-way result into a yes or no.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace CommonTools
{
    public static class Tools
    {
        /// <summary>
        /// 四捨五入
        /// </summary>
        /// <param name="val">四捨五入したい値</param>
        /// <param name="digit">小数点以下の有効桁数</param>
        /// <returns></returns>
        public static double ToHalfAdjust(double val, int digit)
        {
            // dec moves the requested decimal place to the units place; digit 1 gives 10, digit 0
            // gives 1.
            double dec = (Math.Pow (10, digit));
            double ret;

            // Rounds half away from zero. With digit 1, 1.25 gives Floor(12.5 + 0.5) / 10 = 1.3,
            // and -1.25 gives Ceiling(-12.5 - 0.5) / 10 = -1.3. Zero takes the else branch and
            // stays 0.
            if (0 < val) {
                ret = Math.Floor ((val * dec) + 0.5) / dec;
            }
            else {
                ret = Math.Ceiling ((val * dec) - 0.5) / dec;
            }
            return (ret);
        }
        /// <summary>
        /// 値が限りなく0に近いならtrue を返す
        /// </summary>
        /// <param name="val">チェック値</param>
        /// <returns></returns>
        public static bool IsNearlyZero(double val)
        {
            bool ret = false;

            // The test uses magnitude, so negative values below the threshold also count as zero.
            if (Math.Abs(val) < 1e-37)
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// ファイル名から別名でコピーする為のファイル名を生成する
        /// </summary>
        /// <param name="oldFileName"></param>
        /// <param name="newFileName"></param>
        public static void ConvFileName4CopyWithBrackets(string oldFileName, out string newFileName)
        {
            bool b_cnvOK = false;
            int no = 0;

            // The extension includes its leading dot and is empty when the name has none.
            string strExt = Path.GetExtension(oldFileName);
            //拡張子を除いた"()"になってるか確認
            string strBeforeChk = "(";
            // The counter is the text between the last "(" and the last ")" that is directly
            // followed by the extension. For "C:\d\a(3).txt" it parses 3 and returns
            // "C:\d\a(4).txt".
            int indBefor = oldFileName.LastIndexOf(strBeforeChk);
            if (-1 != indBefor)
            {
                string strAfterChk = ")" + strExt;
                int indAfter = oldFileName.LastIndexOf(strAfterChk);
                if (-1 != indAfter)
                {
                    // lenSearch is the number of characters between the brackets: "a(3).txt" has
                    // "(" at 1 and ")" at 3, so lenSearch is 1 and the text is "3".
                    int lenSearch = indAfter - 1 - indBefor;
                    b_cnvOK = Int32.TryParse(oldFileName.Substring(indBefor + 1, lenSearch), out no);
                    // A negative counter such as "(-2)" is refused, and the name takes the
                    // fallback below.
                    if (no < 0)
                    {
                        b_cnvOK = false;
                    }
                }
            }
            if (b_cnvOK)
            {
                no++;
                newFileName = oldFileName.Substring(0, indBefor)
                    + "(" + no.ToString() + ")" + strExt;
            }
            else
            {
                // The fallback keeps the whole stem, including any bracket that did not parse, so
                // "a(x).txt" becomes "a(x)(1).txt".
                newFileName = Path.Combine(Path.GetDirectoryName(oldFileName),
                Path.GetFileNameWithoutExtension(oldFileName)
                + "(" + 1.ToString() + ")" + strExt);
            }
        }
        /// <summary>
        /// Stopwatch を使って待つ(ms)
        /// </summary>
        /// <param name="time_ms"></param>
        public static void WaitUsingStopwatch(long time_ms)
        {
            // Busy-waits: the loop spins without yielding, so the calling thread is held for the
            // whole time_ms. A zero or negative time returns after a single check.
            var sw = new Stopwatch();
            sw.Start();

            do
            {
            } while (sw.ElapsedMilliseconds < time_ms);

            sw.Stop();
        }
        /// <summary>
        /// The result is seen from the version being checked: NEW means strChkVer is later than
        /// strBaseVer. ERROR means a string has more than four dot-separated parts.
        /// </summary>
        public enum COMP_VER { EQUAL, NEW, OLD, ERROR };
        public static COMP_VER CompareVersion(string strChkVer, string strBaseVer)
        {
            COMP_VER ret = COMP_VER.EQUAL;

            string[] tempChkVer = new string[4] { "0", "0", "0", "0" };
            string[] tempBaseVer = new string[4] { "0", "0", "0", "0" };
            string[] splitChkVer = strChkVer.Split('.');
            string[] splitBaseVer = strBaseVer.Split('.');

            try {
                // Array.Copy throws ArgumentException when a split has more than four parts,
                // because it will not fit the four-slot arrays.
                Array.Copy (splitChkVer, tempChkVer, splitChkVer.Length);
                Array.Copy (splitBaseVer, tempBaseVer, splitBaseVer.Length);
            }
            catch (System.ArgumentException) {
                return COMP_VER.ERROR;
            }

            // Parts are compared as numbers and the first difference decides. "1.2.10" against
            // "1.2.9" gives NEW, where a text comparison would say OLD.
            for (int i = 0; i < 4; i++) {
                // A part that is not a number parses as 0, so "1.a" compares equal to "1.0".
                Int32.TryParse (tempChkVer[i], out int chkVerRank);
                Int32.TryParse (tempBaseVer[i], out int baseVerRank);

                //比較してチェック値が小さいならOLD
                if (chkVerRank < baseVerRank) {
                    ret = COMP_VER.OLD;
                    break;
                }
                else if (chkVerRank > baseVerRank) {
                    ret = COMP_VER.NEW;
                    break;
                }
            }
            return ret;
        }
        public static bool IsValidSettingVersion(string strChkVer, string strValidVer)
        {
            bool ret = true;

            var res = CompareVersion (strChkVer, strValidVer);
            // Only OLD and ERROR are rejected. An equal version or a later one is valid.
            if (res == COMP_VER.OLD | res == COMP_VER.ERROR) {
                ret = false;
            }
            return ret;
        }
    }
}
