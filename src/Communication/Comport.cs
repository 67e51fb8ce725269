/*
 * Lists COM ports from the Win32 device list into a cached list and formats them for selection.
 * GetComportNames fills that list in one of two ways: with every numbered port, or only with ports
 * whose hardware id has a fixed vendor token and that answer an identification query. The other
 * listing methods only filter and format what is already stored, so GetComportNames must run
 * first. GetComportNo turns the "(port) description" format back into the port name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using static Win32DeviceMgmt;

namespace Communication
{
    public class Comport
    {
        /// <summary>
        /// Cache filled by GetComportNames. Nothing in this class clears it after construction, so
        /// repeated calls add the ports not stored yet.
        /// </summary>
        private List<DeviceInfo> dinfo = new List<DeviceInfo>();

        public Comport()
        {
            dinfo.Clear();
        }

        /// <summary>
        /// 装置COMPORT取得
        /// </summary>
        public List<DeviceInfo> GetComportNames(bool all = false)
        {
            // Unanchored match for COM1 through COM999 anywhere in the port name. COM0, or a name
            // without a number, is skipped.
            Regex regexNumbered = new Regex(@"(COM[1-9][0-9]?[0-9]?)");
            // The first pass asks the device list with true and any later pass with false. At most
            // two passes run: the loop stops after the first pass once a probed port answers, and
            // otherwise after the second. In the all branch refresh is never cleared, so two
            // passes always run, and the Contains check keeps entries already stored from being
            // added again.
            bool refresh = true;

            while (true)
            {
                foreach (DeviceInfo device in Win32DeviceMgmt.GetAllCOMPorts(refresh))
                {
                    if (regexNumbered.IsMatch(device.portname))
                    {
                        DeviceInfo di;
                        di = device;
                        if (all)
                        {
                            // USB entries whose description matches the fixed filter are probed,
                            // and the " [field]" suffix is appended to their description.
                            if (IsMatchUSB(di, "BRILAVEL"))
                                di.decsription = di.decsription + GetInstrumentModel(di.portname);
                            if (!dinfo.Contains(di))
                                dinfo.Add(di);
                        }
                        else
                        {
                            if (IsMatchVenderID(di.hardwareid))
                            {
                                // Probes the port. Only ports whose reply contains at least one
                                // comma are stored, with the bracketed field kept in idn.
                                di.idn = GetInstrumentModel(di.portname);
                                if (!String.IsNullOrWhiteSpace(di.idn))
                                {
                                    refresh = false;
                                    if (!dinfo.Contains(di))
                                        dinfo.Add(di);
                                }
                            }
                        }
                    }
                }
                if (!refresh)
                    break;
                refresh = false;
            }
            return dinfo;
        }

        /// <summary>
        /// Opens the port at 9600 baud, sends the identification query with a 2000 ms wait, and
        /// closes the port before reading MsgBuf. A reply of "A,B,C" gives " [B]". A failed open, a
        /// timeout (empty buffer) or a reply without a comma gives "".
        /// </summary>
        private string GetInstrumentModel(string comport, bool all = false)
        {
            string ret = "";
            string[] instrument;

            var rs232c = new RS_232C();
            if (rs232c.OpenInterface(comport))
            {
                rs232c.SendQueryMsg("*IDN?", 2000);
                rs232c.CloseInterface();
                if (all)
                {
                    if (rs232c.MsgBuf.Length > 0)
                        ret = rs232c.MsgBuf;
                }
                else
                {
                    instrument = rs232c.MsgBuf.Split(',');
                    if (instrument.Length > 1)
                        ret = " [" + instrument[1] + "]";
                }
            }

            return ret;
        }

        public List<string> GetComportNamesAll()
        {
            List<string> ret = new List<string>();

            foreach (var info in dinfo)
            {
                ret.Add(ConvertComportName(info));
            }

            return ret;
        }

        private string ConvertComportName(DeviceInfo obj)
        {
            return String.Format("({0}) {1}", obj.portname, obj.decsription);
        }

        public List<string> GetComportNamesLegacy()
        {
            List<string> ret = new List<string>();
            var regex = new Regex("BRILAVEL");

            foreach (var info in dinfo)
            {
                if (!regex.IsMatch(info.decsription))
                {
                    ret.Add(ConvertComportName(info));
                }
            }
            // Uses the default string sort, so "(COM10) ..." comes before "(COM3) ...".
            ret.Sort();

            return ret;
        }

        private bool IsMatchUSB(DeviceInfo di, string filter)
        {
            Regex regexUsb = new Regex("^USB");
            Regex regexFilter = new Regex(filter);
            if (regexUsb.IsMatch(di.hardwareid) && regexFilter.IsMatch(di.decsription))
            {
                return true;
            }
            return false;
        }

        private bool IsMatchVenderID(string id)
        {
            Regex regexFilter = new Regex("VID_108F");
            if (regexFilter.IsMatch(id))
            {
                return true;
            }
            return false;
        }

        public List<string> GetComportNamesUSB(string filter)
        {
            List<string> ret = new List<string>();
            
            foreach (var info in dinfo)
            {
                if (IsMatchUSB(info, filter))
                {
                    ret.Add(ConvertComportName(info));
                }
            }

            return ret;
        }

        public List<string> GetComportNamesBRILAVEL()
        {
            return GetComportNamesUSB("BRILAVEL");
        }

        public List<string> GetComportNamesProlific()
        {
            return GetComportNamesUSB("Prolific");
        }

        public string GetComportNo(string comportname)
        {
            // Takes the text inside the first pair of parentheses, which undoes
            // ConvertComportName: "(COM3) name" gives "COM3". Input without parentheses gives "".
            string pattern = @"(\()(?<portNo>.+?)(\))";
            return Regex.Match(comportname, pattern).Groups["portNo"].Value;
        }

        public string GetMyModelPortName(string model)
        {
            // Runs a probing scan, so each matching port is opened and queried. Returns the first
            // stored port whose idn contains model, or "" when none does.
            var lstInfos = GetComportNames();

            if (lstInfos.Count > 0)
            {
                foreach (var itm in lstInfos)
                {
                    if (itm.idn.Contains(model))
                    {
                        return itm.portname;
                    }
                }
            }

            return "";
        }
    }
}
