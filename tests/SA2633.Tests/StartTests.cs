/*
 * Shared helpers for the other test classes, which import them with using static, plus tests of
 * the main window's start-up and the menu screens' layout. The assembly attribute makes all tests
 * run one after another. They share Settings.Default, and the serial tests also change the
 * process's current directory, so parallel runs would interfere.
 */
using System.Linq;
using System.Windows.Forms;
using SA2633;
using SA2633.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SA2633.Tests
{
    public class StartTests
    {
        /// <summary>A start after the first one, which leaves the settings as the test set them.</summary>
        internal static FormMain LaterStart()
        {
            // Marking the upgrade as finished skips the first-start path, which the test below
            // shows resets Language to en-US.
            Settings.Default.IsFinishUpgraded = true;
            return new FormMain();
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too and takes the first match. A missing name throws from
            // the [0] index.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Every visible control of a shown form has a size, lies inside the client area, carries a text
        /// or an image, and does not overlap a sibling.
        /// </summary>
        internal static void AssertLaidOut(Control parent, params string[] mayOverlap)
        {
            // Menu strips are left out here because their items are checked separately.
            var controls = parent.Controls.Cast<Control>().Where(c => c.Visible && !(c is MenuStrip)).ToList();
            foreach (Control c in controls)
            {
                Assert.True(c.Width > 0 && c.Height > 0, c.Name);
                // Child bounds are relative to the parent's client area, so a control must fit
                // wholly inside it.
                Assert.True(parent.ClientRectangle.Contains(c.Bounds), c.Name + " " + c.Bounds);
                // Input controls, progress bars and pictures with an image count as labelled even
                // without text.
                bool labelled = c.Text.Length > 0 || c is TextBoxBase || c is ComboBox || c is NumericUpDown || c is ProgressBar
                    || (c is PictureBox && ((PictureBox)c).Image != null);
                Assert.True(labelled, c.Name + " has no text");
                // Each pair is compared in both directions, and a name in mayOverlap exempts every
                // pair that includes it.
                foreach (Control d in controls)
                    if (c != d && !mayOverlap.Contains(c.Name) && !mayOverlap.Contains(d.Name))
                        Assert.False(c.Bounds.IntersectsWith(d.Bounds), c.Name + " overlaps " + d.Name);
                // Group boxes are checked recursively with no exemptions.
                if (c is GroupBox)
                    AssertLaidOut(c);
            }
        }

        [Fact]
        public void FirstStartTakesDefaultLanguageAndMainWindowIsLaidOut()
        {
            // Setting IsFinishUpgraded to false makes this a first start, which should replace the
            // language and mark the upgrade as finished.
            Settings.Default.IsFinishUpgraded = false;
            Settings.Default.Language = "zh-CN";
            using (var form = new FormMain())
            {
                Assert.True(Settings.Default.IsFinishUpgraded);
                Assert.Equal("en-US", Settings.Default.Language);
                form.Show();
                // DoEvents processes pending messages so that load-time text and layout are in
                // place before the checks.
                Application.DoEvents();
                Assert.Equal("SA2633 Measurement device", form.Text);
                Assert.NotNull(form.productIM3536);
                // These two controls are allowed to overlap other controls.
                AssertLaidOut(form, "buttonCancel", "progressBarCompenMeas");
                var menu = (MenuStrip)form.Controls["menuStripMain"];
                foreach (ToolStripMenuItem item in menu.Items)
                {
                    Assert.NotEqual("", item.Text);
                    foreach (ToolStripItem sub in item.DropDownItems)
                        Assert.NotEqual("", sub.Text);
                }
                Assert.NotNull(((Button)form.Controls["buttonMeasStart"]).Image);
                // With no compensation date set, the text ends in dashes.
                Assert.EndsWith("----", form.Controls["textBoxCorr"].Text);
                form.Close();
            }
        }

        [Fact]
        public void ClearingTheCompensationDateShowsDashes()
        {
            Settings.Default.CorrDatetime = new System.DateTime(2026, 1, 2, 3, 4, 0);
            Settings.Default.CorrDatetimeEnable = true;
            using (var form = LaterStart())
            {
                form.Show();
                // The date is shown as yyyy/MM/dd HH:mm, so 2 January 2026 at 03:04 reads as
                // 2026/01/02 03:04.
                Assert.EndsWith("2026/01/02 03:04", form.Controls["textBoxCorr"].Text);
                // The clear handler is invoked by name through MeterTests.Call, with a null
                // sender.
                MeterTests.Call(form, "ButtonClearCorrDateClick", null, System.EventArgs.Empty);
                Assert.EndsWith("----", form.Controls["textBoxCorr"].Text);
                form.Close();
            }
        }

        [Fact]
        public void MenuScreensAreLaidOutAndLabelled()
        {
            Settings.Default.Language = "en-US";
            using (var main = LaterStart())
            {
                // The communication and device dialogs take the main form, while the other two
                // stand alone.
                foreach (Form screen in new Form[] { new FormOptApp(), new FormOptComm(main), new FormOptDevice(main), new FormVersion() })
                {
                    screen.Show();
                    Application.DoEvents();
                    Assert.NotEqual("", screen.Text);
                    AssertLaidOut(screen);
                    screen.Close();
                }
            }
        }
    }
}
