/*
 * Driver for the IM3536 meter, built on Product. The constructor sets the model and loads the
 * interface choice and connection settings from the application settings. Initialise sends a fixed
 * configuration sequence. Measurement then sweeps the frequency list in FormMain.MetaData: for
 * each point it sets the frequency, triggers, reads the results and monitor values into the shared
 * FormMain.MeasuredData.DataIM3536 columns, and collects unusual status codes into one comment
 * string. CheckESR reads the event status register around a command to detect errors, and each
 * outcome is written to FormMain.MetaData.MeasStatusIM3536.
 */
using System;
using System.Globalization;
using System.Linq;
using SA2633;
using StringExtensions;

namespace Product
{
    class IM3536 : Product
    {
        public enum SUB_MODEL_IM3536
        {
            IM3536,
            IM3536_01,
            OTHER
        }

        public const double FREQ_START_IM3536 = 4.0E+0;//Hz
        public const double FREQ_STOP_IM3536 = 8.0E+6;//Hz
        public const double FREQ_START_IM3536_01 = 4.0E+0;//Hz
        public const double FREQ_STOP_IM3536_01 = 1.0E+7;//Hz
        public const int SWEEP_COUNT_DEFAULT = 500;
        /// <summary>
        /// These are bit masks in the standard event status register (IEEE 488.2): command error,
        /// execution error, device-dependent error and query error. CheckESR returns one of them.
        /// </summary>
        public const int ESR_CME = 0x20;
        public const int ESR_EXE = 0x10;
        public const int ESR_DDE = 0x08;
        public const int ESR_QYE = 0x04;

        public IM3536() : base()
        {
            model = MODEL.IM3536;
            subModel = 0;
            // The model name is also the text CheckModelName looks for in the *IDN? reply, and the
            // key used to find the USB port.
            strModelName = strModels[(int)model];
            hasRS_232C = true;
            hasUSB = true;
            hasLAN = true;

            // The has* flags must be set before this call, because SelectInterface ignores an
            // interface whose flag is false.
            SelectInterface((COMMTYPE)SA2633.Properties.Settings.Default.SetCommIm3536Interface);
            SetRS_232C(SA2633.Properties.Settings.Default.SetCommIm3536Rs232cPort, SA2633.Properties.Settings.Default.SetCommIm3536Rs232cSpeed);
            // USB speed is fixed at "9600"; only the port comes from settings.
            SetUSB(SA2633.Properties.Settings.Default.SetCommIm3536UsbPort, "9600");
            SetLAN(SA2633.Properties.Settings.Default.SetCommIm3536LanIp,
                SA2633.Properties.Settings.Default.SetCommIm3536LanPort.ValueToString());

        }

