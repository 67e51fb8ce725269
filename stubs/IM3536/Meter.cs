/*
 * Stand-in for the IM3536 impedance meter, which these machines lack. It listens on TCP at
 * 127.0.0.1 and answers the commands the program sends (Product/IM3536.cs, FormMain.cs): one
 * line a message ending in LF, several commands joined by ';', one CRLF line for each query.
 * What is connected to the terminals (open, short, or a 100 ohm + 1 uF test part) comes from the
 * second start argument and from "open", "short" or "dut" typed on standard input.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MeterStandIn
{
    public class Meter
    {
        const double FreqMin = 4.0, FreqMax = 8.0E+6;
        const double SourceResistance = 100.0;
        const int CorrectionMilliseconds = 3000;
        const int MeasureMilliseconds = 20;

        public volatile string Terminals = "dut";

        readonly object sync = new object();
        double frequency = 1000.0;
        double cvLevel = 1.0;
        int esr;
        int esr0;
        string correcting;          // "OPEN" or "SHORT" while a compensation runs
        string correctingWith;      // the terminals when it started
        DateTime correctionEnd;
        int openError = 1, shortError = 1;

        /// <summary>
        /// Headers in this list are only accepted and their arguments dropped, so mode, range,
        /// speed, averaging and the rest change no later reply here, unlike the real meter, which
        /// applies each setting.
        /// </summary>
        static readonly string[] Settings = {
            "MODE", "TRIGGER", "PARAMETER1", "PARAMETER2", "PARAMETER3", "PARAMETER4", "LEVEL", "LIMITER",
            "DCBIAS", "RANGE:AUTO", "RANGE:JSYN", "SPEED", "AVERAGING", "TRIGGER:DELAY", "SSOURCE", "SSOURCE:WAIT",
            "JUDGMENT", "RANGE:SYNC", "WAVE", "HIZ", "CCHECK:VERIFY", "MEASURE:VALID", "MEASURE:ITEM", "HEADER",
            "MEASURE:OUTPUT:AUTO", "CORRECTION:LIMIT:DC", "CORRECTION:LIMIT:POINT", "CORRECTION:CABLE", "*TRG" };

        public static void Main(string[] args)
        {
            var meter = new Meter();
            int port = args.Length > 0 ? int.Parse(args[0]) : 3500;
            if (args.Length > 1)
                meter.Terminals = args[1].ToLowerInvariant();
            var listener = meter.Start(port);
            Console.WriteLine("IM3536 stand-in on 127.0.0.1:{0}, terminals {1}", ((IPEndPoint)listener.LocalEndpoint).Port, meter.Terminals);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim().ToLowerInvariant();
                if (line == "open" || line == "short" || line == "dut")
                {
                    meter.Terminals = line;
                    Console.WriteLine("terminals " + line);
                }
            }
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on 127.0.0.1 (port 0 picks a free one) and serves every connection on its own thread.
        /// </summary>
        public TcpListener Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        foreach (string reply in Execute(line))
                        {
                            byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
                            stream.Write(bytes, 0, bytes.Length);
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Runs one message and gives the reply lines of its queries.
        /// </summary>
        public string[] Execute(string line)
        {
            var replies = new System.Collections.Generic.List<string>();
            lock (sync)
            {
                foreach (string part in line.Trim('\r', '\n').Split(';'))
                {
                    string command = part.Trim();
                    if (command.Length == 0)
                        continue;
                    int space = command.IndexOf(' ');
                    string header = (space < 0 ? command : command.Substring(0, space)).TrimStart(':').ToUpperInvariant();
                    string argument = space < 0 ? "" : command.Substring(space + 1).Trim();
                    string reply = Run(header, argument);
                    if (reply != null)
                        replies.Add(reply);
                }
            }
            return replies.ToArray();
        }

        string Run(string header, string argument)
        {
            FinishCorrection();
            switch (header)
            {
                case "*IDN?":
                    return "STAND-IN,IM3536,000000000,V1.00";
                case "*ESR?":
                    int value = esr;
                    esr = 0;
                    return value.ToString(CultureInfo.InvariantCulture);
                case "ESR0?":
                    int value0 = esr0;
                    esr0 = 0;
                    return value0.ToString(CultureInfo.InvariantCulture);
                case "FREQUENCY":
                    double f;
                    if (!double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out f) || f < FreqMin || f > FreqMax)
                        esr |= 0x10;
                    else
                        frequency = f;
                    return null;
                case "FREQUENCY?":
                    return Number(frequency);
                case "LEVEL:CVOLTAGE":
                    if (!double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out cvLevel))
                        esr |= 0x10;
                    return null;
                // The reply comes from a fixed model of what Terminals names, after a flat 20 ms,
                // with the first field always 0 and the fields always Rs, X, Z and phase. The real
                // meter's status and fields follow its measurement and the PARAMETER settings.
                case "MEASURE?":
                    Thread.Sleep(MeasureMilliseconds);
                    double rs, x;
                    Impedance(out rs, out x);
                    double z = Math.Sqrt(rs * rs + x * x);
                    return "0," + Number(rs) + "," + Number(x) + "," + Number(z) + "," + Number(Math.Atan2(x, rs) * 180 / Math.PI);
                case "MONITOR?":
                    Impedance(out rs, out x);
                    double loop = Math.Sqrt((rs + SourceResistance) * (rs + SourceResistance) + x * x);
                    double current = cvLevel / loop;
                    return Number(current * Math.Sqrt(rs * rs + x * x)) + "," + Number(current);
                case "CORRECTION:OPEN":
                case "CORRECTION:SHORT":
                    string kind = header.Substring(header.IndexOf(':') + 1);
                    if (argument.ToUpperInvariant() == "ALL")
                    {
                        correcting = kind;
                        correctingWith = Terminals;
                        correctionEnd = DateTime.Now.AddMilliseconds(CorrectionMilliseconds);
                    }
                    else if (argument.ToUpperInvariant() == "CANCEL" && correcting == kind)
                        correcting = null;
                    else
                        esr |= 0x20;
                    return null;
                case "CORRECTION:OPEN:ERROR?":
                    return openError.ToString(CultureInfo.InvariantCulture);
                case "CORRECTION:SHORT:ERROR?":
                    return shortError.ToString(CultureInfo.InvariantCulture);
            }
            if (Array.IndexOf(Settings, header) < 0)
                esr |= 0x20;
            return null;
        }

        /// <summary>
        /// A compensation is seen to end only when a later command arrives, and its result rests
        /// only on the terminals at its start. The real meter finishes on its own and measures what
        /// is connected.
        /// </summary>
        void FinishCorrection()
        {
            if (correcting == null || DateTime.Now < correctionEnd)
                return;
            int error = correctingWith == correcting.ToLowerInvariant() ? 0 : 2;
            if (correcting == "OPEN")
                openError = error;
            else
                shortError = error;
            correcting = null;
            esr0 |= 0x01;
        }

        /// <summary>
        /// Series resistance and reactance of what is connected, at the set frequency.
        /// </summary>
        void Impedance(out double rs, out double x)
        {
            double w = 2 * Math.PI * frequency;
            switch (Terminals)
            {
                case "open":    // about 1 pF of stray capacitance
                    rs = 1.0E+3;
                    x = -1 / (w * 1.0E-12);
                    break;
                case "short":   // about 10 mohm and 10 nH of leads
                    rs = 0.01;
                    x = w * 1.0E-8;
                    break;
                default:        // 100 ohm in series with 1 uF
                    rs = 100.0;
                    x = -1 / (w * 1.0E-6);
                    break;
            }
        }

        static string Number(double value)
        {
            return value.ToString("0.00000E+00", CultureInfo.InvariantCulture);
        }
    }
}
