/*
 * Each test gets its own temporary working folder, a `Meter` listening on a free local TCP port,
 * and a socat process that exposes that port as a pseudo-terminal linked as COM9 inside the
 * folder. It also gets a devices.txt that lists three ports. The tests then drive the raw
 * `RS_232C` link, `Comport` lookup by model, the IM3536 product over both serial interface types,
 * and the communication dialog's OK handler. Because the current directory is switched before
 * socat starts, the relative names COM9 and devices.txt both resolve inside that folder. Dispose
 * undoes all of this in reverse order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Communication;
using MeterStandIn;
using SA2633.Properties;
using Xunit;
using static SA2633.Tests.StartTests;

namespace SA2633.Tests
{
    /// <summary>
    /// RS-232C and USB paths over a pseudo-terminal COM9 that socat carries to the meter stand-in; the test
    /// host runs with the ptyserial library preloaded (see the README's test command).
    /// </summary>
    public class SerialTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps one test's COM9 link and devices.txt apart from any
        /// other test's.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "sa2633-serial-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so that Dispose can step back out of the folder before deleting it, so that later
        /// tests do not run inside a removed directory.
        /// </summary>
        readonly string previous = Directory.GetCurrentDirectory();
        readonly Process socat;

        public SerialTests()
        {
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            // Start(0) lets the system pick a free port, and the real port number is then read
            // back from the listener's endpoint.
            int port = ((IPEndPoint)new Meter().Start(0).LocalEndpoint).Port;
            socat = Process.Start(new ProcessStartInfo("socat", "PTY,link=COM9,raw,echo=0 TCP:127.0.0.1:" + port) { UseShellExecute = false, WorkingDirectory = folder });
            // Waits at most 50 × 100 ms, about 5 s, for socat to create the COM9 link. If the link
            // never appears, the constructor carries on and the tests fail when they try to open
            // the port.
            for (int i = 0; i < 50 && !File.Exists("COM9"); i++)
                Thread.Sleep(100);
            // Each line is name;description;hardware id. COM8 shares COM9's USB id but has no
            // device file behind it, so only COM9 can answer a query.
            File.WriteAllLines("devices.txt", new[] {
                "COM1;Communications Port;ACPI\\PNP0501\\1",
                "COM8;USB Serial Port;USB\\VID_108F&PID_0001\\8",
                "COM9;USB Serial Port;USB\\VID_108F&PID_0001\\9" });
        }

        public void Dispose()
        {
            // socat owns the COM9 link inside the folder, so it is stopped before the folder is
            // deleted.
            socat.Kill();
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SerialLinkFramesRepliesAndTimesOut()
        {
            var link = new RS_232C();
            // ErrMsg is passed as the assertion message so that a failed open shows its reason.
            Assert.True(link.OpenInterface("COM9", "9600"), link.ErrMsg);
            Assert.True(link.SendQueryMsg("*IDN?"));
            Assert.Equal("STAND-IN,IM3536,000000000,V1.00", link.MsgBuf);
            Assert.True(link.SendQueryMsg(":FREQuency 1000"));
            Assert.True(link.SendQueryMsg(":FREQuency?"));
            // The frequency set two lines above comes back in exponent form: 1000 reads as
            // 1.00000E+03.
            Assert.Equal("1.00000E+03", link.MsgBuf);
            // The meter gives no reply to an unknown query, so the call waits the 300 passed in
            // and returns false. It also sets ErrMsg to "Timeout" and leaves MsgBuf empty.
            Assert.False(link.SendQueryMsg(":NOTHING?", 300));
            Assert.Equal("Timeout", link.ErrMsg);
            Assert.Equal("", link.MsgBuf);
            Assert.True(link.CloseInterface());
            // COM8 is listed in devices.txt but no device exists behind it, so opening it fails.
            Assert.False(new RS_232C().OpenInterface("COM8"));
        }

        [Fact]
        public void UsbPortIsFoundByTheModelItAnswers()
        {
            // Only COM9 answers with IM3536, and a model that no port answers gives an empty
            // string.
            Assert.Equal("COM9", new Comport().GetMyModelPortName("IM3536"));
            Assert.Equal("", new Comport().GetMyModelPortName("IM7581"));
            var comport = new Comport();
            // The list has to be filled by GetComportNames before the legacy display names or the
            // number lookup can return anything.
            comport.GetComportNames(true);
            Assert.Equal(new[] { "(COM1) Communications Port", "(COM8) USB Serial Port", "(COM9) USB Serial Port" }, comport.GetComportNamesLegacy());
            Assert.Equal("COM9", comport.GetComportNo("(COM9) USB Serial Port"));
        }

        [Theory]
        [InlineData(Product.Product.COMMTYPE.RS232C)]
        [InlineData(Product.Product.COMMTYPE.USB)]
        public void ProductOpensTheMeterOverSerial(Product.Product.COMMTYPE commtype)
        {
            // The USB port setting is COM1, which has no meter behind it, so in the USB case the
            // product can only reach COM9 by finding it some other way than the stored port.
            Settings.Default.SetCommIm3536Interface = (int)commtype;
            Settings.Default.SetCommIm3536Rs232cPort = "COM9";
            Settings.Default.SetCommIm3536Rs232cSpeed = "9600";
            Settings.Default.SetCommIm3536UsbPort = "COM1";
            var product = new Product.IM3536();
            Assert.True(product.OpenInterface(), product.ErrorMsg);
            Assert.True(product.SendQueryMsg(":MONItor?"));
            // The monitor reply carries several values separated by commas, so a comma shows that
            // a real reply arrived.
            Assert.Contains(",", product.ReceiveBuf);
            product.CloseInterface();
        }

        [Fact]
        public void CommSettingsOkStoresTheChoiceAndRenewsTheMeter()
        {
            // Every field starts out different from what the dialog will enter, so each stored
            // change can be seen.
            Settings.Default.SetCommIm3536Interface = (int)Product.Product.COMMTYPE.LAN;
            Settings.Default.SetCommIm3536Rs232cPort = "COM1";
            Settings.Default.SetCommIm3536Rs232cSpeed = "9600";
            Settings.Default.SetCommIm3536LanIp = "";
            Settings.Default.SetCommIm3536LanPort = 3500;
            using (var main = LaterStart())
            using (var comm = new FormOptComm(main))
            {
                // Kept so that the test can check that OK replaces the product object instead of
                // reusing it.
                var before = main.productIM3536;
                comm.Show();
                Find<RadioButton>(comm, "radioButtonRs232c").Checked = true;
                Find<ComboBox>(comm, "comboBoxPort").SelectedItem = "(COM9) USB Serial Port";
                Find<ComboBox>(comm, "comboBoxSpeed").SelectedItem = "19200";
                Find<TextBox>(comm, "textBoxIp").Text = " 127.0.0.1 ";
                Find<NumericUpDown>(comm, "numericUpDownLanPort").Value = 3600;
                Find<Button>(comm, "buttonOK").PerformClick();

                Assert.Equal((int)Product.Product.COMMTYPE.RS232C, Settings.Default.SetCommIm3536Interface);
                Assert.Equal("COM9", Settings.Default.SetCommIm3536Rs232cPort);
                Assert.Equal("19200", Settings.Default.SetCommIm3536Rs232cSpeed);
                Assert.Equal("127.0.0.1", Settings.Default.SetCommIm3536LanIp);
                Assert.Equal(3600, Settings.Default.SetCommIm3536LanPort);
                Assert.NotSame(before, main.productIM3536);
                // The renewed product uses the stored RS-232C choice on COM9, so opening it proves
                // that the new settings took effect.
                Assert.True(main.productIM3536.OpenInterface(), main.productIM3536.ErrorMsg);
                main.productIM3536.CloseInterface();
            }
        }
    }
}
