/*
 * Base type for the instrument links. Subclasses open a port, and callers then drive everything
 * through SendQueryMsg, which sends one command and, for queries, waits for one reply line and
 * leaves it in MsgBuf. Every failure comes back as false, with its text in ErrMsg.
 */
using System;
using System.Windows.Forms;

namespace Communication
{
    class Communication
    {
        /// <summary>
        /// Default reply wait, in milliseconds, because the receivers compare it with a stopwatch's
        /// elapsed milliseconds.
        /// </summary>
        public const long DEF_TIMEOUT = 5000;

        protected string msgBuf;
        protected string errMsg;

        public string MsgBuf
        {
            get { return msgBuf; }
        }
        public string ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }

        /// <summary>
        /// 通信機能の初期化(オーバーロード1)
        /// </summary>
        public virtual bool OpenInterface(string val1)
        {
            // All base versions return false, so a plain Communication never connects or
            // transfers.
            return false;
        }

        /// <summary>
        /// 通信機能の初期化(オーバーロード2)
        /// </summary>
        public virtual bool OpenInterface(string val1, string val2)
        {
            return false;
        }

        /// <summary>
        /// 通信機能の初期化(オーバーロード3)
        /// </summary>
        public virtual bool OpenInterface(Communication intf, string speed)
        {
            return false;
        }

        /// <summary>
        /// 通信機能の終了
        /// </summary>
        public virtual bool CloseInterface()
        {
            return false;
        }

        /// <summary>
        /// 通信⇒送信
        /// </summary>
        protected virtual bool SendMsg(string strMsg)
        {
            return false;
        }

        /// <summary>
        /// 通信⇒受信
        /// </summary>
        protected virtual bool ReceiveMsg(
            long timeout = DEF_TIMEOUT)
        {
            return false;
        }

        /// <summary>
        /// 通信⇒送信⇒受信
        /// </summary>
        public bool SendQueryMsg(string strMsg, long timeout = DEF_TIMEOUT)
        {
            bool result = false;

            result = SendMsg(strMsg);
            // Only text that contains '?' is treated as a query. "*IDN?" is sent and then a reply
            // is read, while a setting command returns right after the send. Since only a receive
            // resets msgBuf, MsgBuf then still holds the previous reply.
            if (result && strMsg.IndexOf('?') != -1)
            {
                result = ReceiveMsg(timeout);
            }

            return result;
        }
    }
}
