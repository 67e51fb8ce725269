/*
 * Stand-in for Windows' device list of COM ports, which these machines lack. GetAllCOMPorts reads
 * devices.txt in the folder the program starts from: one port a line, "port name;description;
 * hardware id". No file gives no ports.
 */
using System;
using System.Collections.Generic;
using System.IO;

public static class Win32DeviceMgmt
{
    public struct DeviceInfo
    {
        public string portname;
        public string decsription;
        public string hardwareid;
        public string idn;
    }

    public static List<DeviceInfo> GetAllCOMPorts(bool refresh)
    {
        var ports = new List<DeviceInfo>();
        if (!File.Exists("devices.txt"))
            return ports;
        foreach (string line in File.ReadAllLines("devices.txt"))
        {
            string[] fields = line.Split(';');
            if (fields.Length < 3)
                continue;
            ports.Add(new DeviceInfo { portname = fields[0].Trim(), decsription = fields[1].Trim(), hardwareid = fields[2].Trim(), idn = "" });
        }
        return ports;
    }
}
