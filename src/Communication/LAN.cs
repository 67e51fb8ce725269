/*
 * TCP link to the instrument. OpenInterface parses the address and connects within five seconds,
 * SendMsg writes each command as a CRLF-terminated line, and ReceiveMsg collects bytes up to LF as
 * the reply. All methods share one TcpClient, so OpenInterface must succeed before sending or
 * receiving.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace Communication
{
    class LAN : Communication
    {
        /// <summary>
        /// Created by TcpConnect. It is null until an open attempt, so CloseInterface before one
        /// fails and records the exception text.
        /// </summary>
        private TcpClient LanSocket;

        public LAN()
        {
            msgBuf = "";
            errMsg = "";
        }

        /// <summary>
        /// LAN通信機能の初期化
        /// </summary>
        /// <param name="ipadddress">"192.168.1.200"</param>
        /// <param name="port">"3500"</param>
        public override bool OpenInterface(string ipaddress, string port)
        {
            bool result = false;
            IPAddress address = new IPAddress(0);
            try
            {
                // An address that cannot be parsed returns false without setting ErrMsg. A bad
                // port string, a refused connection or the timeout all throw out of TcpConnect and
                // end up as ErrMsg text.
                if (IPAddress.TryParse(ipaddress, out address))
                {
                    TcpConnect(address, port);
                    result = true;
                }
            }
            catch (Exception err)
            {
                errMsg = err.Message;
            }

            return result;
        }

        private void TcpConnect(IPAddress ip, string port)
        {
            LanSocket = new TcpClient();
            // Sends each small command write at once instead of holding it back to combine with
            // later data.
            LanSocket.NoDelay = true;

            try
            {
                int timeOutMs = 5000;

                // Wait returns false when the connect has not finished within 5000 ms, and the
                // thrown SocketException turns that into an error message like any other failure.
                // A connect that fails sooner makes Wait throw instead.
                if (!LanSocket.ConnectAsync(ip, Convert.ToInt32(port)).Wait(timeOutMs))
                    throw new SocketException((int)SocketError.TimedOut);
            }
            catch (Exception e)
            {
                LanSocket.Close();
                throw e;
            }
        }

        /// <summary>
        /// LAN通信機能の終了
        /// </summary>
        public override bool CloseInterface()
        {
            bool result = false;
            try
            {
                LanSocket.Close();
                result = true;
            }
            catch (Exception err)
            {
                errMsg = err.Message;
            }
            return result;
        }

        /// <summary>
        /// LAN通信⇒送信
        /// </summary>
        protected override bool SendMsg(string strMsg)
        {
            bool result = false;
            Byte[] bytes = new Byte[1024];

            try
            {
                strMsg += "\r\n";
                // Encoding.Default is the system ANSI code page.
                bytes = Encoding.Default.GetBytes(strMsg);
                LanSocket.GetStream().Write(bytes, 0, bytes.Length);
                result = true;
            }
            catch (Exception err)
            {
                errMsg = err.Message;
            }

            return result;
        }

        /// <summary>
        /// LAN通信⇒受信
        /// </summary>
        protected override bool ReceiveMsg(
            long timeout = DEF_TIMEOUT)
        {
            bool result = false;
            Byte[] bytes = new Byte[1024];
            Stopwatch sw1 = new Stopwatch();

            try
            {
                msgBuf = "";
                sw1.Start();
                while (true)
                {
                    if (LanSocket.GetStream().DataAvailable)
                    {
                        // Reads one byte per pass, and only when data is waiting, so the loop
                        // spins between arrivals. Each byte becomes one char: the bytes 'O', 'K',
                        // CR, LF give "OK".
                        LanSocket.GetStream().Read(bytes, 0, 1);
                        if (Convert.ToChar(bytes[0]).Equals('\n')) //LFを条件にブレークする。
                            break;
                        else
                        {
                            if (!Convert.ToChar(bytes[0]).Equals('\r')) //CRは除く
                                msgBuf += Convert.ToChar(bytes[0]);
                        }
                    }
                    // The limit covers the whole line and is checked on every pass. When it
                    // expires, any partial text is dropped and ErrMsg reads "Timeout".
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
