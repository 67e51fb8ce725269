/*
 * A dialog for editing three IM3536 sweep settings: start frequency, stop frequency and
 * measurement data count. On load it copies the current values from Properties.Settings.Default
 * into the controls. The init button fills the controls with the product defaults. OK parses and
 * range-checks all three values and writes them back to settings only when every check passes,
 * then closes. Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;

namespace SA2633
{
    public partial class FormOptDevice : Form
    {
        FormMain formMain;
        /// <summary>
        /// The thread culture and UI culture are set from the Language setting before
        /// InitializeComponent because ComponentResourceManager.ApplyResources chooses localized
        /// resources by CurrentUICulture. Setting them afterwards would leave the controls in the
        /// previous language. The change stays on the calling thread, so it also affects later
        /// number formatting and parsing on that thread.
        /// </summary>
        public FormOptDevice(FormMain form)
        {
            //設定からロケールを取得
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);

            //現在のスレッドのカルチャとUIカルチャを設定することで表示言語を切り替える
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            formMain = form;

            InitializeComponent();
        }

        #region event functions
        /// <summary>
        /// Form load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormOptDevice_Load(object sender, EventArgs e)
        {
            InitCotrol();   //初期画面設定
        }
        #endregion


        /// <summary>
        /// 初期画面設定
        /// </summary>
        private void InitCotrol()
        {
            //IM3536
            this.textBoxIM3536StartFreq.Text = StringExtensions.StringExtensions.ValueToString(Properties.Settings.Default.SetDeviceIm3536StartFreq, "F2");
            this.textBoxIM3536StopFreq.Text = StringExtensions.StringExtensions.ValueToString(Properties.Settings.Default.SetDeviceIm3536StopFreq, "F2");
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside its
            // Minimum and Maximum, which the designer sets to 2 and 999. A stored count outside
            // that range therefore makes form loading throw here.
            this.numericUpDownIM3536DataNum.Value = Properties.Settings.Default.SetDeviceIm3536DataCount;
        }

        #region Button click event
        /// <summary>
        /// “初期化”ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonInit_Click(object sender, EventArgs e)
        {
            // Only the controls are reset to the product defaults. Settings change only if OK is
            // pressed afterwards and the values pass its checks.
            this.textBoxIM3536StartFreq.Text = StringExtensions.StringExtensions.ValueToString(Product.IM3536.FREQ_START_IM3536, "F2");
            this.textBoxIM3536StopFreq.Text = StringExtensions.StringExtensions.ValueToString(Product.IM3536.FREQ_STOP_IM3536, "F2");
            this.numericUpDownIM3536DataNum.Value = Product.IM3536.SWEEP_COUNT_DEFAULT;
        }

        /// <summary>
        /// “OK”ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Commas become periods before parsing, so 1,5 is passed to StringToValue as 1.5. If
            // parsing fails, the start-frequency warning is shown and the dialog stays open.
            if (!StringExtensions.TryParse.StringToValue(this.textBoxIM3536StartFreq.Text.Replace(",","."), out double start))
            {
                MessageBox.Show(Properties.Resources.msgDeviceStartErr, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!StringExtensions.TryParse.StringToValue(this.textBoxIM3536StopFreq.Text.Replace(",", "."), out double stop))
            {
                MessageBox.Show(Properties.Resources.msgDeviceStopErr, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int data_count = (int)this.numericUpDownIM3536DataNum.Value;

            // Range checks run only after both texts have parsed. Start and stop are each checked
            // against the same inclusive bounds, FREQ_START_IM3536_01 to FREQ_STOP_IM3536_01.
            if (start < Product.IM3536.FREQ_START_IM3536_01 || start > Product.IM3536.FREQ_STOP_IM3536_01)
            {
                MessageBox.Show(Properties.Resources.msgDeviceStartErr, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (stop < Product.IM3536.FREQ_START_IM3536_01 || stop > Product.IM3536.FREQ_STOP_IM3536_01)
            {
                MessageBox.Show(Properties.Resources.msgDeviceStopErr, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The count is compared with the control's own limits, 2 to 999 as set in the
            // designer.
            if (data_count < this.numericUpDownIM3536DataNum.Minimum || data_count > this.numericUpDownIM3536DataNum.Maximum)
            {
                MessageBox.Show(Properties.Resources.msgDeviceCountErr, Properties.Resources.strAppModel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //開始周波数
            Properties.Settings.Default.SetDeviceIm3536StartFreq = start;
            //終了周波数
            Properties.Settings.Default.SetDeviceIm3536StopFreq = stop;
            //測定データ個数
            Properties.Settings.Default.SetDeviceIm3536DataCount = data_count;

            // Every failed check returns earlier, so the three settings are either all assigned or
            // none are before the dialog closes.
            this.Close();
        }

        /// <summary>
        /// “CANCEL”ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCANCEL_Click(object sender, EventArgs e)
        {
            // Closes without assigning anything to settings, so edits made in the controls are
            // dropped.
            this.Close();
        }
        #endregion
    }
}
