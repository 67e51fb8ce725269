using System.ComponentModel;
using System.Windows.Forms;

namespace SA2633
{
    partial class FormOptComm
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormOptComm));
            this.groupBoxInterface = new GroupBox();
            this.radioButtonRs232c = new RadioButton();
            this.radioButtonUsb = new RadioButton();
            this.radioButtonLan = new RadioButton();
            this.groupBoxRs232c = new GroupBox();
            this.labelPort = new Label();
            this.comboBoxPort = new ComboBox();
            this.labelSpeed = new Label();
            this.comboBoxSpeed = new ComboBox();
            this.groupBoxLan = new GroupBox();
            this.labelIp = new Label();
            this.textBoxIp = new TextBox();
            this.labelLanPort = new Label();
            this.numericUpDownLanPort = new NumericUpDown();
            this.buttonOK = new Button();
            this.buttonCANCEL = new Button();
            ((ISupportInitialize)(this.numericUpDownLanPort)).BeginInit();
            this.groupBoxInterface.SuspendLayout();
            this.groupBoxRs232c.SuspendLayout();
            this.groupBoxLan.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInterface
            // 
            resources.ApplyResources(this.groupBoxInterface, "groupBoxInterface");
            this.groupBoxInterface.Controls.Add(this.radioButtonRs232c);
            this.groupBoxInterface.Controls.Add(this.radioButtonUsb);
            this.groupBoxInterface.Controls.Add(this.radioButtonLan);
            this.groupBoxInterface.Name = "groupBoxInterface";
            this.groupBoxInterface.TabStop = false;
            // 
            // radioButtonRs232c
            // 
            resources.ApplyResources(this.radioButtonRs232c, "radioButtonRs232c");
            this.radioButtonRs232c.Name = "radioButtonRs232c";
            // 
            // radioButtonUsb
            // 
            resources.ApplyResources(this.radioButtonUsb, "radioButtonUsb");
            this.radioButtonUsb.Name = "radioButtonUsb";
            // 
            // radioButtonLan
            // 
            resources.ApplyResources(this.radioButtonLan, "radioButtonLan");
            this.radioButtonLan.Name = "radioButtonLan";
            // 
            // groupBoxRs232c
            // 
            resources.ApplyResources(this.groupBoxRs232c, "groupBoxRs232c");
            this.groupBoxRs232c.Controls.Add(this.labelPort);
            this.groupBoxRs232c.Controls.Add(this.comboBoxPort);
            this.groupBoxRs232c.Controls.Add(this.labelSpeed);
            this.groupBoxRs232c.Controls.Add(this.comboBoxSpeed);
            this.groupBoxRs232c.Name = "groupBoxRs232c";
            this.groupBoxRs232c.TabStop = false;
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.Name = "labelPort";
            // 
            // comboBoxPort
            // 
            resources.ApplyResources(this.comboBoxPort, "comboBoxPort");
            this.comboBoxPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPort.Name = "comboBoxPort";
            // 
            // labelSpeed
            // 
            resources.ApplyResources(this.labelSpeed, "labelSpeed");
            this.labelSpeed.Name = "labelSpeed";
            // 
            // comboBoxSpeed
            // 
            resources.ApplyResources(this.comboBoxSpeed, "comboBoxSpeed");
            this.comboBoxSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSpeed.Name = "comboBoxSpeed";
            // 
            // groupBoxLan
            // 
            resources.ApplyResources(this.groupBoxLan, "groupBoxLan");
            this.groupBoxLan.Controls.Add(this.labelIp);
            this.groupBoxLan.Controls.Add(this.textBoxIp);
            this.groupBoxLan.Controls.Add(this.labelLanPort);
            this.groupBoxLan.Controls.Add(this.numericUpDownLanPort);
            this.groupBoxLan.Name = "groupBoxLan";
            this.groupBoxLan.TabStop = false;
            // 
            // labelIp
            // 
            resources.ApplyResources(this.labelIp, "labelIp");
            this.labelIp.Name = "labelIp";
            // 
            // textBoxIp
            // 
            resources.ApplyResources(this.textBoxIp, "textBoxIp");
            this.textBoxIp.Name = "textBoxIp";
            // 
            // labelLanPort
            // 
            resources.ApplyResources(this.labelLanPort, "labelLanPort");
            this.labelLanPort.Name = "labelLanPort";
            // 
            // numericUpDownLanPort
            // 
            resources.ApplyResources(this.numericUpDownLanPort, "numericUpDownLanPort");
            this.numericUpDownLanPort.Maximum = 65535;
            this.numericUpDownLanPort.Minimum = 1;
            this.numericUpDownLanPort.Name = "numericUpDownLanPort";
            this.numericUpDownLanPort.Value = 3500;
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
            // FormOptComm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonCANCEL);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxLan);
            this.Controls.Add(this.groupBoxRs232c);
            this.Controls.Add(this.groupBoxInterface);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptComm";
            this.Load += new System.EventHandler(this.FormOptComm_Load);
            ((ISupportInitialize)(this.numericUpDownLanPort)).EndInit();
            this.groupBoxInterface.ResumeLayout(false);
            this.groupBoxRs232c.ResumeLayout(false);
            this.groupBoxLan.ResumeLayout(false);
            this.groupBoxLan.PerformLayout();
            this.ResumeLayout(false);
        }

        private GroupBox groupBoxInterface;
        private RadioButton radioButtonRs232c;
        private RadioButton radioButtonUsb;
        private RadioButton radioButtonLan;
        private GroupBox groupBoxRs232c;
        private Label labelPort;
        private ComboBox comboBoxPort;
        private Label labelSpeed;
        private ComboBox comboBoxSpeed;
        private GroupBox groupBoxLan;
        private Label labelIp;
        private TextBox textBoxIp;
        private Label labelLanPort;
        private NumericUpDown numericUpDownLanPort;
        private Button buttonOK;
        private Button buttonCANCEL;
    }
}
