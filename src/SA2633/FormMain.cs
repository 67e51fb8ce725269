/*
 * Drives the analyzer's main window. The constructor migrates settings and applies the saved
 * culture before the designer builds the controls. Button handlers then run the connection check,
 * open/short compensation and the frequency sweep on worker tasks, while UpdateForm sets which
 * controls are enabled for each FORM_STATUS. State is shared through the static MetaData and
 * MeasuredData classes, so the cancel button, the compensation polling loops and the sweep all see
 * the same cancellation token and StopFlag. Each operation opens the productIM3536 interface, does
 * its work and closes it before returning to NORM.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Diagnostics;

using CommonTools;
using SA2633.Properties;

using Array = System.Array;

namespace SA2633
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Passed with the stored AppVersion to Tools.IsValidSettingVersion on the first start
        /// after an upgrade; settings are reset to defaults when that check fails.
        /// </summary>
        public const string DEF_VALID_VER_NUM = "0.10.0.0";
        /// <summary>
        /// Static holder for values shared between the UI thread and worker tasks; as statics they
        /// belong to the type, not to a form instance.
        /// </summary>
        public class MetaData
        {
            /// <summary>
            /// Cancelled by the stop button. The sweep and each compensation routine create a fresh
            /// source here, and the compensation loops dispose and null it when they end, so
            /// ButtonStop_Click checks for null before cancelling.
            /// </summary>
            public static CancellationTokenSource m_CancelToken = null;
            public static ToolTip toolTipBtnWebPlot = null;
            public static ToolTip toolTipBtnWebApp = null;
            /// <summary>
            /// Raised by the stop button and cleared at the start of each sweep; ButtonStart_Click
            /// reads it to tell a cancelled sweep from a failed one.
            /// </summary>
            public static bool StopFlag = false;
            /// <summary>
            /// Limit on |Z| = sqrt(R²+X²) for both pre-checks: the open check fails below it and
            /// the short check fails above it, so exactly 1.0 Ω passes both.
            /// </summary>
            public static double OpenShortThreshold = 1.0;     // [Ω]
            public static int SetValueOn = 255;
            public static int SetValueOff = 0x00;

            // For GPIB, IM3536, IPLD-TCR03
            public static string LineNameIM3536 = "Dev1/port0/line0";
            public static string PortNameIM3536 = "port0";
            /// <summary>
            /// Overwritten from Settings before every sweep, together with the start and stop
            /// frequencies below.
            /// </summary>
            public static int NumFrequencyIM3536 = Product.IM3536.SWEEP_COUNT_DEFAULT;
            public static double FrequencyStartIM3536 = Product.IM3536.FREQ_START_IM3536;
            public static double FrequencyStopIM3536 = Product.IM3536.FREQ_STOP_IM3536;
            /// <summary>
            /// Fixed buffer of 1000 entries; the sweep fills only the first NumFrequencyIM3536 of
            /// them, so the configured point count has to stay within that length.
            /// </summary>
            public static double[] FrequenciesIM3536 = new double[1000];
            /// <summary>
            /// Milliseconds; the compensation loops compare elapsed wall-clock time against it
            /// after each one-second wait, so about 100 polls happen before TIMEOUT.
            /// </summary>
            public static double TotalWaitTimeIM3536 = 100 * 1000;       // 100[s]
            /// <summary>
            /// Test frequency in Hz sent before the open pre-check measurement; the short pre-check
            /// uses the next field.
            /// </summary>
            public static int FrequencyOpenCorrectionIM3536 = 1000;
            public static int FrequencyShortCorrectionIM3536 = 1000;
            public static double CVLevelIM3536 = 0.101;
            public static double CVLevelThresholdForIacLimitterIM3536 = 0.950;
            public static MEAS_STATUS MeasStatusIM3536 = MEAS_STATUS.OK;

            // For GPIB, IM7581, IPLD-TCR03
            public static string LineNameIM7581 = "Dev1/port1/line0";
            public static string PortNameIM7581 = "port1";
            public static int NumFrequencyIM7581 = 500;
            public static double FrequencyStartIM7581 = 1e6;
            public static double FrequencyStopIM7581 = 300e6;
            public static double CVLevelIM7581 = 0.100;

            /// <summary>
            /// Replaced by a new dialog on every sweep; SaveIM3536Data2CSV writes to its FileName,
            /// so it must still hold the chosen path when the sweep finishes.
            /// </summary>
            public static SaveFileDialog Sfd = new SaveFileDialog();
            /// <summary>
            /// Column titles in the same order as IM3536_DATA, plus TimeStamp as a tenth entry past
            /// NUM_IM3536_DATA; the CSV writer picks them by those indices.
            /// </summary>
            public static string[] StrCsvDataHeader = new string[] {
                    "Frequency(Hz)",
                    "Rs",
                    "X",
                    "Z",
                    "PH",
                    "AC Status",
                    "AC Vmoni",
                    "AC Imoni",
                    "CVLimitterError",
                    "TimeStamp"
            };
            /// <summary>
            /// Holds the last state passed to UpdateForm.
            /// </summary>
            public static FORM_STATUS FormStatus = FORM_STATUS.NORM;
        }
        /// <summary>
        /// Row indices into MeasuredData.DataIM3536 and StrCsvDataHeader; NUM_IM3536_DATA is the
        /// count (9) that sizes the outer array, so new columns belong before it.
        /// </summary>
        public enum IM3536_DATA
        {
            FREQ,
            PARA_RS,
            PARA_X,
            PARA_Z,
            PARA_PH,
            STATUS_MEAS,
            ACMONI_V,
            ACMONI_I,
            FLAG_VLIMERR,
            NUM_IM3536_DATA
        }
        /// <summary>
        /// Results of the last sweep, kept static and read by SaveIM3536Data2CSV after Measurement
        /// returns true.
        /// </summary>
        public class MeasuredData
        {
            public static int NumData;          // data num of IM3536 nad IM7581
            /// <summary>
            /// One inner array per IM3536_DATA column; the CSV writer takes the point count from
            /// the FREQ row and expects every other row, and TimeStampIM3536, to be at least that
            /// long.
            /// </summary>
            public static double[][] DataIM3536 = new double[(int)IM3536_DATA.NUM_IM3536_DATA][];
            public static DateTime[] TimeStampIM3536;
            public static double[][] DataIM7581 = new double[7][];
            public static DateTime[] TimeStampIM7581;
            /// <summary>
            /// An empty string means no error; ButtonStart_Click shows any other value to the user
            /// as a status code.
            /// </summary>
            public static string IM3536MeasurementStatus = "";
            public static string IM7581MeasurementStatus = "0";
        }

        /// <summary>
        /// Outcome of one compensation step. ProcEndCorrection maps each value to a message and
        /// icon, and OTHER marks an exception, which also keeps the short step from being offered.
        /// </summary>
        public enum CORR_STATUS
        {
            OK,
            FAIL,
            CANCEL,
            TIMEOUT,
            OTHER,
        }

        /// <summary>
        /// Selects the bar style in InitProgressBarCompenMeas: COMPEN gives a marquee, MEAS a
        /// continuous bar.
        /// </summary>
        public enum BAR_KIND
        {
            COMPEN,
            MEAS,
        }

        /// <summary>
        /// Sweep outcome kept in MetaData.MeasStatusIM3536; only FAIL_FREQ gets its own message,
        /// and every other failure shares the general error text.
        /// </summary>
        public enum MEAS_STATUS
        {
            OK,
            FAIL_MEAS,
            FAIL_FREQ,
            OTHER,
        }

        /// <summary>
        /// Created in FormMain_Load, so it is still null while the constructor runs; each handler
        /// opens, uses and closes its interface.
        /// </summary>
        public Product.Product productIM3536;
        /// <summary>
        /// States handled by UpdateForm; NORM and OTHER both reach its default branch, which
        /// re-enables the controls.
        /// </summary>
        public enum FORM_STATUS
        {
            LOAD,
            NORM,
            CHECK_COM,
            CORR,
            MEAS,
            OTHER,
        }
        /// <summary>
        /// Flag values for the dwFlags field of FLASHWINFO, matching the Win32 FlashWindowEx
        /// constants; TIMERNOFG is TIMER (4) plus 8.
        /// </summary>
        public const uint FLASHW_STOP = 0;
        public const uint FLASHW_CAPTION = 1;
        public const uint FLASHW_TRAY = 2;
        public const uint FLASHW_ALL = 3;
        public const uint FLASHW_TIMER = 4;
        public const uint FLASHW_TIMERNOFG = 12;

        /// <summary>
        /// Win32 call used by FlashTaskBarIcon; the struct is passed by reference and needs cbSize
        /// filled in first.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int FlashWindowEx(ref FLASHWINFO pwfi); //FLASHWINFO構造体のArgument

        [StructLayout(LayoutKind.Sequential)]//構造体のメモリレイアウトを直列化している
        public struct FLASHWINFO
        {
            /// <summary>
            /// Field order and widths must match the native FLASHWINFO, because the sequential
            /// layout maps them one to one.
            /// </summary>
            public UInt32 cbSize;
            public IntPtr hwnd;
            public UInt32 dwFlags;
            public UInt32 uCount;
            public UInt32 dwTimeout;
        }

        /// <summary>
        /// Order matters here. The settings migration must run before Language is read, and both
        /// thread cultures must be set before InitializeComponent so that ApplyResources loads the
        /// localized strings.
        /// </summary>
        public FormMain()
        {
            CheckIsExecutedUpdateApp();
            //アップデートチェック
            CheckUpdate();

            // 言語設定
            CultureInfo language = new CultureInfo(Properties.Settings.Default.Language);
            System.Threading.Thread.CurrentThread.CurrentCulture = language;
            System.Threading.Thread.CurrentThread.CurrentUICulture = language;

            // ツールチップ
            MetaData.toolTipBtnWebPlot = new ToolTip();
            MetaData.toolTipBtnWebApp = new ToolTip();

            InitializeComponent();
        }

        /// <summary>
        /// Acts only while IsFinishUpgraded is false: it migrates the settings, may reset them,
        /// picks a language, then sets the flag and saves. Every later start returns false without
        /// touching anything.
        /// </summary>
        private bool CheckIsExecutedUpdateApp()
        {
            bool retFlag = true;

            //アップグレードフラグ
            if (!Settings.Default.IsFinishUpgraded)
            {
                // Copies values from the previous version's settings into the current ones before
                // the version check.
                Settings.Default.Upgrade();
                if (!Tools.IsValidSettingVersion(Settings.Default.AppVersion, DEF_VALID_VER_NUM))
                {
                    Settings.Default.Reset();
                }
                // 各種設定適用
                Settings.Default.AppVersion = Application.ProductVersion;

                //初期データ
                try // 言語設定ファイル読み込み
                {
                    // アプリケーション設定
                    // 言語ファイルが存在する場合
                    string langFile = Application.StartupPath + @"\Languages\lang.txt";
                    // Only the first line of the file counts. English gives en-US and Japanese
                    // gives ja-JP; any other text, a missing file or a read exception falls back
                    // to en-US. zh-CN can be chosen only from the language menu.
                    if (File.Exists(langFile))
                    {
                        string lang;
                        using (StreamReader reader = new StreamReader(langFile))
                        {
                            lang = reader.ReadLine();
                        }
                        switch (lang)
                        {
                            case "English":
                                {
                                    Settings.Default.Language = "en-US";
                                    break;
                                }
                            case "Japanese":
                                {
                                    Settings.Default.Language = "ja-JP";
                                    break;
                                }
                            default:
                                {
                                    Settings.Default.Language = "en-US";
                                    break;
                                }
                        }
                    }
                    // 言語ファイルが存在しない場合
                    else
                    {
                        Settings.Default.Language = "en-US";
                    }
                }
                catch
                {
                    Settings.Default.Language = "en-US";
                }



                // 実行設定
                Settings.Default.IsFinishUpgraded = true;      // バージョンアップ済みフラグ
                // Saved at once so the flag and language persist even if the app ends before
                // FormClosing saves again.
                Settings.Default.Save();
            }
            else
            {
                retFlag = false;
            }

            return retFlag;
        }

        //アップデート関連処理
        private void CheckUpdate()
        {
            // The automatic check at startup passes false, while the Help menu item passes true.
            if (Settings.Default.IsCheckUpdate)
            {
                Update update = new Update(this);
                update.Execution(false);       //通知
            }

            return;
        }

        //フォームロード
        private void FormMain_Load(object sender, EventArgs e)
        {
            //IM3536初期化
            productIM3536 = new Product.IM3536();

            // メニュー言語チェック
            englishToolStripMenuItem.Checked = Settings.Default.Language == "en-US";
            // One item is checked when Language holds one of the three codes; any other value
            // leaves all three unchecked.
            japaneseToolStripMenuItem.Checked = Settings.Default.Language == "ja-JP";
            chineseToolStripMenuItem.Checked = Settings.Default.Language == "zh-CN";

            // 初期化
            UpdateForm(FORM_STATUS.LOAD);
            // LOAD does the one-time layout, title and tooltips, then NORM sets the idle enabled
            // state.
            UpdateForm(FORM_STATUS.NORM);
        }

        //FormがShownしたら
        private void FormMain_Shown(object sender, EventArgs e)
        {
            //特にすることはない

        }

        //表示位置を復元
        private void SetFormMainDispPos()
        {
            // Cleared only when some connected screen's bottom-right corner lies beyond the saved
            // location.
            bool centerFlag = true; // trueなら中央に表示
            int screenNum = Screen.AllScreens.Length;

            // スクリーン数が保存情報とあっているか確認
            if (Properties.Settings.Default.ScreenNum == screenNum)
            {
                // 保存されたスクリーン位置情報から設定位置が存在する
                foreach (Screen scr in Screen.AllScreens)   // PC全スクリーン数回ループ
                {
                    // Right and bottom edges of this screen. A 1920x1080 screen at (0,0) gives
                    // (1920,1080), so a saved location of (100,200) is accepted and the loop
                    // stops.
                    int x0 = scr.Bounds.X + scr.Bounds.Width;
                    int y0 = scr.Bounds.Y + scr.Bounds.Height;

                    // このスクリーンの右下座標が設定座標より大きいかどうか
                    if (x0 > Properties.Settings.Default.ScreenLocation.X)
                    {
                        if (y0 > Properties.Settings.Default.ScreenLocation.Y)
                        {
                            this.DesktopLocation = Properties.Settings.Default.ScreenLocation;
                            centerFlag = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                // スクリーン数（Num)の保存情報が無いかぶいている状態
                Properties.Settings.Default.ScreenNum = screenNum;
                // 設定ファイルは閉じる時に保存する
            }

            // 設定座標が取れなかったので中央表示
            if (centerFlag == true)
            {
                // Fallback when the screen count changed or no screen passed the corner test.
                StartPosition = FormStartPosition.CenterScreen;
            }
        }

        /// <summary>
        /// FormMainClosingイベントを処理します。閉じます。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Goes through ButtonStop_Click, so a running compensation loop or sweep sees the
            // cancelled token and StopFlag before the interface is closed.
            buttonCancel.PerformClick();

            Thread.Sleep(100);		// キャンセル処理の完了待ち

            // 製品毎の終了処理
            try
            {
                // Errors while closing are ignored, so the window still closes and saves its
                // position.
                productIM3536.CloseInterface();
            }
            catch
            {
                //特に何もしない
            }

            // アプリケーション設定
            Properties.Settings.Default.ScreenLocation = this.DesktopLocation;
            // Also persists settings that handlers changed only in memory, such as ScreenNum,
            // CorrDatetime and CorrDatetimeEnable.
            Properties.Settings.Default.Save();
        }

        // Formの状態更新
        private void UpdateForm(FORM_STATUS status)
        {
            // Each case sets the full enabled and visible state for one phase. The busy phases
            // disable the menu and every action button and enable only their own text box. CORR
            // and MEAS also move the cancel button over the button that started the work.
            switch (status)
            {
                case FORM_STATUS.LOAD:  // 起動時
                    this.Text = Properties.Resources.strAppModel + " " + Properties.Resources.strAppName;

                    // 表示位置
                    SetFormMainDispPos();

                    // textboxes
                    textBoxStatus.Text = "";
                    buttonCancel.BringToFront();
                    // Puts the bar just under the status box with a 5 px inset; a 30 px tall
                    // status box gives a bar 20 px tall, starting 5 px below it.
                    progressBarCompenMeas.Location = textBoxStatus.Location;
                    progressBarCompenMeas.Top = textBoxStatus.Bottom + 5;
                    progressBarCompenMeas.Size = textBoxStatus.Size;
                    progressBarCompenMeas.Height = textBoxStatus.Height - (2 * 5);
                    progressBarCompenMeas.BringToFront();

                    // Web参照
                    MetaData.toolTipBtnWebPlot.SetToolTip(this.buttonWebPlot, @"WebApp: https://www.plotweb.example/multiplot");
                    MetaData.toolTipBtnWebApp.SetToolTip(this.buttonWebApp, @"WebApp: https://slurry.plotweb.example");
                    break;

                case FORM_STATUS.CHECK_COM:  // 通信確認中
                    menuStripMain.Enabled = false;
                    buttonMeasStart.BackColor = SystemColors.Control;
                    buttonMeasStart.UseVisualStyleBackColor = true;
                    buttonCheckCom.Enabled = buttonCorr.Enabled = buttonMeasStart.Enabled = buttonWebApp.Enabled = buttonWebPlot.Enabled = buttonClearCorrDate.Enabled = false;
                    textBoxConnect.Enabled = textBoxCorr.Enabled = textBoxMeas.Enabled = false;
                    // The cancel button stays hidden during the connection check, which has no
                    // cancel path.
                    buttonCancel.Enabled = buttonCancel.Visible = false;
                    progressBarCompenMeas.Visible = false;
                    break;

                case FORM_STATUS.CORR:  // 補正中
                    menuStripMain.Enabled = false;
                    buttonMeasStart.BackColor = SystemColors.Control;
                    buttonMeasStart.UseVisualStyleBackColor = true;
                    buttonCheckCom.Enabled = buttonCorr.Enabled = buttonMeasStart.Enabled = buttonWebApp.Enabled = buttonWebPlot.Enabled = buttonClearCorrDate.Enabled = false;
                    textBoxCorr.Enabled = true;
                    textBoxConnect.Enabled = textBoxMeas.Enabled = false;
                    // During compensation the cancel button covers the Corr button's position.
                    buttonCancel.Location = buttonCorr.Location;
                    buttonCancel.Enabled = buttonCancel.Visible = true;
                    this.ActiveControl = buttonCancel;
                    progressBarCompenMeas.Visible = false;
                    break;

                case FORM_STATUS.MEAS:  // 計測中
                    menuStripMain.Enabled = false;
                    buttonMeasStart.BackColor = SystemColors.Control;
                    buttonMeasStart.UseVisualStyleBackColor = true;
                    buttonCheckCom.Enabled = buttonCorr.Enabled = buttonMeasStart.Enabled = buttonWebApp.Enabled = buttonWebPlot.Enabled = buttonClearCorrDate.Enabled = false;
                    textBoxMeas.Enabled = true;
                    textBoxConnect.Enabled = textBoxCorr.Enabled = false;
                    buttonCancel.Location = buttonMeasStart.Location;
                    buttonCancel.Enabled = buttonCancel.Visible = true;
                    this.ActiveControl = buttonCancel;
                    progressBarCompenMeas.Visible = false;
                    break;

                default:
                    {
                        menuStripMain.Enabled = true;
                        buttonMeasStart.UseVisualStyleBackColor = false;
                        // Idle colour of the start button; the busy cases switch it back to the
                        // system colour.
                        buttonMeasStart.BackColor = Color.FromArgb(0, 190, 190);
                        buttonCheckCom.Enabled = buttonCorr.Enabled = buttonMeasStart.Enabled = buttonWebApp.Enabled = buttonWebPlot.Enabled = buttonClearCorrDate.Enabled = true;
                        textBoxConnect.Enabled = textBoxCorr.Enabled = textBoxMeas.Enabled = true;
                        buttonCancel.Enabled = buttonCancel.Visible = false;
                        buttonCancel.Location = buttonMeasStart.Location;
                        this.ActiveControl = buttonMeasStart;
                        progressBarCompenMeas.Visible = false;
                        string date;
                        // Shows the time of the last run where both open and short compensation
                        // succeeded, or ---- if none was recorded or it was cleared.
                        if (Settings.Default.CorrDatetimeEnable)
                        {
                            date = Settings.Default.CorrDatetime.ToString("yyyy/MM/dd HH:mm");
                        }
                        else
                        {
                            date = "----";
                        }
                        textBoxCorr.Text = Properties.Resources.txtbox_corr + Environment.NewLine + date;
                        break;

                    }
            }

            // Stored last, after the controls reflect the new state.
            MetaData.FormStatus = status;
        }

        /// <summary>
        /// Safe to call from worker threads because the property changes run on the UI thread
        /// through Invoke. Minimum and Maximum are set before Value. Any exception, such as a value
        /// outside the range or a form that is closing, is dropped so the caller carries on.
        /// </summary>
        public void InitProgressBarCompenMeas(BAR_KIND kind, bool visible, int max, int min = 0, int value = 0)
        {
            // 補正・測定プログレスバー用
            try
            {
                Invoke(new Action(() =>
                {
                    progressBarCompenMeas.Style = (kind == BAR_KIND.COMPEN) ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
                    progressBarCompenMeas.Minimum = min;
                    progressBarCompenMeas.Maximum = max;
                    progressBarCompenMeas.Value = value;
                    progressBarCompenMeas.Visible = visible;
                }));
            }
            catch
            {
                //特に何もしない
            }
        }

        //プログレスバー更新用関数
        public void InvokeUpdateProgressBarCompenMeas(int num)
        {
            try
            {
                // Value must lie between the bar's current Minimum and Maximum; an out-of-range
                // number throws inside the delegate and is ignored here.
                Invoke(new Action(() =>
                {
                    progressBarCompenMeas.Value = num;
                }));
            }
            catch
            {
                //特に何もしない
            }
        }
        
        //タスク内テキストボックス更新用関数
        public void InvokeTextBoxStatus(string msg)
        {
            try
            {
                // Marshals to the UI thread. It is also called from the UI thread, where Invoke
                // runs the delegate directly.
                Invoke(new Action(() =>
                {
                    textBoxStatus.Text = msg;
                }));
            }
            catch
            {
                //特に何もしない
            }
        }

        #region "MenuStripeMain"
        private void Exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which cancels running work and saves settings.
            Close();
        }
        // 環境設定
        private void AppSettings_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormOptApp form = new FormOptApp
            {
                StartPosition = FormStartPosition.CenterParent  //CenterParent:親の中央  //親フォームの矩形内にself-formを中央表示
            };
            form.ShowDialog();
        }

        // 通信設定
        private void CommSettings_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormOptComm form = new FormOptComm(this)
            {
                StartPosition = FormStartPosition.CenterParent  //CenterParent:親の中央  //親フォームの矩形内にself-formを中央表示
            };
            form.ShowDialog();
        }

        // デバイス設定
        private void devieSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormOptDevice form = new FormOptDevice(this)
            {
                StartPosition = FormStartPosition.CenterParent  //CenterParent:親の中央  //親フォームの矩形内にself-formを中央表示
            };
            form.ShowDialog();
        }

        // 言語切替
        private void ChangeLanguage(string lang)
        {
            // Choosing the current language does nothing. Otherwise the choice is saved first,
            // because the constructor applies the culture only when the app starts.
            if (Properties.Settings.Default.Language == lang)
            {
                return;
            }
            Properties.Settings.Default.Language = lang;
            Properties.Settings.Default.Save();
            MessageBox.Show(Properties.Resources.msgAppRestart, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Information);

            Program.RestartApplication();
        }

        // 英語
        private void English_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage("en-US");
        }

        // 日本語
        private void Japanese_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage("ja-JP");
        }

        // 中国語
        private void chineseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage("zh-CN");
        }

        // 最新バージョン確認
        private void CheckVersion_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // true marks a check the user asked for, unlike the false passed at startup.
            Update update = new Update(this);
            update.Execution(true);      //ユーザアクション（結果を出す)
        }

        // バージョン情報
        private void Version_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormVersion form = new FormVersion
            {
                StartPosition = FormStartPosition.CenterParent
            };
            form.ShowDialog();
        }
        #endregion // MenuStripMain

        #region "OperationPanel"
        // 通信確認ボタン
        private async void ButtonCheckConnection_Click(object sender, EventArgs e)
        {
            // フォーム状態更新
            Thread.Sleep(1000);
            UpdateForm(FORM_STATUS.CHECK_COM);

            await Task.Run(() =>
            {
                // Opens and immediately closes the interface; only the open result decides the
                // message. The work runs on a pool thread, and the status box is updated through
                // Invoke.
                bool retIM3536 = productIM3536.OpenInterface();
                productIM3536.CloseInterface();
                if (retIM3536)
                {
                    InvokeTextBoxStatus(Properties.Resources.statusComConnectOK);
                    MessageBox.Show(string.Format(Properties.Resources.msgComConfirmed, 1), Properties.Resources.strAppModel);
                }
                else
                {
                    string strDev = "";
                    if (!retIM3536)
                    {
                        strDev += productIM3536.StrName;
                    }
                    InvokeTextBoxStatus(Properties.Resources.statusComConnectERROR);
                    // The device name is the format argument of the combined not-connected and
                    // check-settings message.
                    string msg = string.Format(Properties.Resources.msgComNotConnect + Environment.NewLine + Properties.Resources.msgComCheckSettings, strDev);
                    MessageBox.Show(msg,
                        Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            });

            // フォーム状態更新
            UpdateForm(FORM_STATUS.NORM);
            Thread.Sleep(500);
        }

        // 計測開始ボタン
        private async void ButtonStart_Click(object sender, EventArgs e)
        {
            // Becomes true only when the interface opens, Measurement then reports success and the
            // CSV is written.
            bool retIM3536 = false;

            // フォーム状態更新
            Thread.Sleep(1000);          // 処理が止まった感を減らす
            UpdateForm(FORM_STATUS.MEAS);
            InvokeTextBoxStatus(Properties.Resources.statusMeasProcessing);

            // キャンセル機能
            MetaData.m_CancelToken = new CancellationTokenSource();
            MetaData.StopFlag = false;

            // save file dialog
            string FileName = Properties.Resources.strAppModel + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".csv";
            // The suggested name is the model string plus a yyyyMMdd_HHmmss timestamp and a .csv
            // extension.
            MetaData.Sfd = new SaveFileDialog
            {
                FileName = FileName,
                Filter = "CSV File(*.csv)|*.csv",
                Title = Properties.Resources.TitleSaveFileDialog,
                RestoreDirectory = true,
                OverwritePrompt = true,
                CheckPathExists = true,
            };

            // cancelを押した時は何もしない
            if (MetaData.Sfd.ShowDialog() != DialogResult.OK)
            {
                // Cancelling the save dialog skips the sweep but still runs the shared cleanup at
                // the end.
                InvokeTextBoxStatus("");
            }
            else
            {
                // IM3536通信チェック
                await Task.Run(() =>
                {
                    try
                    {
                        // An exception while opening counts as a failed connection.
                        retIM3536 = productIM3536.OpenInterface();
                    }
                    catch
                    {
                        retIM3536 = false;
                    }
                });

                // エラー処理
                if (!retIM3536)
                {
                    string strDev = "";
                    if (!retIM3536)
                    {
                        strDev += productIM3536.StrName;
                    }
                    InvokeTextBoxStatus(Properties.Resources.statusComConnectERROR);
                    string msg = string.Format(Properties.Resources.msgComNotConnect + Environment.NewLine + Properties.Resources.msgComCheckSettings, strDev);
                    MessageBox.Show(msg,
                        Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // 計測設定
                    MetaData.FrequencyStartIM3536 = Settings.Default.SetDeviceIm3536StartFreq;
                    // Start, stop and point count are taken from the device settings on every run,
                    // replacing the MetaData defaults.
                    MetaData.FrequencyStopIM3536 = Settings.Default.SetDeviceIm3536StopFreq;
                    MetaData.NumFrequencyIM3536 = Settings.Default.SetDeviceIm3536DataCount;

                    // 測定中チェック
                    if (MetaData.StopFlag == false)
                    {
                        // StopFlag can already be set here if the cancel button was pressed while
                        // the interface was opening; the sweep is then skipped and reported as
                        // cancelled.
                        InitProgressBarCompenMeas(BAR_KIND.MEAS, true, MetaData.NumFrequencyIM3536);
                        MetaData.MeasStatusIM3536 = MEAS_STATUS.OK;     // 最初 OKにしていおく
                        // 処理終了待ち
                        await Task.Run(() =>
                        {
                            double logF;
                            for (int i = 0; i < MetaData.NumFrequencyIM3536; i++)
                            {
                                // Log-spaced points: log10 of the frequency steps evenly from
                                // start to stop. With start 10, stop 1000 and 3 points, i = 0, 1,
                                // 2 gives log values 1, 2, 3, that is 10, 100 and 1000 Hz; the
                                // first and last points equal start and stop.
                                logF = Math.Log10(MetaData.FrequencyStartIM3536) + ((double)i / (MetaData.NumFrequencyIM3536 - 1) * (Math.Log10(MetaData.FrequencyStopIM3536) - Math.Log10(MetaData.FrequencyStartIM3536)));
                                MetaData.FrequenciesIM3536[i] = Math.Pow(10.0, logF);
                            }

                            productIM3536.Initialise();
                            // Measurement receives this form; the CSV is written only when it
                            // returns true, still on the worker thread, and a failed write counts
                            // as a failed sweep.
                            retIM3536 = productIM3536.Measurement(this);
                            if (retIM3536)
                            {
                                retIM3536 = SaveIM3536Data2CSV();
                            }
                        });
                    }
                    else
                    {
                        retIM3536 = false;
                    }

                    // 計測終了処理
                    if (retIM3536 == false)
                    {
                        // 中断時
                        if (MetaData.StopFlag == true)
                        {
                            // Cancellation is tested before the status, so a stopped sweep is
                            // reported as cancelled whatever MeasStatusIM3536 holds.
                            MessageBox.Show(Properties.Resources.msgMeasCancelled, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            InvokeTextBoxStatus(Properties.Resources.statusMeasCANCEL);
                        }
                        // エラー発生時
                        else if (MetaData.MeasStatusIM3536 == MEAS_STATUS.FAIL_FREQ)
                        {
                            MessageBox.Show(Properties.Resources.msgMeasErrorFreq, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            InvokeTextBoxStatus(Properties.Resources.statusMeasERROR);
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.msgMeasError, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            InvokeTextBoxStatus(Properties.Resources.statusMeasERROR);
                        }
                    }
                    else// 正常終了時
                    {
                        string measStatus = "";

                        // エラーチェック
                        measStatus = MeasuredData.IM3536MeasurementStatus;
                        if (measStatus != "")   // 0x00以上の場合（≠OK）
                        {
                            // タスクバーのフラッシュを有効にする
                            FlashTaskBarIcon();

                            // A non-empty status means the sweep finished but reported a problem;
                            // the status text appears in both the message box and the status line.
                            string strMsg = productIM3536.StrName + " " + Properties.Resources.msgMeasFinishErr + ":" + measStatus;
                            MessageBox.Show(strMsg, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            strMsg = Properties.Resources.strStatusCode + ":" + measStatus;
                            InvokeTextBoxStatus(strMsg);

                        }
                        else
                        {
                            // タスクバーのフラッシュを有効にする
                            FlashTaskBarIcon();

                            MessageBox.Show(Properties.Resources.msgMeasFinishOk, Properties.Resources.strAppModel, MessageBoxButtons.OK);
                            InvokeTextBoxStatus(Properties.Resources.statusMeasOK);
                        }
                    }
                }
            }

            // 通信クローズ
            productIM3536.CloseInterface();

            // Cleanup runs on every path, including a cancelled save dialog: close the interface,
            // reset the status to OK for the next run, hide the bar and return to NORM.
            MetaData.MeasStatusIM3536 = MEAS_STATUS.OK;
            InitProgressBarCompenMeas(BAR_KIND.MEAS, false, 1);
            // フォーム状態更新
            UpdateForm(FORM_STATUS.NORM);
            Thread.Sleep(500);
        }

        // 計測停止ボタン
        private void ButtonStop_Click(object sender, EventArgs e)
        {
            // Cancels whichever token is current, the sweep's or a compensation loop's; the loops
            // dispose it and set it to null when they finish, hence the copy, the check and the
            // catch.
            CancellationTokenSource cancelToken = MetaData.m_CancelToken;
            if (cancelToken != null)
            {
                try
                {
                    cancelToken.Cancel();
                }
                catch (ObjectDisposedException)
                {
                    //特に何もしない
                }
            }

            // Set in every case, so the sweep logic sees the stop even when no token exists.
            MetaData.StopFlag = true;
        }

        // 補正ボタン
        private void ButtonOpenShortCorrection_Click(object sender, EventArgs e)
        {
            // フォーム状態更新
            Thread.Sleep(1000);          // 処理が止まった感を減らす
            // OpenShortCorrectionCore is async void and returns at its first await, so the 500 ms
            // sleep after it runs while compensation continues on a worker thread.
            OpenShortCorrectionCore();
            Thread.Sleep(500);
        }

        // 補正日クリアボタン
        private void ButtonClearCorrDateClick(object sender, EventArgs e)
        {
            // Only the in-memory setting changes here; it reaches disk when the form closes.
            Settings.Default.CorrDatetimeEnable = false;

            // フォーム状態更新
            UpdateForm(FORM_STATUS.NORM);
        }

        // マルチプロットWebApp起動ボタン
        private void buttonWebPlot_Click(object sender, EventArgs e)
        {
            string url = "";
            // Every language except zh-CN gets the first host.
            if (Settings.Default.Language != "zh-CN")
            {
                url = "https://www.plotweb.example/multiplot";
            }
            else　//中国語入力
            {
                url = "https://www.plotweb-cn.example/multiplot";
            }
            // On .NET Framework, starting a URL opens it in the default browser.
            Process.Start(url);
        }

        //解析WebApp起動ボタン
        private void ButtonWebApp_Click(object sender, EventArgs e)
        {
            string url = "";
            if (Settings.Default.Language != "zh-CN")
            {
                url = "https://slurry.plotweb.example/";
            }
            else　//中国語入力
            {
                url = "https://slurry.plotweb-cn.example/";
            }
            Process.Start(url);
        }
        #endregion // OperationPanel

        #region "OpenShortCorrection"
        // 補正OPEN/SHORT
        // IM3536のOPEN補正前に確認いるやつ
        // 端子を接続チェック、開放チェック
        private CORR_STATUS CheckSettingOpenCorrectionIM3536()
        {
            // Measures once at FrequencyOpenCorrectionIM3536 and fails if the terminals look
            // closed. Fields 1 and 2 of the comma-split reply are read as R and X. Example: R 0.3
            // and X 0.4 give |Z| 0.5 Ω, below the 1.0 Ω threshold, so the result is FAIL. An empty
            // reply also fails, and a malformed one throws, which the caller records as OTHER.
            CORR_STATUS ret = CORR_STATUS.OK;

            productIM3536.SendQueryMsg(":frequency " + MetaData.FrequencyOpenCorrectionIM3536.ToString(CultureInfo.InvariantCulture), 5000);
            productIM3536.SendQueryMsg("*trg;:measure?", 10 * 1000);
            // Read right after the measure query, before any further SendQueryMsg call.
            string temp = productIM3536.ReceiveBuf;
            if (temp.Length > 0)
            {
                string[] vData = temp.Split(',');
                double R = double.Parse(vData[1]);
                double X = double.Parse(vData[2]);
                if (Math.Sqrt(R * R + X * X) < MetaData.OpenShortThreshold)
                {
                    ret = CORR_STATUS.FAIL;
                }
            }
            else
            {
                // データ異常
                ret = CORR_STATUS.FAIL;
            }

            return ret;
        }

        // IM3536のOpen補正
        private CORR_STATUS OpenCorrectionIM3536()
        {
            // Replaces the shared token so the cancel button can stop this loop. It is disposed
            // and nulled on every path that reaches the end, while the early return after a failed
            // pre-check leaves it in place.
            MetaData.m_CancelToken = new CancellationTokenSource();
            CORR_STATUS statusOpen;
            bool cancelFlag = false;

            #region "確認コマンド"
            // CorrectionのSetting
            productIM3536.SendQueryMsg(":correction:limit:dc ON", 5 * 1000);
            productIM3536.SendQueryMsg(":correction:limit:point unlimited,unlimited", 5 * 1000);
            productIM3536.SendQueryMsg(":correction:cable 0", 5 * 1000);

            // 端子接続・開放確認
            statusOpen = CheckSettingOpenCorrectionIM3536();
            if (statusOpen != CORR_STATUS.OK)
            {
                // form状態更新は関数元で行う
                return statusOpen;
            }
            #endregion

            // Reading clears the register, so a ready bit left from an earlier operation cannot
            // end the polling loop on its first check.
            productIM3536.SendQueryMsg(":ESR0?", 5 * 1000);     // ESRをクリア
            productIM3536.SendQueryMsg(":correction:open all", 5 * 1000);

            // cancelFlag is always false here, so only an already requested cancel skips the loop;
            // the status then stays OK from the pre-check and the error query decides the result.
            if (!(MetaData.m_CancelToken.IsCancellationRequested | cancelFlag))
            {
                DateTime start = System.DateTime.Now;
                double wait_time;
                double totalWaitTimeIM3536 = MetaData.TotalWaitTimeIM3536;
                do
                {
                    Thread.Sleep(1000);     // 待たないと終わらないぽ

                    // キャンセルチェック
                    if (MetaData.m_CancelToken.IsCancellationRequested)
                    {
                        // Tells the instrument to abandon compensation; the short pause comes
                        // before any further command.
                        productIM3536.SendQueryMsg(":correction:open cancel", 5 * 1000);
                        Thread.Sleep(200);
                        cancelFlag = true;
                        statusOpen = CORR_STATUS.CANCEL;
                        break;
                    }

                    // 終了チェック
                    //ESR?ビットでRDY BITチェック
                    productIM3536.SendQueryMsg(":ESR0?", 5 * 1000);
                    // Bit 0 of the ESR0 reply is the ready flag: a reply of 1 or 5 ends the loop,
                    // while 0 or 4 keeps polling. A non-numeric reply throws, which the caller
                    // turns into OTHER.
                    if ((byte.Parse(productIM3536.ReceiveBuf, CultureInfo.InvariantCulture) & 0b0000_0001) != 0)
                    {
                        // readyに一致した場合
                        break;
                    }

                    // timeoutチェック
                    wait_time = (DateTime.Now - start).TotalMilliseconds;
                    // Checked after the ready test, so a run that completes in the last poll still
                    // counts as done. At 100 000 ms the limit is reached after about 100
                    // one-second waits.
                    if (totalWaitTimeIM3536 - wait_time < 0)
                    {
                        productIM3536.SendQueryMsg(":correction:open cancel", 5 * 1000);
                        Thread.Sleep(200);
                        cancelFlag = true;
                        statusOpen = CORR_STATUS.TIMEOUT;
                        break;
                    }
                } while (true);
            }

            MetaData.m_CancelToken.Dispose();
            MetaData.m_CancelToken = null;

            if (!cancelFlag)
            {
                // Runs only after normal completion; a reply that does not start with 0 marks the
                // compensation as failed.
                productIM3536.SendQueryMsg(":correction:open:error?", 5 * 1000);
                if (!productIM3536.ReceiveBuf.StartsWith("0"))
                {
                    statusOpen = CORR_STATUS.FAIL;
                }
            }

            return statusOpen;
        }

        // 端子をショートで繋げているかチェック
        private CORR_STATUS CheckSettingShortCorrectionIM3536()
        {
            // The open check with the comparison reversed: it fails when |Z| is above the
            // threshold. Example: R 0.6 and X 0.8 give exactly 1.0 Ω, which is not above 1.0, so
            // the check passes.
            CORR_STATUS ret = CORR_STATUS.OK;

            productIM3536.SendQueryMsg(":frequency " + MetaData.FrequencyShortCorrectionIM3536.ToString(CultureInfo.InvariantCulture), 5 * 1000);
            productIM3536.SendQueryMsg("*trg;:measure?", 10 * 1000);
            string temp = productIM3536.ReceiveBuf;
            if (temp.Length > 0)
            {
                string[] vData = temp.Split(',');
                double R = double.Parse(vData[1]);
                double X = double.Parse(vData[2]);
                if (Math.Sqrt(R * R + X * X) > MetaData.OpenShortThreshold)
                {
                    ret = CORR_STATUS.FAIL;
                }
            }
            else
            {
                // データ異常
                ret = CORR_STATUS.FAIL;
            }

            return ret;
        }

        //補正SHORT
        private CORR_STATUS ShortCorrectionIM3536()
        {
            // Same token handling, polling, timeout and cancel flow as OpenCorrectionIM3536, with
            // the short commands in place of the open ones.
            MetaData.m_CancelToken = new CancellationTokenSource();
            CORR_STATUS statusShort;
            bool cancelFlag = false;

            #region "確認コマンド"
            // CorrectionのSetting
            productIM3536.SendQueryMsg(":correction:limit:dc ON", 5 * 1000);
            productIM3536.SendQueryMsg(":correction:limit:point unlimited,unlimited", 5 * 1000);
            productIM3536.SendQueryMsg(":correction:cable 0", 5 * 1000);

            // 端子接続・開放確認
            statusShort = CheckSettingShortCorrectionIM3536();
            if (statusShort != CORR_STATUS.OK)
            {
                // form状態更新は関数元で行う
                return statusShort;
            }
            #endregion

            productIM3536.SendQueryMsg(":ESR0?", 5 * 1000);     // ESRをクリア
            productIM3536.SendQueryMsg(":correction:short all", 5 * 1000);

            if (!(MetaData.m_CancelToken.IsCancellationRequested | cancelFlag))
            {
                DateTime start = System.DateTime.Now;
                double wait_time;
                double totalWaitTimeIM3536 = MetaData.TotalWaitTimeIM3536;
                do
                {
                    Thread.Sleep(1000);     // 待たないと終わらないぽ

                    // キャンセルチェック
                    if (MetaData.m_CancelToken.IsCancellationRequested)
                    {
                        productIM3536.SendQueryMsg(":correction:short cancel", 5 * 1000);
                        Thread.Sleep(200);
                        cancelFlag = true;
                        statusShort = CORR_STATUS.CANCEL;
                        break;
                    }

                    // 終了チェック
                    //ESR?ビットでRDY BITチェック
                    productIM3536.SendQueryMsg(":ESR0?", 5 * 1000);
                    if ((byte.Parse(productIM3536.ReceiveBuf, CultureInfo.InvariantCulture) & 0b0000_0001) != 0)
                    {
                        // readyに一致した場合
                        break;
                    }

                    // timeoutチェック
                    wait_time = (DateTime.Now - start).TotalMilliseconds;
                    if (totalWaitTimeIM3536 - wait_time < 0)
                    {
                        productIM3536.SendQueryMsg(":correction:short cancel", 5 * 1000);
                        Thread.Sleep(200);
                        cancelFlag = true;
                        statusShort = CORR_STATUS.TIMEOUT;
                        break;
                    }
                } while (true);
            }

            MetaData.m_CancelToken.Dispose();
            MetaData.m_CancelToken = null;

            if (!cancelFlag)
            {
                // The final error query here allows 1 s instead of the 5 s used by the open step.
                productIM3536.SendQueryMsg(":correction:short:error?", 1 * 1000);
                if (!productIM3536.ReceiveBuf.StartsWith("0"))
                {
                    statusShort = CORR_STATUS.FAIL;
                }
            }
            return statusShort;
        }

        // 補正保存処理
        private void ProcEndCorrection(CORR_STATUS status, bool isOpen)
        {
            // Every message and status line starts with the open or short label. default shares
            // the FAIL branch, so an unlisted status is shown as a failure.
            string tmp = (isOpen == true) ? Properties.Resources.strOpen : Properties.Resources.strShort;
            string msg;
            string text;
            MessageBoxIcon messageIcon;
            switch (status)
            {
                case CORR_STATUS.OK:
                    msg = string.Format(Properties.Resources.msgCorrCompleted, tmp);
                    text = tmp + Properties.Resources.statusCorrOK;
                    messageIcon = MessageBoxIcon.None;
                    break;

                default:
                case CORR_STATUS.FAIL:
                    msg = tmp + Properties.Resources.msgCorrFailed + Environment.NewLine + Properties.Resources.msgCorrCheckConfig;
                    text = tmp + Properties.Resources.statusCorrERROR;
                    messageIcon = MessageBoxIcon.Warning;
                    break;

                case CORR_STATUS.CANCEL:
                    msg = string.Format(Properties.Resources.msgCorrCanceled, tmp);
                    text = tmp + Properties.Resources.statusCorrCANCEL;
                    messageIcon = MessageBoxIcon.Information;
                    break;

                case CORR_STATUS.TIMEOUT:
                    msg = tmp + Properties.Resources.msgCorrTimeout;
                    text = tmp + Properties.Resources.statusCorrTIMEOUT;
                    messageIcon = MessageBoxIcon.Warning;
                    break;

                case CORR_STATUS.OTHER:
                    msg = tmp + Properties.Resources.msgCorrErrOther;
                    text = tmp + Properties.Resources.statusCorrErrOTHER;
                    messageIcon = MessageBoxIcon.Warning;
                    break;
            }

            // Hides the bar before the modal message box appears.
            InitProgressBarCompenMeas(BAR_KIND.MEAS, false, 1);
            InvokeTextBoxStatus(text);
            MessageBox.Show(  // OK
                msg,
                Properties.Resources.strAppModel,
                MessageBoxButtons.OK,
                messageIcon);
        }

        // OpenShort補正
        private async void OpenShortCorrectionCore()
        {
            // Runs the whole sequence in one worker task: open the interface, Initialise, then the
            // open and short steps, each only after the user confirms its FormCorrCheck dialog.
            bool retIM3536 = false;
            bool errorFlag = false;
            // Both start as FAIL, so declining a dialog leaves that step at FAIL and the
            // compensation date is not updated.
            CORR_STATUS statusOpen = CORR_STATUS.FAIL, statusShort = CORR_STATUS.FAIL;
            // 通信チェック・チェック後IM3536通信クローズ
            UpdateForm(FORM_STATUS.CORR);
            
            await Task.Run(() =>
            {
                try
                {
                    retIM3536 = productIM3536.OpenInterface();
                }
                catch
                {
                    retIM3536 = false;
                }
                // エラー処理
                if (retIM3536 == false)
                {
                    string strDev = "";
                    if (retIM3536 == false) { strDev += productIM3536.StrName; }
                    InvokeTextBoxStatus(Properties.Resources.statusComConnectERROR);
                    string msg = string.Format(Properties.Resources.msgComNotConnect + Environment.NewLine + Properties.Resources.msgComCheckSettings, strDev);
                    MessageBox.Show(msg,
                        Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // errorFlag gates every later step, so no dialog appears after a failed
                    // connection.
                    errorFlag = true;
                }

                // 通信初期化
                if (errorFlag == false)
                {
                    productIM3536.Initialise();
                }

                // OPEN補正の確認画面
                if (errorFlag == false)
                {
                    FormCorrCheck formOpen = new FormCorrCheck(FormCorrCheck.FORM_KIND.OPEN)
                    {
                        StartPosition = FormStartPosition.Manual
                    };
                    // The dialog sits 10 px in from the main form's left edge and 20 px above its
                    // vertical centre.
                    formOpen.Left = Left + 10;
                    formOpen.Top = Top + (Height - formOpen.Height) / 2 - 20;
                    if (formOpen.ShowDialog() == DialogResult.OK)
                    {
                        // COMPEN gives a marquee bar, so the maximum passed here does not show as
                        // progress.
                        InitProgressBarCompenMeas(BAR_KIND.COMPEN, true, MetaData.NumFrequencyIM3536);
                        InvokeTextBoxStatus(Properties.Resources.strOpen + Properties.Resources.statusCorrProcessing);
                        try
                        {
                            statusOpen = OpenCorrectionIM3536();
                        }
                        catch
                        {
                            statusOpen = CORR_STATUS.OTHER;
                        }
                        ProcEndCorrection(statusOpen, true);
                    }
                }

                // Short補正の確認画面
                if ((errorFlag == false) && (statusOpen != CORR_STATUS.OTHER))
                {
                    // Offered after an open step that finished, failed, timed out, was cancelled
                    // or was declined; only an exception (OTHER) skips it.
                    FormCorrCheck formShort = new FormCorrCheck(FormCorrCheck.FORM_KIND.SHORT)
                    {
                        StartPosition = FormStartPosition.Manual
                    };
                    formShort.Left = Left + 10;
                    formShort.Top = Top + (Height - formShort.Height) / 2 - 20;
                    if (formShort.ShowDialog() == DialogResult.OK)
                    {
                        InitProgressBarCompenMeas(BAR_KIND.COMPEN, true, MetaData.NumFrequencyIM3536);
                        InvokeTextBoxStatus(Properties.Resources.strShort + Properties.Resources.statusCorrProcessing);
                        try
                        {
                            statusShort = ShortCorrectionIM3536();
                        }
                        catch
                        {
                            statusShort = CORR_STATUS.OTHER;
                        }
                        ProcEndCorrection(statusShort, false);
                    }
                }
                // The date is recorded only when both steps return OK in the same run, and stays
                // in memory until the settings are saved on close.
                if ((errorFlag == false) && (statusOpen == CORR_STATUS.OK) && (statusShort == CORR_STATUS.OK))
                {
                    Settings.Default.CorrDatetime = DateTime.Now;
                    Settings.Default.CorrDatetimeEnable = true;
                }

            });
            // Closed on every path, including a failed open.
            productIM3536.CloseInterface();

            // form状態更新
            UpdateForm(FORM_STATUS.NORM);
        }
        #endregion


        #region "FileIO"
        /// <summary>
        /// Overwrites the chosen file (append is false) in Shift_JIS with a header row and one row
        /// per point. The separator is a comma or semicolon from CsvSeparatorComma, and
        /// CsvDecimalPeriod false turns decimal points into commas. Returns false when writing
        /// fails.
        /// </summary>
        private bool SaveIM3536Data2CSV()
        {
            bool append = false;
            Encoding enc = Encoding.GetEncoding("shift_jis");
            string separator = (Settings.Default.CsvSeparatorComma == true) ? "," : ";";
            string data;
            bool dotSeparator = Settings.Default.CsvDecimalPeriod;
            try
            {
                using (StreamWriter sw = new StreamWriter(MetaData.Sfd.FileName, append, enc))
                {
                    // ヘッダー文字列の生成
                    data = string.Format(MetaData.StrCsvDataHeader[(int)IM3536_DATA.FREQ] + separator +
                                            MetaData.StrCsvDataHeader[(int)IM3536_DATA.STATUS_MEAS] + separator +
                                            MetaData.StrCsvDataHeader[(int)IM3536_DATA.PARA_RS] + separator +
                                            MetaData.StrCsvDataHeader[(int)IM3536_DATA.PARA_X] + separator +
                                            MetaData.StrCsvDataHeader[(int)IM3536_DATA.PARA_Z] + separator +
                                            MetaData.StrCsvDataHeader[(int)IM3536_DATA.PARA_PH] + separator +
                                            MetaData.StrCsvDataHeader[(int)IM3536_DATA.ACMONI_V] + separator +
                                            MetaData.StrCsvDataHeader[(int)IM3536_DATA.ACMONI_I] + separator +
                                            MetaData.StrCsvDataHeader[(int)IM3536_DATA.FLAG_VLIMERR] + separator +
                                            MetaData.StrCsvDataHeader[(int)IM3536_DATA.NUM_IM3536_DATA]
                                            );
                    // 書き込み
                    sw.WriteLine(data);

                    // データ文字列の生成
                    for (int i = 0; i < MeasuredData.DataIM3536[(int)IM3536_DATA.FREQ].Length; i++)
                    {
                        // Columns follow the header order. Each number goes through
                        // ConvDoubleToString, and the timestamp uses InvariantCulture, so its
                        // slashes and colon are written as shown, to the minute.
                        data = string.Format(ConvDoubleToString(MeasuredData.DataIM3536[(int)IM3536_DATA.FREQ][i], dotSeparator) + separator +
                                                ConvDoubleToString(MeasuredData.DataIM3536[(int)IM3536_DATA.STATUS_MEAS][i], dotSeparator) + separator +
                                                ConvDoubleToString(MeasuredData.DataIM3536[(int)IM3536_DATA.PARA_RS][i], dotSeparator) + separator +
                                                ConvDoubleToString(MeasuredData.DataIM3536[(int)IM3536_DATA.PARA_X][i], dotSeparator) + separator +
                                                ConvDoubleToString(MeasuredData.DataIM3536[(int)IM3536_DATA.PARA_Z][i], dotSeparator) + separator +
                                                ConvDoubleToString(MeasuredData.DataIM3536[(int)IM3536_DATA.PARA_PH][i], dotSeparator) + separator +
                                                ConvDoubleToString(MeasuredData.DataIM3536[(int)IM3536_DATA.ACMONI_V][i], dotSeparator) + separator +
                                                ConvDoubleToString(MeasuredData.DataIM3536[(int)IM3536_DATA.ACMONI_I][i], dotSeparator) + separator +
                                                ConvDoubleToString(MeasuredData.DataIM3536[(int)IM3536_DATA.FLAG_VLIMERR][i], dotSeparator) + separator +
                                                MeasuredData.TimeStampIM3536[i].ToString("yyyy/MM/dd HH:mm"
                                                , CultureInfo.InvariantCulture)
                                                );
                        // データの書き込み
                        sw.WriteLine(data);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// double倍精度浮動小数点をstring文字列に変換する
        /// </summary>
        /// <param name="dVal">文字列に変換する数値</param>
        /// <param name="isPeriod">小数点セパレータがピリオドかどうか</param>
        /// <param name="format">変換フォーマット："G"</param>
        /// <returns>指定の形式に変換した文字列</returns>
        private string ConvDoubleToString(double dVal, bool isPeriod = true, string format = "G")
        {
            // G with InvariantCulture always uses a period: 1234.5 becomes "1234.5" and 1.5e-7
            // becomes "1.5E-07". With isPeriod false they become "1234,5" and "1,5E-07".
            string ret = dVal.ToString(format, CultureInfo.InvariantCulture);

            if (!isPeriod)  // 小数点セパレータがピリオドではない場合
            {
                ret = ret.Replace(".", ",");
            }
            return ret;
        }
        #endregion


        #region "Utility"
        // タスクバー点滅
        private void FlashTaskBarIcon()
        {
            // cbSize must be the marshalled struct size for FlashWindowEx to accept the call; the
            // handle is this form's window.
            FLASHWINFO fInfo = new FLASHWINFO();
            fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
            fInfo.hwnd = this.Handle;
            fInfo.dwFlags = FLASHW_TIMERNOFG; // 何かイベントが発生したら点滅（たまに勝手に点滅するのを防ぐ為）
            fInfo.uCount = 1; // 点滅回数
            fInfo.dwTimeout = 0; // 点滅間隔（ミリ秒）0の場合は、アプリケーションで規定されている秒数
            FlashWindowEx(ref fInfo);
        }
        #endregion

    }
}
