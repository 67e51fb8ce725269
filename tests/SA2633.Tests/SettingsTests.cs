/*
 * Each test seeds Settings.Default with values that differ from what it will enter, shows the real
 * form, sets controls found by name, and triggers OK or File > Exit. It then reads the settings
 * back. Forms that depend on the main window get one from LaterStart, which keeps the seeded
 * settings in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SA2633.Properties;
using Xunit;
using static SA2633.Tests.StartTests;

namespace SA2633.Tests
{
    /// <summary>
    /// The settings dialogs' OK buttons and File > Exit, through the shown forms' own handlers.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void AppSettingsOkStoresTheTickedBoxes()
        {
            Settings.Default.CsvSeparatorComma = false;
            Settings.Default.CsvDecimalPeriod = false;
            Settings.Default.IsCheckUpdate = true;
            using (var app = new FormOptApp())
            {
                app.Show();
                Find<CheckBox>(app, "checkBoxCsvSeparatorComma").Checked = true;
                Find<CheckBox>(app, "checkBoxCsvDecimalPeriod").Checked = true;
                Find<CheckBox>(app, "checkBoxIsCheckUpdate").Checked = false;
                Find<Button>(app, "buttonOK").PerformClick();
            }
            Assert.True(Settings.Default.CsvSeparatorComma);
            Assert.True(Settings.Default.CsvDecimalPeriod);
            Assert.False(Settings.Default.IsCheckUpdate);
        }

        [Fact]
        public void DeviceSettingsOkStoresValidFrequenciesAndPoints()
        {
            // The seeds 4, 8.0E+6 and 500 differ from the values entered below, so the assertions
            // show what OK stored.
            Settings.Default.SetDeviceIm3536StartFreq = 4;
            Settings.Default.SetDeviceIm3536StopFreq = 8.0E+6;
            Settings.Default.SetDeviceIm3536DataCount = 500;
            using (var main = LaterStart())
            using (var device = new FormOptDevice(main))
            {
                device.Show();
                Find<TextBox>(device, "textBoxIM3536StartFreq").Text = "100";
                // A comma is accepted as the decimal mark: "1000000,5" is stored as 1000000.5.
                Find<TextBox>(device, "textBoxIM3536StopFreq").Text = "1000000,5";
                Find<NumericUpDown>(device, "numericUpDownIM3536DataNum").Value = 10;
                Find<Button>(device, "buttonOK").PerformClick();
            }
            Assert.Equal(100, Settings.Default.SetDeviceIm3536StartFreq);
            Assert.Equal(1000000.5, Settings.Default.SetDeviceIm3536StopFreq);
            Assert.Equal(10, Settings.Default.SetDeviceIm3536DataCount);
        }

        [Fact]
        public void ExitSavesTheSettingsAndTheWindowPosition()
        {
            Settings.Default.CorrDatetime = new DateTime(2026, 1, 2, 3, 4, 0);
            Settings.Default.ScreenLocation = Point.Empty;
            // Saving the seeds first means that after Reload, only what Exit itself saved can
            // differ from them.
            Settings.Default.Save();
            using (var form = LaterStart())
            {
                form.Show();
                form.DesktopLocation = new Point(123, 45);
                // This change is made in memory only, so it survives the Reload below only if Exit
                // saves the settings.
                Settings.Default.CorrDatetime = new DateTime(2026, 5, 6, 7, 8, 0);
                // The Exit item is reached by name through the main menu strip and the File
                // drop-down.
                var file = (ToolStripMenuItem)((MenuStrip)form.Controls["menuStripMain"]).Items["fileToolStripMenuItem"];
                file.DropDownItems["exitToolStripMenuItem"].PerformClick();
            }
            // Reload drops the in-memory values and reads back the stored ones.
            Settings.Default.Reload();
            Assert.Equal(new DateTime(2026, 5, 6, 7, 8, 0), Settings.Default.CorrDatetime);
            Assert.Equal(new Point(123, 45), Settings.Default.ScreenLocation);
        }
    }
}