        /// <summary>
        /// Measurement's parsing relies on these settings. External trigger means a reading is
        /// taken only on *TRG. The PARameter1-4 order (RS, X, Z, PHASE) fixes fields 1-4 of the
        /// :MEASure? reply. HEADer OFF keeps replies as bare numbers for double.Parse. The reply to
        /// each command is not checked, so the method returns true once every command has been
        /// sent.
        /// </summary>
        public override bool Initialise()
        {
            //MODE		LCR,	AUTO
            SendQueryMsg(":MODE LCR", 5000);
            //TRIGger EXTernal, INTernal
            SendQueryMsg(":TRIGger EXTernal", 5000);
            //PARameter1	RS,		REAL,	RP
            SendQueryMsg(":PARameter1 RS", 5000);
            //PARameter2	X,		IMAG,	XS,	RP
            SendQueryMsg(":PARameter2 X", 5000);
            //PARameter3	Z,		IMPEDANCE
            SendQueryMsg(":PARameter3 Z", 5000);
            //PARameter4	PHASE,	TH
            SendQueryMsg(":PARameter4 PHASE", 5000);
            //FREQuency	1.0E+3
            SendQueryMsg(":FREQuency 1.0E+3", 5000);
            //LEVel		CURRENT,VOLTAGE,	CV,CC,	CVOLTAGE, CCURRENT, 
            SendQueryMsg(":LEVel CV", 5000);
            //LEVel:CVOLTage	0.005,	0.0005,	0.01,	0.02,	0.05, 0.1, 0.2, 0.5, 1.0, 2.0, 5.0, 10.0, 20.0, 50.0			
            SendQueryMsg(string.Format(CultureInfo.InvariantCulture, "LEVel:CVOLTage {0}", FormMain.MetaData.CVLevelIM3536), 5000);
            //		LIMiter		OFF,	ON,		IACurrent 0.001				
            SendQueryMsg(":LIMiter OFF", 5000);
            //DCBias		OFF,	ON,		0.0
            SendQueryMsg(":DCBias OFF", 5000);
            //RANGe:AUTO		OFF,	ON
            SendQueryMsg(":RANGe:AUTO ON", 5000);
            //RANGe:JSYN	OFF,	ON
            SendQueryMsg(":RANGe:JSYN OFF", 5000);
            //SPEEd		SLOW,	NORMal,	FAST,	30000, 10000, 3000, 1000, 300, 100, 30, 10, 3
            SendQueryMsg(":SPEEd SLOW", 5000);
            //AVERaging		OFF,	ON,		2,3,5,10,	20,	50,	100,	200,	500,	1000,2000,5000,10000,20000[,AUTO|MANual]
            SendQueryMsg(":AVERaging OFF", 5000);
            //TRIGger:DELay		0.0,	0.00010,	0.00025, 0.00050, 0.0010, 0.0025, 0.10499, 0.10999, 0.119990, 1.11990 
            SendQueryMsg(":TRIGger:DELay 0", 5000);
            //		SSOurce		OFF,	ON, 
            SendQueryMsg(":SSOurce ON", 5000);
            //SSOurce:WAIT	0.0,	0.0010,	0.0050, 0.010, 0.050, 0.100, 0.2100, 0.21999, 1.11990
            SendQueryMsg(":SSOurce:WAIT 0.0010", 5000);
            //JUDGment		NORMal,	HI,LO,	INHi,	INLo,	INOut,	NULL,	NUPP
            SendQueryMsg(":JUDGment NORMal", 5000);
            //RANGe:SYNC	OFF,	ON
            SendQueryMsg(":RANGe:SYNC OFF", 5000);
            //WAVE			OFF,	ON
            SendQueryMsg(":WAVE OFF", 5000);
            //HIZ			OFF,	ON
            SendQueryMsg(":HIZ OFF", 5000);
            //CCHeck:VERify OFF,	ON
            SendQueryMsg(":CCHeck:VERify OFF", 5000);
            //MEASure:VALid 18
            SendQueryMsg(":MEASure:VALid 18", 5000);
            //MEASure:ITEM <result>,<LCRQ>,<comparator>[,EXTDCR]
            SendQueryMsg(":MEASure:ITEM 0,0,0", 5000);
            //HEADer		OFF,	ON			<INST>
            SendQueryMsg(":HEADer OFF", 5000);
            //MEASure:OUTPut:AUTO OFF,ON
            SendQueryMsg(":MEASure:OUTPut:AUTO OFF", 5000);
            return true;
        }

        public override bool Measurement(FormMain form)
        {
            string strBuf = "";
            string readbuf;
            // Only the first NumFrequencyIM3536 entries are used. With a count of zero, Min() in
            // CheckFreqRange throws InvalidOperationException.
            double[] copiedFreq = new ArraySegment<double>(FormMain.MetaData.FrequenciesIM3536,
                0, FormMain.MetaData.NumFrequencyIM3536).ToArray();

            // Only the lowest and highest frequencies are tried before the sweep starts, so an
            // out-of-range list fails before any data is written.
            int connErrorState = CheckFreqRange(copiedFreq);

            //connステータスエラーならfalseを返して終了
            if (connErrorState != 0)
            {
                // An execution error means the meter refused the frequency, so the status is
                // FAIL_FREQ. Any other set bit, or a failed status query (CheckESR returns
                // ESR_QYE), gives FAIL_MEAS.
                if ((connErrorState & ESR_EXE) != 0)
                {
                    FormMain.MetaData.MeasStatusIM3536 = FormMain.MEAS_STATUS.FAIL_FREQ;
                }
                else
                {
                    FormMain.MetaData.MeasStatusIM3536 = FormMain.MEAS_STATUS.FAIL_MEAS;
                }
                return false;
            }

            string strCommentList;
            for (int i = 0; i < FormMain.MetaData.NumFrequencyIM3536; i++)
            {
                //測定中断要求チェック
                if (FormMain.MetaData.m_CancelToken.IsCancellationRequested)
                {
                    // Cancellation is checked only between points, so a point in progress finishes
                    // first. Columns already filled for earlier points are kept.
                    FormMain.MetaData.StopFlag = true;
                    return false;
                }
                double freq = FormMain.MetaData.FrequenciesIM3536[i];
                readbuf = MeasurementOneFerquency(i, freq, out bool success);
                if (!success)
                {
                    // The callee has already set MeasStatusIM3536 to the reason for the failure.
                    return false;
                }
                // Per-point codes are joined with commas, and points that return "" still add an
                // empty entry. For example, "", "5", "" gives ",5,".
                if (i == 0)
                {
                    strBuf = readbuf;
                }
                else
                {
                    strBuf = strBuf + "," + readbuf;
                }
                //-----------メインフォームにアクセスして値を出力する
                form?.InvokeUpdateProgressBarCompenMeas(i);
            }

            // Distinct keeps the order in which entries first appear.
            var dest = strBuf.Split(',').Distinct();//strBufをコンマで分割して重複要素を除外し、その配列をdestに格納する
            strCommentList = "";
            foreach (var deststr in dest)
            {
                // The first distinct entry is taken as it is. Continuing the example, "" then "5"
                // ends as "5".
                if (strCommentList == "")
                {
                    strCommentList = deststr;
                }
                else
                {
                    strCommentList = strCommentList + ", " + deststr;
                }
            }
            FormMain.MeasuredData.IM3536MeasurementStatus = strCommentList;

            return true;
        }


