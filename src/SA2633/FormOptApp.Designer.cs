using System.ComponentModel;
using System.Windows.Forms;

namespace SA2633
{
    partial class FormOptApp
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormOptApp));
            this.checkBoxCsvSeparatorComma = new CheckBox();
            this.checkBoxCsvDecimalPeriod = new CheckBox();
            this.checkBoxIsCheckUpdate = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCANCEL = new Button();
            this.SuspendLayout();
            // 
            // checkBoxCsvSeparatorComma
            // 
            resources.ApplyResources(this.checkBoxCsvSeparatorComma, "checkBoxCsvSeparatorComma");
            this.checkBoxCsvSeparatorComma.Name = "checkBoxCsvSeparatorComma";
            // 
            // checkBoxCsvDecimalPeriod
            // 
            resources.ApplyResources(this.checkBoxCsvDecimalPeriod, "checkBoxCsvDecimalPeriod");
            this.checkBoxCsvDecimalPeriod.Name = "checkBoxCsvDecimalPeriod";
            // 
            // checkBoxIsCheckUpdate
            // 
            resources.ApplyResources(this.checkBoxIsCheckUpdate, "checkBoxIsCheckUpdate");
            this.checkBoxIsCheckUpdate.Name = "checkBoxIsCheckUpdate";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCANCEL
            // 
            resources.ApplyResources(this.buttonCANCEL, "buttonCANCEL");
            this.buttonCANCEL.Name = "buttonCANCEL";
            this.buttonCANCEL.UseVisualStyleBackColor = true;
            this.buttonCANCEL.Click += new System.EventHandler(this.buttonCANCEL_Click);
            // 
            // FormOptApp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonCANCEL);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxIsCheckUpdate);
            this.Controls.Add(this.checkBoxCsvDecimalPeriod);
            this.Controls.Add(this.checkBoxCsvSeparatorComma);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptApp";
            this.Load += new System.EventHandler(this.FormOptApp_Load);
            this.ResumeLayout(false);
        }

        private CheckBox checkBoxCsvSeparatorComma;
        private CheckBox checkBoxCsvDecimalPeriod;
        private CheckBox checkBoxIsCheckUpdate;
        private Button buttonOK;
        private Button buttonCANCEL;
    }
}
