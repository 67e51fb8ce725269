/*
 * An about box showing the application model and name, the product version, and an OK button that
 * closes it.
 */
using System;
using System.Windows.Forms;

namespace SA2633
{
    public partial class FormVersion : Form
    {
        /// <summary>
        /// Culture is set from the Language setting before InitializeComponent so the designer
        /// resources load in that language.
        /// </summary>
        public FormVersion()
        {
            //設定からロケールを取得
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);

            //現在のスレッドのカルチャとUIカルチャを設定することで表示言語を切り替える
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            InitializeComponent();

            labelAppName.Text = Properties.Resources.strAppModel + " " + Properties.Resources.strAppName;

            // Application.ProductVersion is shown as-is after the word Version, without the
            // V-prefixed reformatting that Update applies.
            string ver = Application.ProductVersion;
            labelVersion.Text = "Version " + ver;
        }
        /// <summary>
        /// "OK" button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
