/*
 * Modal dialog that asks the operator to set up an open or short correction. It shows the kind, a
 * matching instruction and a prompt, and returns OK or Cancel through DialogResult. The
 * constructor sets the thread culture from the Language setting before InitializeComponent, so the
 * resource texts load in that language.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace SA2633
{
    public class FormCorrCheck : Form
    {
        public enum FORM_KIND { OPEN, SHORT, OTHER };
        private FORM_KIND formKind;

        private IContainer components = null;
        private TextBox textBoxCorrKind;
        private Label labelMsg1;
        private Label labelMsg2;
        private Button buttonOK;
        private Button buttonCancel;

        public FormCorrCheck(FORM_KIND kind)
        {
            formKind = kind;
            // The culture is set on the calling thread and stays in effect after the dialog
            // closes. An unknown culture name makes the CultureInfo constructor throw.
            CultureInfo newCulture = new CultureInfo(Properties.Settings.Default.Language);
            Thread.CurrentThread.CurrentCulture = newCulture;
            Thread.CurrentThread.CurrentUICulture = newCulture;
            InitializeComponent();
        }

        private void FormCorrCheck_Load(object sender, EventArgs e)
        {
            InitCotrol();
        }

        private void InitCotrol()
        {
            // Every kind other than OPEN, including OTHER, gets the SHORT text, message and
            // colour.
            string strKind = (formKind == FORM_KIND.OPEN) ? "OPEN" : "SHORT";
            string msgSet = (formKind == FORM_KIND.OPEN) ? Properties.Resources.msgCorrOpenSet : Properties.Resources.msgCorrShortSet;
            string msgOK = Properties.Resources.msgCorrPushOK;
            Color color = (formKind == FORM_KIND.OPEN) ? Color.FromArgb(210, 255, 255) : Color.FromArgb(230, 230, 255);

            this.textBoxCorrKind.Text = strKind;
            this.textBoxCorrKind.BackColor = color;
            this.labelMsg1.Text = msgSet;
            this.labelMsg2.Text = msgOK;
        }
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // A caller using ShowDialog receives this value; closing the window from its title bar
            // gives Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and layout come from the form's resources, looked up by each control's name, so
        /// renaming a control breaks that lookup. The text box colour set here is replaced in
        /// InitCotrol.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCorrCheck));
            this.textBoxCorrKind = new TextBox();
            this.labelMsg1 = new Label();
            this.labelMsg2 = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // textBoxCorrKind
            // 
            resources.ApplyResources(this.textBoxCorrKind, "textBoxCorrKind");
            this.textBoxCorrKind.BackColor = Color.FromArgb(210, 255, 255);
            this.textBoxCorrKind.BorderStyle = BorderStyle.None;
            this.textBoxCorrKind.Name = "textBoxCorrKind";
            this.textBoxCorrKind.ReadOnly = true;
            this.textBoxCorrKind.TabStop = false;
            // 
            // labelMsg1
            // 
            resources.ApplyResources(this.labelMsg1, "labelMsg1");
            this.labelMsg1.Name = "labelMsg1";
            // 
            // labelMsg2
            // 
            resources.ApplyResources(this.labelMsg2, "labelMsg2");
            this.labelMsg2.Name = "labelMsg2";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackColor = Color.FromArgb(192, 255, 192);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // FormCorrCheck
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelMsg2);
            this.Controls.Add(this.labelMsg1);
            this.Controls.Add(this.textBoxCorrKind);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCorrCheck";
            this.Load += new EventHandler(this.FormCorrCheck_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
