/*
 * Designer half of FormMain. It builds the controls, applies localized text and layout from the
 * form's resources under the current UI culture, and wires each button, menu item and form event
 * to its handler in the main form code. ApplyResources reads the culture at this point, so the
 * constructor must set it before calling InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SA2633
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.buttonCheckCom = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonMeasStart = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.buttonCorr = new System.Windows.Forms.Button();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devieSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.japaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForLatestVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxCorr = new System.Windows.Forms.TextBox();
            this.textBoxMeas = new System.Windows.Forms.TextBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.progressBarCompenMeas = new System.Windows.Forms.ProgressBar();
            this.buttonClearCorrDate = new System.Windows.Forms.Button();
            this.buttonWebPlot = new System.Windows.Forms.Button();
            this.textBoxLine = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBoxConnect = new System.Windows.Forms.TextBox();
            this.buttonWebApp = new System.Windows.Forms.Button();
            this.menuStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCheckCom
            // 
            resources.ApplyResources(this.buttonCheckCom, "buttonCheckCom");
            this.buttonCheckCom.Name = "buttonCheckCom";
            this.buttonCheckCom.UseVisualStyleBackColor = true;
            this.buttonCheckCom.Click += new System.EventHandler(this.ButtonCheckConnection_Click);
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            // 
            // buttonMeasStart
            // 
            resources.ApplyResources(this.buttonMeasStart, "buttonMeasStart");
            this.buttonMeasStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.buttonMeasStart.ForeColor = System.Drawing.Color.White;
            this.buttonMeasStart.Image = global::SA2633.Properties.Resources.image_measure_45x32;
            this.buttonMeasStart.Name = "buttonMeasStart";
            this.buttonMeasStart.UseVisualStyleBackColor = false;
            this.buttonMeasStart.Click += new System.EventHandler(this.ButtonStart_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.Maroon;
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.buttonCancel.Image = global::SA2633.Properties.Resources.image_stop_40x40;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonStop_Click);
            // 
            // textBoxStatus
            // 
            resources.ApplyResources(this.textBoxStatus, "textBoxStatus");
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.TabStop = false;
            // 
            // buttonCorr
            // 
            resources.ApplyResources(this.buttonCorr, "buttonCorr");
            this.buttonCorr.Name = "buttonCorr";
            this.buttonCorr.UseVisualStyleBackColor = true;
            this.buttonCorr.Click += new System.EventHandler(this.ButtonOpenShortCorrection_Click);
            // 
            // menuStripMain
            // 
            resources.ApplyResources(this.menuStripMain, "menuStripMain");
            this.menuStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Name = "menuStripMain";
            // 
            // fileToolStripMenuItem
            // 
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // exitToolStripMenuItem
            // 
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.Exit_ToolStripMenuItem_Click);
            // 
            // optionToolStripMenuItem
            // 
            resources.ApplyResources(this.optionToolStripMenuItem, "optionToolStripMenuItem");
            this.optionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appSettingsToolStripMenuItem,
            this.communicationSettingsToolStripMenuItem,
            this.devieSettingsToolStripMenuItem});
            this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
            // 
            // appSettingsToolStripMenuItem
            // 
            resources.ApplyResources(this.appSettingsToolStripMenuItem, "appSettingsToolStripMenuItem");
            this.appSettingsToolStripMenuItem.Name = "appSettingsToolStripMenuItem";
            this.appSettingsToolStripMenuItem.Click += new System.EventHandler(this.AppSettings_ToolStripMenuItem_Click);
            // 
            // communicationSettingsToolStripMenuItem
            // 
            resources.ApplyResources(this.communicationSettingsToolStripMenuItem, "communicationSettingsToolStripMenuItem");
            this.communicationSettingsToolStripMenuItem.Name = "communicationSettingsToolStripMenuItem";
            this.communicationSettingsToolStripMenuItem.Click += new System.EventHandler(this.CommSettings_ToolStripMenuItem_Click);
            // 
            // devieSettingsToolStripMenuItem
            // 
            resources.ApplyResources(this.devieSettingsToolStripMenuItem, "devieSettingsToolStripMenuItem");
            this.devieSettingsToolStripMenuItem.Name = "devieSettingsToolStripMenuItem";
            this.devieSettingsToolStripMenuItem.Click += new System.EventHandler(this.devieSettingsToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.japaneseToolStripMenuItem,
            this.chineseToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            // 
            // englishToolStripMenuItem
            // 
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.English_ToolStripMenuItem_Click);
            // 
            // japaneseToolStripMenuItem
            // 
            resources.ApplyResources(this.japaneseToolStripMenuItem, "japaneseToolStripMenuItem");
            this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
            this.japaneseToolStripMenuItem.Click += new System.EventHandler(this.Japanese_ToolStripMenuItem_Click);
            // 
            // chineseToolStripMenuItem
            // 
            resources.ApplyResources(this.chineseToolStripMenuItem, "chineseToolStripMenuItem");
            this.chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
            this.chineseToolStripMenuItem.Click += new System.EventHandler(this.chineseToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkForLatestVersionToolStripMenuItem,
            this.versionToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // checkForLatestVersionToolStripMenuItem
            // 
            resources.ApplyResources(this.checkForLatestVersionToolStripMenuItem, "checkForLatestVersionToolStripMenuItem");
            this.checkForLatestVersionToolStripMenuItem.Name = "checkForLatestVersionToolStripMenuItem";
            this.checkForLatestVersionToolStripMenuItem.Click += new System.EventHandler(this.CheckVersion_ToolStripMenuItem_Click);
            // 
            // versionToolStripMenuItem
            // 
            resources.ApplyResources(this.versionToolStripMenuItem, "versionToolStripMenuItem");
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.Click += new System.EventHandler(this.Version_ToolStripMenuItem_Click);
            // 
            // textBoxCorr
            // 
            resources.ApplyResources(this.textBoxCorr, "textBoxCorr");
            this.textBoxCorr.BackColor = System.Drawing.Color.White;
            this.textBoxCorr.Name = "textBoxCorr";
            this.textBoxCorr.ReadOnly = true;
            this.textBoxCorr.TabStop = false;
            // 
            // textBoxMeas
            // 
            resources.ApplyResources(this.textBoxMeas, "textBoxMeas");
            this.textBoxMeas.BackColor = System.Drawing.Color.White;
            this.textBoxMeas.Name = "textBoxMeas";
            this.textBoxMeas.ReadOnly = true;
            this.textBoxMeas.TabStop = false;
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // progressBarCompenMeas
            // 
            resources.ApplyResources(this.progressBarCompenMeas, "progressBarCompenMeas");
            this.progressBarCompenMeas.Name = "progressBarCompenMeas";
            // 
            // buttonClearCorrDate
            // 
            resources.ApplyResources(this.buttonClearCorrDate, "buttonClearCorrDate");
            this.buttonClearCorrDate.Name = "buttonClearCorrDate";
            this.buttonClearCorrDate.UseVisualStyleBackColor = true;
            this.buttonClearCorrDate.Click += new System.EventHandler(this.ButtonClearCorrDateClick);
            // 
            // buttonWebPlot
            // 
            resources.ApplyResources(this.buttonWebPlot, "buttonWebPlot");
            this.buttonWebPlot.Image = global::SA2633.Properties.Resources.image_multiPlot_30x21;
            this.buttonWebPlot.Name = "buttonWebPlot";
            this.buttonWebPlot.UseVisualStyleBackColor = true;
            this.buttonWebPlot.Click += new System.EventHandler(this.buttonWebPlot_Click);
            // 
            // textBoxLine
            // 
            resources.ApplyResources(this.textBoxLine, "textBoxLine");
            this.textBoxLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.textBoxLine.Name = "textBoxLine";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::SA2633.Properties.Resources.BRILAVEL_LOGO_15mm_RGB;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // textBoxConnect
            // 
            resources.ApplyResources(this.textBoxConnect, "textBoxConnect");
            this.textBoxConnect.BackColor = System.Drawing.Color.White;
            this.textBoxConnect.Name = "textBoxConnect";
            this.textBoxConnect.ReadOnly = true;
            this.textBoxConnect.TabStop = false;
            // 
            // buttonWebApp
            // 
            resources.ApplyResources(this.buttonWebApp, "buttonWebApp");
            this.buttonWebApp.Image = global::SA2633.Properties.Resources.image_slurryAnalysis_55x44;
            this.buttonWebApp.Name = "buttonWebApp";
            this.buttonWebApp.UseVisualStyleBackColor = true;
            this.buttonWebApp.Click += new System.EventHandler(this.ButtonWebApp_Click);
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxConnect);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBoxLine);
            this.Controls.Add(this.buttonWebPlot);
            this.Controls.Add(this.progressBarCompenMeas);
            this.Controls.Add(this.buttonClearCorrDate);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonWebApp);
            this.Controls.Add(this.textBoxMeas);
            this.Controls.Add(this.textBoxCorr);
            this.Controls.Add(this.buttonCorr);
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.buttonMeasStart);
            this.Controls.Add(this.buttonCheckCom);
            this.Controls.Add(this.menuStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonCheckCom;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button buttonMeasStart;
        /// <summary>
        /// Stop button, hidden when idle; UpdateForm moves it over the Corr or Start button, and
        /// its Click runs ButtonStop_Click.
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.Button buttonCorr;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem optionToolStripMenuItem;
        private ToolStripMenuItem appSettingsToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem japaneseToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem checkForLatestVersionToolStripMenuItem;
        private ToolStripMenuItem versionToolStripMenuItem;
        private TextBox textBoxCorr;
        private TextBox textBoxMeas;
        private Label labelStatus;
        /// <summary>
        /// Placed under textBoxStatus by UpdateForm at load, overriding its designer position.
        /// </summary>
        private ProgressBar progressBarCompenMeas;
        private Button buttonClearCorrDate;
        private ToolStripMenuItem communicationSettingsToolStripMenuItem;
        private ToolStripMenuItem devieSettingsToolStripMenuItem;
        private Button buttonWebPlot;
        private TextBox textBoxLine;
        private PictureBox pictureBox1;
        private TextBox textBoxConnect;
        private Button buttonWebApp;
        private ToolStripMenuItem chineseToolStripMenuItem;
    }
}
