/*
 * Drives FormMain and Product.IM3536 over LAN against an in-process Meter, whose Terminals field
 * chooses open, short or the test part. One static Meter serves the whole class on a free loopback
 * port. Each test's constructor points the settings at it and builds a fresh FormMain and IM3536.
 * Private FormMain methods are reached by reflection through Call. Settings.Default and
 * FormMain.MetaData are static, so a value a test changes carries into later tests unless that
 * test restores it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MeterStandIn;
using SA2633.Properties;
using Xunit;

namespace SA2633.Tests
{
    /// <summary>
    /// Connection check, compensation and sweep over LAN against the meter stand-in, through the code
    /// below the button handlers.
    /// </summary>
    public class MeterTests : IDisposable
    {
        static readonly Meter meter = new Meter();
        /// <summary>
        /// Static initialisers run in text order, so meter exists when this line starts it. Port 0
        /// lets the system pick a free port, and the listener stays up for all tests.
        /// </summary>
        static readonly int port = ((IPEndPoint)meter.Start(0).LocalEndpoint).Port;
        readonly FormMain form;

        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every one. The settings
        /// are written before LaterStart and new IM3536 build their objects, and Terminals goes
        /// back to dut after tests that changed it.
        /// </summary>
        public MeterTests()
        {
            Settings.Default.Language = "en-US";
            Settings.Default.SetCommIm3536Interface = (int)Product.Product.COMMTYPE.LAN;
            Settings.Default.SetCommIm3536LanIp = "127.0.0.1";
            Settings.Default.SetCommIm3536LanPort = port;
            meter.Terminals = "dut";
            form = StartTests.LaterStart();
            form.productIM3536 = new Product.IM3536();
        }

        public void Dispose()
        {
            form.productIM3536.CloseInterface();
            form.Dispose();
        }

        internal static object Call(object target, string method, params object[] args)
        {
            // Only private instance methods are found. An unknown name gives null and so a
            // NullReferenceException, and an exception thrown inside the method arrives wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        void Connect()
        {
            Assert.True(form.productIM3536.OpenInterface(), form.productIM3536.ErrorMsg);
            form.productIM3536.Initialise();
        }

        [Fact]
        public void ConnectionCheckFindsTheMeterAndReportsAnUnreachableOne()
        {
            Assert.True(form.productIM3536.OpenInterface());
            Assert.True(form.productIM3536.IsOpen);
            form.productIM3536.CloseInterface();

            // The port of a listener that is then stopped has nothing behind it, so the connection
            // is refused. The new IM3536 is built after the port setting changes.
            var unused = new TcpListener(IPAddress.Loopback, 0);
            unused.Start();
            Settings.Default.SetCommIm3536LanPort = ((IPEndPoint)unused.LocalEndpoint).Port;
            unused.Stop();
            var product = new Product.IM3536();
            Assert.False(product.OpenInterface());
            Assert.StartsWith("(127.0.0.1) ", product.ErrorMsg);
        }

        [Fact]
        public void OpenThenShortCompensationComplete()
        {
            Connect();
            // The Meter judges a compensation by the terminals present when it starts, so open and
            // then short both give error 0 and OK.
            meter.Terminals = "open";
            Assert.Equal(FormMain.CORR_STATUS.OK, Call(form, "OpenCorrectionIM3536"));
            meter.Terminals = "short";
            Assert.Equal(FormMain.CORR_STATUS.OK, Call(form, "ShortCorrectionIM3536"));
        }

        [Fact]
        public void CompensationFailsPreCheckIsCancelledAndTimesOut()
        {
            Connect();
            meter.Terminals = "short";
            Assert.Equal(FormMain.CORR_STATUS.FAIL, Call(form, "OpenCorrectionIM3536"));
            meter.Terminals = "open";
            Assert.Equal(FormMain.CORR_STATUS.FAIL, Call(form, "ShortCorrectionIM3536"));

            // Stop comes 1.5 s in, inside the Meter's 3 s compensation, so the correction returns
            // CANCEL. Wait rethrows anything the background call threw.
            var stop = Task.Run(() => { Thread.Sleep(1500); Call(form, "ButtonStop_Click", null, EventArgs.Empty); });
            Assert.Equal(FormMain.CORR_STATUS.CANCEL, Call(form, "OpenCorrectionIM3536"));
            stop.Wait();

            double wait = FormMain.MetaData.TotalWaitTimeIM3536;
            // The static limit is lowered so the 3 s compensation outlasts it, and it is restored
            // in finally so later tests get the usual wait.
            FormMain.MetaData.TotalWaitTimeIM3536 = 500;
            try
            {
                Assert.Equal(FormMain.CORR_STATUS.TIMEOUT, Call(form, "OpenCorrectionIM3536"));
            }
            finally
            {
                FormMain.MetaData.TotalWaitTimeIM3536 = wait;
            }
        }

        string[] Sweep(params double[] frequencies)
        {
            Connect();
            // The frequencies go into the static MetaData array, which must have room for them
            // all. A new token and a cleared StopFlag keep an earlier Stop from ending this sweep.
            FormMain.MetaData.NumFrequencyIM3536 = frequencies.Length;
            frequencies.CopyTo(FormMain.MetaData.FrequenciesIM3536, 0);
            FormMain.MetaData.m_CancelToken = new CancellationTokenSource();
            FormMain.MetaData.StopFlag = false;
            if (!form.productIM3536.Measurement(form))
                return null;
            FormMain.MetaData.Sfd = new SaveFileDialog { FileName = Path.GetTempFileName() };
            Call(form, "SaveIM3536Data2CSV");
            return File.ReadAllLines(FormMain.MetaData.Sfd.FileName, Encoding.GetEncoding("shift_jis"));
        }

        [Fact]
        public void SweepWritesOneCsvRowAPointInTheChosenFormat()
        {
            Settings.Default.CsvSeparatorComma = true;
            Settings.Default.CsvDecimalPeriod = true;
            string[] lines = Sweep(100, 1000, 1.0E+6);
            Assert.Equal(4, lines.Length);
            Assert.Equal("Frequency(Hz),AC Status,Rs,X,Z,PH,AC Vmoni,AC Imoni,CVLimitterError,TimeStamp", lines[0]);
            string[] low = lines[1].Split(',');
            // At 100 Hz the test part gives Rs 100 and X = -1/(2π·100·1E-6) ≈ -1591.55, the value
            // checked next.
            Assert.Equal(new[] { "100", "0", "100" }, low.Take(3));
            Assert.Equal(-1591.55, double.Parse(low[3], System.Globalization.CultureInfo.InvariantCulture), 2);
            // At 100 Hz the loop is about √(200² + 1591.55²) ≈ 1604 ohm against |Z| ≈ 1595, so
            // about 99% of the level reaches the part. At 1 MHz X ≈ -0.16, so about half does.
            Assert.Equal("0", low[8]);                      // the monitor voltage holds the CV level
            Assert.Equal("1", lines[3].Split(',')[8]);      // at 1 MHz the 100 ohm source takes half of it
            Assert.Equal("", FormMain.MeasuredData.IM3536MeasurementStatus);

            Settings.Default.CsvSeparatorComma = false;
            Settings.Default.CsvDecimalPeriod = false;
            lines = Sweep(100, 1000);
            Assert.Equal(10, lines[1].Split(';').Length);
            Assert.StartsWith("100;0;100;-1591,55", lines[1]);
            Settings.Default.CsvSeparatorComma = true;
            Settings.Default.CsvDecimalPeriod = true;
        }

        /// <summary>
        /// Clicks Start as a user does: the save dialog takes file (after Stop when stop is set), each
        /// message box is answered with OK, and the status line is returned once the form is idle again.
        /// </summary>
        string Start(string file, bool stop)
        {
            // With this context, work that the Start handler posts back to the UI runs on this
            // thread whenever messages are pumped. The old context is put back in finally.
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // A Forms timer ticks only while messages are pumped, which here means inside modal
            // dialog loops and the DoEvents wait. Each tick answers the newest modal form.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                if (dialog.Text == Resources.TitleSaveFileDialog)
                {
                    // The file name box is found by its text, which equals the preset
                    // Sfd.FileName, and is given file before the dialog is accepted.
                    dialog.Controls.OfType<ComboBox>().First(c => c.Text == FormMain.MetaData.Sfd.FileName).Text = file;
                    if (stop)
                        Call(form, "ButtonStop_Click", null, EventArgs.Empty);
                }
                // BeginInvoke posts the click so the tick handler returns first. A form without an
                // accept button is closed by setting its DialogResult.
                if (dialog.AcceptButton != null)
                    dialog.BeginInvoke(new Action(dialog.AcceptButton.PerformClick));
                else
                    dialog.DialogResult = DialogResult.OK;
            };
            try
            {
                form.Show();
                timer.Start();
                Call(form, "ButtonStart_Click", null, EventArgs.Empty);
                // Waits at most 600 × 50 ms = 30 s for FormStatus NORM while pumping messages,
                // then returns the status text whatever the state.
                for (int i = 0; i < 600 && FormMain.MetaData.FormStatus != FormMain.FORM_STATUS.NORM; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                return form.Controls["textBoxStatus"].Text;
            }
            finally
            {
                timer.Dispose();
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void StartReportsAStopBeforeTheSweepAndAFailedWriteAsNotFinished()
        {
            Settings.Default.SetDeviceIm3536StartFreq = 100;
            Settings.Default.SetDeviceIm3536StopFreq = 1000;
            Settings.Default.SetDeviceIm3536DataCount = 2;
            string file = Path.GetTempFileName();
            // A Stop at the save dialog ends with the cancel status, and the temporary file keeps
            // the zero length that GetTempFileName gave it.
            Assert.Equal(Resources.statusMeasCANCEL, Start(file, true));
            Assert.Equal(0, new FileInfo(file).Length);
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))     // held by another program
                Assert.Equal(Resources.statusMeasERROR, Start(file, false));
        }

        [Fact]
        public void SweepStopsOnARefusedFrequencyAndOnStop()
        {
            // 1E+7 Hz is above the Meter's 8E+6 limit, so FREQUENCY is refused and the sweep stops
            // with FAIL_FREQ.
            Assert.Null(Sweep(100, 1.0E+7));
            Assert.Equal(FormMain.MEAS_STATUS.FAIL_FREQ, FormMain.MetaData.MeasStatusIM3536);
            form.productIM3536.CloseInterface();

            Connect();
            FormMain.MetaData.NumFrequencyIM3536 = 2;
            FormMain.MetaData.m_CancelToken = new CancellationTokenSource();
            FormMain.MetaData.StopFlag = false;
            // With Stop pressed before the sweep, Measurement returns false and StopFlag stays
            // set. The frequencies left in MetaData by the last sweep are reused.
            Call(form, "ButtonStop_Click", null, EventArgs.Empty);
            Assert.False(form.productIM3536.Measurement(form));
            Assert.True(FormMain.MetaData.StopFlag);
        }
    }
}
