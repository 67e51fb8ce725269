using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SA2633
{
    partial class FormOptDevice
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

        #region 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptDevice));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxIM3536StartFreq = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxIM3536StopFreq = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownIM3536DataNum = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxIM3536 = new System.Windows.Forms.GroupBox();
            this.buttonInit = new System.Windows.Forms.Button();
            this.buttonCANCEL = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIM3536DataNum)).BeginInit();
            this.groupBoxIM3536.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxIM3536StartFreq
            // 
            resources.ApplyResources(this.textBoxIM3536StartFreq, "textBoxIM3536StartFreq");
            this.textBoxIM3536StartFreq.Name = "textBoxIM3536StartFreq";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxIM3536StopFreq
            // 
            resources.ApplyResources(this.textBoxIM3536StopFreq, "textBoxIM3536StopFreq");
            this.textBoxIM3536StopFreq.Name = "textBoxIM3536StopFreq";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numericUpDownIM3536DataNum
            // 
            resources.ApplyResources(this.numericUpDownIM3536DataNum, "numericUpDownIM3536DataNum");
            this.numericUpDownIM3536DataNum.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownIM3536DataNum.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownIM3536DataNum.Name = "numericUpDownIM3536DataNum";
            this.numericUpDownIM3536DataNum.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBoxIM3536
            // 
            resources.ApplyResources(this.groupBoxIM3536, "groupBoxIM3536");
            this.groupBoxIM3536.Controls.Add(this.buttonInit);
            this.groupBoxIM3536.Controls.Add(this.label6);
            this.groupBoxIM3536.Controls.Add(this.numericUpDownIM3536DataNum);
            this.groupBoxIM3536.Controls.Add(this.label5);
            this.groupBoxIM3536.Controls.Add(this.label4);
            this.groupBoxIM3536.Controls.Add(this.textBoxIM3536StopFreq);
            this.groupBoxIM3536.Controls.Add(this.label3);
            this.groupBoxIM3536.Controls.Add(this.label2);
            this.groupBoxIM3536.Controls.Add(this.textBoxIM3536StartFreq);
            this.groupBoxIM3536.Controls.Add(this.label1);
            this.groupBoxIM3536.Name = "groupBoxIM3536";
            this.groupBoxIM3536.TabStop = false;
            // 
            // buttonInit
            // 
            resources.ApplyResources(this.buttonInit, "buttonInit");
            this.buttonInit.Name = "buttonInit";
            this.buttonInit.UseVisualStyleBackColor = true;
            this.buttonInit.Click += new System.EventHandler(this.buttonInit_Click);
            // 
            // buttonCANCEL
            // 
            resources.ApplyResources(this.buttonCANCEL, "buttonCANCEL");
            this.buttonCANCEL.Name = "buttonCANCEL";
            this.buttonCANCEL.UseVisualStyleBackColor = true;
            this.buttonCANCEL.Click += new System.EventHandler(this.buttonCANCEL_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormOptDevice
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCANCEL);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxIM3536);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptDevice";
            this.Load += new System.EventHandler(this.FormOptDevice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIM3536DataNum)).EndInit();
            this.groupBoxIM3536.ResumeLayout(false);
            this.groupBoxIM3536.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Label label1;
        private TextBox textBoxIM3536StartFreq;
        private Label label2;
        private Label label3;
        private TextBox textBoxIM3536StopFreq;
        private Label label4;
        private Label label5;
        private NumericUpDown numericUpDownIM3536DataNum;
        private Label label6;
        private GroupBox groupBoxIM3536;
        private Button buttonInit;
        private Button buttonCANCEL;
        private Button buttonOK;
    }
}
