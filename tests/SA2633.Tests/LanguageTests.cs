/*
 * Builds FormMain and FormOptDevice under each of three Language settings and checks that a
 * button, a label and a resource string appear in that language.
 */
using SA2633.Properties;
using Xunit;

namespace SA2633.Tests
{
    public class LanguageTests
    {
        [Theory]
        [InlineData("en-US", "Start frequency", "Open", "Check connection")]
        [InlineData("ja-JP", "開始周波数", "開放", "通信確認")]
        [InlineData("zh-CN", "起始频率", "开路", "通信确认")]
        public void FormsAndMessagesFollowTheLanguageSetting(string language, string startLabel, string open, string checkButton)
        {
            Settings.Default.Language = language;
            using (var main = StartTests.LaterStart())
            using (var device = new FormOptDevice(main))
            {
                Assert.Equal(checkButton, main.Controls["buttonCheckCom"].Text);
                Assert.Equal(startLabel, device.Controls["groupBoxIM3536"].Controls["label1"].Text);
                // Only Settings.Default.Language is set, so this relies on building the forms
                // having switched the thread's UI culture.
                Assert.Equal(open, Resources.strOpen);
            }
        }
    }
}
