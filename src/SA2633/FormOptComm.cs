/*
 * Dialog that chooses how the meter is reached: the interface (RS-232C, USB or LAN), the COM port
 * and speed, and the LAN address and port. Load fills the controls from
 * Properties.Settings.Default and lists ports through a Comport. OK writes the controls back,
 * replaces FormMain's productIM3536 with a Product.IM3536 created after that write, and closes.
 * Cancel only closes.
 */
using System;
using System.Windows.Forms;
using Communication;

namespace SA2633
{
    public partial class FormOptComm : Form
    {
        FormMain formMain;
        Comport comport = new Comport();

        /// <summary>
        /// The culture is set before InitializeComponent so the resources load in the chosen
        /// language. The FormMain is kept because OK swaps its meter object.
        /// </summary>
        public FormOptComm(FormMain form)
        {
            //設定からロケールを取得
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);

            //現在のスレッドのカルチャとUIカルチャを設定することで表示言語を切り替える
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            formMain = form;

            InitializeComponent();
        }

        /// <summary>
        /// Form load event
        /// </summary>
        private void FormOptComm_Load(object sender, EventArgs e)
        {
            // The stored int is cast without a check, so any value other than RS232C or USB,
            // out-of-range ones included, selects LAN.
            switch ((Product.Product.COMMTYPE)Properties.Settings.Default.SetCommIm3536Interface)
            {
                case Product.Product.COMMTYPE.RS232C:
                    this.radioButtonRs232c.Checked = true;
                    break;
                case Product.Product.COMMTYPE.USB:
                    this.radioButtonUsb.Checked = true;
                    break;
                default:
                    this.radioButtonLan.Checked = true;
                    break;
            }

            //RS-232C
            comport.GetComportNames(true);
            // Each port name is listed, and the one whose number matches the stored port is
            // selected. When none matches, nothing is selected and OK keeps the stored port.
            foreach (string name in comport.GetComportNamesLegacy())
            {
                this.comboBoxPort.Items.Add(name);
                if (comport.GetComportNo(name) == Properties.Settings.Default.SetCommIm3536Rs232cPort)
                {
                    this.comboBoxPort.SelectedItem = name;
                }
            }
            this.comboBoxSpeed.Items.AddRange(new object[] { "9600", "19200", "38400" });
            // SelectedItem matches by string equality, so a stored speed other than 9600, 19200 or
            // 38400 selects nothing, and OK then keeps the stored speed.
            this.comboBoxSpeed.SelectedItem = Properties.Settings.Default.SetCommIm3536Rs232cSpeed;

            //LAN
            this.textBoxIp.Text = Properties.Settings.Default.SetCommIm3536LanIp;
            // The Designer limits this box to 1 through 65535, so a stored port outside that range
            // makes this assignment throw.
            this.numericUpDownLanPort.Value = Properties.Settings.Default.SetCommIm3536LanPort;
        }

        /// <summary>
        /// “OK”ボタン押下
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Product.Product.COMMTYPE commtype = this.radioButtonRs232c.Checked ? Product.Product.COMMTYPE.RS232C
                : this.radioButtonUsb.Checked ? Product.Product.COMMTYPE.USB : Product.Product.COMMTYPE.LAN;
            Properties.Settings.Default.SetCommIm3536Interface = (int)commtype;
            if (this.comboBoxPort.SelectedItem != null)
            {
                Properties.Settings.Default.SetCommIm3536Rs232cPort = comport.GetComportNo(this.comboBoxPort.SelectedItem.ToString());
            }
            if (this.comboBoxSpeed.SelectedItem != null)
            {
                Properties.Settings.Default.SetCommIm3536Rs232cSpeed = this.comboBoxSpeed.SelectedItem.ToString();
            }
            Properties.Settings.Default.SetCommIm3536LanIp = this.textBoxIp.Text.Trim();
            Properties.Settings.Default.SetCommIm3536LanPort = this.numericUpDownLanPort.Value;

            //新しい設定でIM3536を作り直す
            formMain.productIM3536 = new Product.IM3536();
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
