/*
 * Base class for an instrument connection. It owns one Communication object and keeps the settings
 * for RS-232C, USB and LAN. Model subclasses set the capability flags and model name, then
 * override Initialise and Measurement; the base versions of both return false. Calls go in order:
 * SelectInterface and the Set* methods, then OpenInterface, then SendQueryMsg, then
 * CloseInterface. Each reply is kept in receiveBuf, and each failure in errorMsg with the port or
 * address in front.
 */
using System;
using System.Collections.Generic;
using Communication;

namespace Product
{
    public class Product
    {
        public const long DEF_MEAS_TIMEOUT = 10000000; //1e7 (Note: 10.0E+6 is double)

        /// <summary>
        /// Index into strModels.
        /// </summary>
        public enum MODEL { IM3536, IM7581, OTHER }

        /// <summary>
        /// Stored in the settings as an int.
        /// </summary>
        public enum COMMTYPE { RS232C, USB, LAN }

        /// <summary>
        /// Created in the constructor so that intf is never null, and replaced with a new object by
        /// every OpenInterface.
        /// </summary>
        private Communication.Communication intf;
        private string rs232cPort;
        private string rs232cSpeed;
        private string usbPort;
        private string usbSpeed;
        private string lanIP;
        private string lanPort;

        protected bool hasRS_232C;
        protected bool hasUSB;
        protected bool hasLAN;

        protected MODEL model;
        protected string strModelName;
        protected int subModel;
        protected COMMTYPE selectedCommtype;
        /// <summary>
        /// Holds the last reply, or "" after a failed exchange. Every send overwrites it, so
        /// ReceiveBuf must be read before the next call.
        /// </summary>
        protected string receiveBuf;
        protected string errorMsg;

        public static string[] strModels
            = new string[] { "IM3536", "IM7581", "OTHER" };

        /// <summary>
        /// These defaults apply only until a subclass calls SelectInterface and the Set* methods.
        /// </summary>
        public Product()
        {
            intf = new RS_232C();
            rs232cPort = "COM1";
            rs232cSpeed = "9600";
            usbPort = "COM1";
            usbSpeed = "9600";
            lanIP = "192.168.0.1";
            lanPort = "23";
            this.strModelName = "";
        }

        public string ReceiveBuf { get { return receiveBuf; } }
        public string ErrorMsg { get { return errorMsg; } }
        public string StrName { get { return strModelName; } }

        public bool IsOpen { get; set; }

        /// <summary>
        /// RS-232C and LAN confirm the instrument by checking its *IDN? reply for the model name.
        /// USB instead finds the port by model name and does no *IDN? check.
        /// </summary>
        public bool OpenInterface()
        {
            bool ret = false;

            //受信バッファ初期化
            string buf = "";

            switch (selectedCommtype)
            {
                case COMMTYPE.RS232C:
                    //通信クラスの作成
                    intf = new RS_232C();
                    ret = intf.OpenInterface(rs232cPort, rs232cSpeed);
                    if (ret)
                    {
                        ret = CheckModelName(this.strModelName);
                    }
                    break;
                case COMMTYPE.USB:
                    //通信クラスの作成
                    intf = new RS_232C();
                    var port = new Comport();
                    buf = port.GetMyModelPortName(this.strModelName);
                    // If no port is found, the method returns false with IsOpen cleared and errorMsg
                    // asking to check the port.
                    if (buf != "")
                    {
                        usbPort = buf;
                    }
                    else
                    {
                        IsOpen = false;
                        errorMsg = GetInterfaceInfo() + SA2633.Properties.Resources.msgComCheckComPort;
                        return false;
                    }
                    ret = intf.OpenInterface(usbPort, this.usbSpeed);
                    break;
                case COMMTYPE.LAN:
                    intf = new LAN();
                    ret = intf.OpenInterface(lanIP, lanPort);
                    if (ret)
                    {
                        ret = CheckModelName(this.strModelName);
                    }
                    break;
                default:
                    ret = false;
                    break;
            }
            // IsOpen is true only when the port opened and, for RS-232C and LAN, the identity
            // check also passed.
            IsOpen = ret;
            if (!ret)
            {
                // For example, "(COM3) " followed by the interface's own error text.
                errorMsg = GetInterfaceInfo() + intf.ErrMsg;
                return false;
            }
            return true;
        }