        /// <summary>
        /// 測定シーケンス・指定周波数の測定を行う
        /// </summary>
        /// <param name="i">測定点の番号</param>
        /// <param name="frequency">測定点の周波数</param>
        /// <returns>測定時のステータスのコメント</returns>
        private string MeasurementOneFerquency(int i, double frequency, out bool isSuccess)
        {
            string strFreq;
            string msg;
            string strBuf = "";

            // Sets the frequency, with CheckESR reading the status register on either side of the
            // command.
            int connErrorState = CheckESR(@":FREQuency " + frequency.ToString(CultureInfo.InvariantCulture), out _);
            if (connErrorState != 0)
            {
                if ((connErrorState & ESR_EXE) != 0)
                {
                    FormMain.MetaData.MeasStatusIM3536 = FormMain.MEAS_STATUS.FAIL_FREQ;
                    isSuccess = false;
                    return "";
                }
                else
                {
                    FormMain.MetaData.MeasStatusIM3536 = FormMain.MEAS_STATUS.FAIL_MEAS;
                    isSuccess = false;
                    return "";
                }
            }

            //;:FREQuency?	--->frequency はここで
            SendQueryMsg(":FREQuency?", 1000);
            // strFreq holds the :FREQuency? reply, so the FREQ column stores the frequency the
            // meter reports rather than the value requested.
            strFreq = ReceiveBuf;

            // Trigger and read are sent in one message with a 20000 timeout, longer than any other
            // command here.
            if (!SendQueryMsg(@"*TRG;:MEASure?", 20000))
            {
                FormMain.MetaData.MeasStatusIM3536 = FormMain.MEAS_STATUS.FAIL_MEAS;
                isSuccess = false;
                return "";
            }
            msg = ReceiveBuf;

            if (msg.Length > 0)
            {
                // Field 0 is treated as a status code and fields 1-4 as the four parameters.
                // Columns: 0 frequency, 1-4 fields 1-4, 5 field 0, 6 and 7 the monitor values, 8 a
                // flag.
                string[] bufrd = msg.Split(',');
                // Each column grows by one entry per point, so after N points every filled column
                // holds N values. Array.Resize also creates the array when it is null.
                Array.Resize(ref FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.FREQ], i + 1);
                // double.Parse throws on text that is not a number, and a reply with fewer than
                // five fields throws when it is indexed.
                FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.FREQ][i] = double.Parse(strFreq, CultureInfo.InvariantCulture);
                Array.Resize(ref FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.PARA_RS], i + 1);
                FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.PARA_RS][i] = double.Parse(bufrd[1], CultureInfo.InvariantCulture);
                Array.Resize(ref FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.PARA_X], i + 1);
                FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.PARA_X][i] = double.Parse(bufrd[2], CultureInfo.InvariantCulture);
                Array.Resize(ref FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.PARA_Z], i + 1);
                FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.PARA_Z][i] = double.Parse(bufrd[3], CultureInfo.InvariantCulture);
                Array.Resize(ref FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.PARA_PH], i + 1);
                FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.PARA_PH][i] = double.Parse(bufrd[4], CultureInfo.InvariantCulture);
                Array.Resize(ref FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.STATUS_MEAS], i + 1);
                FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.STATUS_MEAS][i] = double.Parse(bufrd[0], CultureInfo.InvariantCulture);
                Array.Resize(ref FormMain.MeasuredData.TimeStampIM3536, i + 1);
                FormMain.MeasuredData.TimeStampIM3536[i] = System.DateTime.Now;
                // Codes "0", "2" and "3" add nothing; any other code, such as "1", becomes this
                // point's comment.
                if ((bufrd[0] != "0") & (bufrd[0] != "2") & (bufrd[0] != "3"))
                {
                    strBuf = bufrd[0];
                }
            }
            //;:MONItor?
            //e.g. .1.5499E-003,2.0274E-001
            //1.5499E-003 が電流監視
            //2.0274E-001 が印加電圧のCV値です
            if (!SendQueryMsg(":MONItor?", 1000))
            {
                FormMain.MetaData.MeasStatusIM3536 = FormMain.MEAS_STATUS.FAIL_MEAS;
                isSuccess = false;
                return "";
            }
            msg = ReceiveBuf;
            if (msg.Length > 0)
            {
                string[] bufrd = msg.Split(',');
                Array.Resize(ref FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.ACMONI_V], i + 1);
                FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.ACMONI_V][i] = double.Parse(bufrd[0], CultureInfo.InvariantCulture);
                Array.Resize(ref FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.ACMONI_I], i + 1);
                FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.ACMONI_I][i] = double.Parse(bufrd[1], CultureInfo.InvariantCulture);

                Array.Resize(ref FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.FLAG_VLIMERR], i + 1);
                // Flag 1 is set when the monitored value is below the CV level times the
                // threshold. For example, with a level of 1.0 and a threshold of 0.01, a reading
                // of 0.005 gives 1 and 0.02 gives 0.
                if (Math.Abs(FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.ACMONI_V][i]) 
                    < Math.Abs(FormMain.MetaData.CVLevelIM3536) * FormMain.MetaData.CVLevelThresholdForIacLimitterIM3536)
                {
                    FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.FLAG_VLIMERR][i] = 1.0; //CC以下になった
                }
                else
                {
                    FormMain.MeasuredData.DataIM3536[(int)FormMain.IM3536_DATA.FLAG_VLIMERR][i] = 0.0;
                }
            }

            // OK is set only after all three exchanges have succeeded.
            FormMain.MetaData.MeasStatusIM3536 = FormMain.MEAS_STATUS.OK;
            isSuccess = true;

            return strBuf;
        }


        /// <summary>
        /// Sets the minimum and then the maximum frequency and returns the first non-zero status.
        /// This leaves the meter at the maximum until the sweep sets each point.
        /// </summary>
        private int CheckFreqRange(double[] freqList)
        {
            double val = freqList.Min();
            int ret = CheckESR(@":FREQuency " + val.ToString(CultureInfo.InvariantCulture), out _);

            //フォーマットエラーならこの時点で返す
            if (ret != 0)
            {
                return ret;
            }

            val = freqList.Max();
            ret = CheckESR(@":FREQuency " + val.ToString(CultureInfo.InvariantCulture), out _);

            return ret;
        }

        /// <summary>
        /// 標準イベントステータスレジスタの状態取得
        /// </summary>
        /// <param name="strCommand"></param>
        /// <param name="strRet"></param>
        /// <returns></returns>
        private int CheckESR(string strCommand, out string strRet)
        {
            // strRet is filled only when strCommand contains '?'; both callers here discard it.
            strRet = "";

            // The first *ESR? reads the register and clears it, so the second read reflects only
            // strCommand. Its reply is discarded.
            SendQueryMsg(@"*ESR?", 1000);

            SendQueryMsg(strCommand, 5000);
            if (strCommand.IndexOf('?') != -1)
            {
                strRet = ReceiveBuf;
            }

            if (!SendQueryMsg(@"*ESR?", 1000))
            {
                //クエリ失敗ならエラーを返す
                return ESR_QYE;
            }

            // A reply that is not a byte-sized number makes byte.Parse throw FormatException or
            // OverflowException.
            byte value = byte.Parse(ReceiveBuf, CultureInfo.InvariantCulture);

            // Only one bit is returned, chosen in the order CME, EXE, DDE, QYE. For example, 0x30
            // returns 0x20.
            if ((value & ESR_CME) != 0)
            {
                return ESR_CME;
            }
            else if ((value & ESR_EXE) != 0)
            {
                return ESR_EXE;
            }
            else if ((value & ESR_DDE) != 0)
            {
                return ESR_DDE;
            }
            else if ((value & ESR_QYE) != 0)
            {
                return ESR_QYE;
            }
            else
            {
                return 0;
            }

        }
    }
}
