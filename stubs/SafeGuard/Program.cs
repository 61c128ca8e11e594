// Stand-in for SafeGuard.exe, the guard program that FrmMain.StartGuard starts beside itself with
// the program's name. It binds a free UDP port on 127.0.0.1, writes it to Setup.ini [SafeGuard]
// Port in its folder (where FrmMain reads it), and exits when it receives "close".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SafeGuard
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // FrmMain starts this program as "folder\SafeGuard.exe"; under Mono the backslash is
                // no separator, so the folder is taken from that path.
                string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
                string ini = Path.Combine(folder, "Setup.ini");
                List<string> lines = new List<string>();
                bool guardSection = false;
                foreach (string line in File.Exists(ini) ? File.ReadAllLines(ini) : new string[0])
                {
                    if (line.StartsWith("["))
                        guardSection = line.Trim().Equals("[SafeGuard]", StringComparison.OrdinalIgnoreCase);
                    if (!guardSection)
                        lines.Add(line);
                }
                lines.Add("[SafeGuard]");
                lines.Add("Port=" + ((IPEndPoint)udp.Client.LocalEndPoint).Port);
                File.WriteAllLines(ini, lines);
                IPEndPoint from = null;
                while (Encoding.Default.GetString(udp.Receive(ref from)) != "close")
                {
                }
            }
        }
    }
}
