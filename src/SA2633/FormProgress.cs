/*
 * A small progress window that callers drive through properties. Label and Value store what they
 * are given and push it straight into the label and progress bar. Cancel reports a flag set by the
 * cancel button or by any closing of the form. The form never stops work itself; callers must poll
 * Cancel and act on it.
 */
using System;
using System.Windows.Forms;

namespace SA2633
{
    public partial class FormProgress : Form
    {
        private string _label = "";
        private int _value;
        private bool _canceled;
        public FormProgress()
        {
            //設定からロケールを取得
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);

            //現在のスレッドのカルチャとUIカルチャを設定することで表示言語を切り替える
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            InitializeComponent();
            this.Text = Properties.Resources.strAppModel;
            _label = "";
            _canceled = false;
            _value = 0;
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
                // The backing field is updated before the control, so the getter returns the new
                // text even while the form is hidden.
                label.Text = _label;
            }
        }

        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // ProgressBar.Value throws for a value outside the bar's Minimum and Maximum.
                // Because _value is assigned first, the getter would already return the rejected
                // value in that case.
                progressBar.Value = _value;
            }
        }

        public bool Cancel
        {
            get
            {
                return _canceled;
            }
        }

        /// <summary>
        /// Every close, including a programmatic Close() from the caller, routes through the cancel
        /// handler and sets the Cancel flag.
        /// </summary>
        private void Form_Progress_FormClosing(object sender, FormClosingEventArgs e)
        {
            buttonCancel_Click(sender, e);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _canceled = true;
        }
    }
}
