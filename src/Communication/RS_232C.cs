/*
 * Serial link to the instrument over SerialPort. OpenInterface opens a port at a given speed or
 * the default 9600 baud, SendMsg writes CRLF-terminated commands, and ReceiveMsg reads characters
 * up to LF into MsgBuf. The one SerialPort field is shared, so a send or receive before a
 * successful open fails and is reported through ErrMsg.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;

namespace Communication
{
    class RS_232C : Communication
    {
        private SerialPort serialPort;

        public RS_232C()
        {
            msgBuf = "";
            errMsg = "";
        }

        /// <summary>
        /// RS-232C通信機能の初期化
        /// </summary>
        /// <param name="port">"COM1"~"COM256"</param>
        /// <param name="speed">"9600" or "19200" or "38400"</param>
        public override bool OpenInterface(string port, string speed)
        {
            bool result = false;

            try
            {
                // Only the name, baud rate and handshake are set, and the other framing stays at
                // the SerialPort defaults. A speed that is not an integer, or a missing or busy
                // port, ends up in ErrMsg with a false return.
                serialPort = new SerialPort();
                serialPort.PortName = port;
                serialPort.BaudRate = Convert.ToInt32(speed);
                serialPort.Handshake = Handshake.None;
                serialPort.Open();
                result = true;
            }
            catch (Exception err)
            {
                errMsg = err.Message;
            }
            return result;
        }

        public override bool OpenInterface(string port)
        {
            return this.OpenInterface(port, "9600");
        }

        /// <summary>
        /// RS-232C通信機能の終了
        /// </summary>
        public override bool CloseInterface()
        {
            bool result = false;

            try
            {
                // Returns true even when no port was ever opened.
                if (serialPort != null)
                {
                    if (serialPort.IsOpen)
                        serialPort.Close();
                    serialPort.Dispose();
                }
                result = true;
            }
            catch (Exception err)
            {
                errMsg = err.Message;
            }
            return result;
        }

        /// <summary>
        /// RS-232C通信⇒送信
        /// </summary>
        protected override bool SendMsg(string strMsg)
        {
            bool result = false;
            try
            {
                strMsg += "\r\n";
                // Write(string) encodes the text with the port's Encoding property.
                serialPort.Write(strMsg);
                result = true;
            }
            catch (Exception err)
            {
                errMsg = err.Message;
            }
            return result;
        }

        /// <summary>
        /// RS-232C通信⇒受信
        /// </summary>
        protected override bool ReceiveMsg(
            long timeout = DEF_TIMEOUT)
        {
            bool result = false;
            int nBuff;
            Stopwatch sw1 = new Stopwatch();

            try
            {
                msgBuf = "";
                sw1.Start();
                while (true)
                {
                    // ReadChar is called only when bytes are waiting, so it never sits blocked;
                    // the loop spins until data comes. CR is skipped and LF ends the line, so
                    // "1.0" CR LF gives "1.0".
                    if (serialPort.BytesToRead > 0)
                    {
                        nBuff = serialPort.ReadChar();
                        if (nBuff == 0x0A) //LFを条件にブレークする。
                            break;
                        else if (nBuff == 0x0D) //CRは除く
                            continue;
                        else
                            msgBuf += Convert.ToChar(nBuff);
                    }
                    // The limit covers the whole reply, not the gap between characters. When it
                    // expires, the partial text is cleared and ErrMsg is set to "Timeout".
                    if (sw1.ElapsedMilliseconds > timeout)
                    {
                        msgBuf = "";
                        errMsg = "Timeout";
                        return result;
                    }
                }
                sw1.Stop();
                result = true;
            }
            catch (Exception err)
            {
                msgBuf = "";
                errMsg = err.Message;
            }

            return result;
        }
    }
}
