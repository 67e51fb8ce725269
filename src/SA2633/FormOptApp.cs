/*
 * Dialog with three check boxes for the CSV field separator, the CSV decimal mark and the update
 * check. Load copies the current Properties.Settings.Default values into them, OK copies them back
 * and closes, and Cancel just closes. This form does not call Save on the settings.
 */
using System;
using System.Windows.Forms;

namespace SA2633
{
    public partial class FormOptApp : Form
    {
        /// <summary>
        /// The culture is switched before InitializeComponent because ApplyResources picks texts
        /// and layout for the current UI culture. The change applies to the whole thread, and an
        /// unknown Language name makes the CultureInfo constructor throw.
        /// </summary>
        public FormOptApp()
        {
            //設定からロケールを取得
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);

            //現在のスレッドのカルチャとUIカルチャを設定することで表示言語を切り替える
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            InitializeComponent();
        }

        /// <summary>
        /// Form load event
        /// </summary>
        private void FormOptApp_Load(object sender, EventArgs e)
        {
            this.checkBoxCsvSeparatorComma.Checked = Properties.Settings.Default.CsvSeparatorComma;
            this.checkBoxCsvDecimalPeriod.Checked = Properties.Settings.Default.CsvDecimalPeriod;
            this.checkBoxIsCheckUpdate.Checked = Properties.Settings.Default.IsCheckUpdate;
        }

        /// <summary>
        /// “OK”ボタン押下
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.CsvSeparatorComma = this.checkBoxCsvSeparatorComma.Checked;
            Properties.Settings.Default.CsvDecimalPeriod = this.checkBoxCsvDecimalPeriod.Checked;
            Properties.Settings.Default.IsCheckUpdate = this.checkBoxIsCheckUpdate.Checked;
            this.Close();
        }

        /// <summary>
        /// “CANCEL”ボタン押下
        /// </summary>
        private void buttonCANCEL_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