        public bool CloseInterface()
        {
            bool ret = intf.CloseInterface();
            IsOpen = false;
            return ret;
        }

        /// <summary>
        /// The timeout value is passed to the interface unchanged. On failure the reply buffer is
        /// cleared so that an old reply cannot be read as new.
        /// </summary>
        public bool SendQueryMsg(string strMsg, long timeout = Communication.Communication.DEF_TIMEOUT)
        {
            bool ret = intf.SendQueryMsg(strMsg, timeout);
            if (ret)
            {
                receiveBuf = intf.MsgBuf;
                return ret;
            }
            else
            {
                receiveBuf = "";
                //GetErrorMsg
                errorMsg = GetInterfaceInfo() + intf.ErrMsg;
                return ret;
            }
        }

        /// <summary>
        /// Each command gets the DEF_TIMEOUT wait, and sending stops at the first failure.
        /// Commands already sent stay in effect on the instrument.
        /// </summary>
        public bool SendQueryMsg(List<string> strMsg)
        {
            for (int i = 0; i < strMsg.Count; i++)
            {
                if (!SendQueryMsg(strMsg[i], Communication.Communication.DEF_TIMEOUT))
                {
                    //GetErrorMsg
                    errorMsg = GetInterfaceInfo() + intf.ErrMsg;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An unknown type, or one the model lacks, returns false and leaves the earlier selection
        /// in place.
        /// </summary>
        public bool SelectInterface(COMMTYPE commtype)
        {
            bool ret = false;

            switch (commtype)
            {
                case COMMTYPE.RS232C:
                    if (hasRS_232C)
                    {
                        selectedCommtype = commtype;
                        ret = true;
                    }
                    break;
                case COMMTYPE.USB:
                    if (hasUSB)
                    {
                        selectedCommtype = commtype;
                        ret = true;
                    }
                    break;
                case COMMTYPE.LAN:
                    if (hasLAN)
                    {
                        selectedCommtype = commtype;
                        ret = true;
                    }
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }

        public bool SetRS_232C(string comport, string comspeed)
        {
            this.rs232cPort = comport;
            this.rs232cSpeed = comspeed;
            return true;
        }

        public bool SetUSB(string comport, string usbspeed = "9600")
        {
            this.usbPort = comport;
            this.usbSpeed = usbspeed;
            return true;
        }

        public bool SetLAN(string ipaddress, string ipport)
        {
            this.lanIP = ipaddress;
            this.lanPort = ipport;
            return true;
        }

        public string GetInterfaceInfo()
        {
            string strInfo = "";
            switch (selectedCommtype)
            {
                case COMMTYPE.RS232C:
                    strInfo = this.rs232cPort;
                    break;
                case COMMTYPE.USB:
                    strInfo = this.usbPort;
                    break;
                case COMMTYPE.LAN:
                    strInfo = this.lanIP;
                    break;
                default:
                    strInfo = "";
                    break;
            }

            // The parentheses and trailing space make this usable directly as a prefix for error
            // messages.
            return "(" + strInfo + ") ";

        }

        public bool CheckModelName(string name)
        {
            //ReadID
            try
            {
                SendQueryMsg("*IDN?", 3000);
                // This is a substring match. A failed query leaves receiveBuf as "", so any
                // non-empty name fails.
                if (receiveBuf.Contains(name))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception during the query is reported as a false result, with its message
                // kept in errorMsg.
                this.errorMsg = e.Message;
                return false;
            }
        }

        public virtual bool Initialise()
        {
            return false;
        }

        public virtual bool Measurement(SA2633.FormMain form)
        {
            return false;
        }
    }
}
