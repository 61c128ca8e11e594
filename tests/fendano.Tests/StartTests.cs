/*
 * Starts the real program under mono from a copy of the test folder, with the Setup.ini from the
 * source tree, and checks its web server, generated files, guard and window from outside. The
 * constructor deletes proxy.pac and param.js, so their return shows that the program wrote them.
 * It then waits up to 30 seconds for proxy.pac and the guard's port in Setup.ini. xUnit builds a
 * new instance for each test, so each test gets its own folder and process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace fendano.Tests
{
    /// <summary>
    /// The program started as a user starts it, from a copy of its folder.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "fendano-" + Guid.NewGuid().ToString("N"));
        private readonly Process program;

        public StartTests()
        {
            Copy(TestEnv.Dir, folder);
            // Setup.ini is taken from the source tree, five levels above the test folder, and
            // replaces the copied one.
            File.WriteAllText(Path.Combine(folder, "Setup.ini"), File.ReadAllText(Path.Combine(TestEnv.Dir, "..", "..", "..", "..", "..", "src", "fendano", "Setup.ini")));
            File.Delete(Path.Combine(folder, "www", "proxy.pac"));
            File.Delete(Path.Combine(folder, "www", "js_inject", "param.js"));
            program = Run("");
            // The wait gives up after 300 rounds of 100 ms without failing; the tests' own asserts
            // report a start that never finished.
            for (int i = 0; i < 300 && !(File.Exists(Path.Combine(folder, "www", "proxy.pac")) && GuardPort != ""); i++)
                Thread.Sleep(100);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        private Process Run(string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "反黄之盾.exe " + args) { WorkingDirectory = folder, UseShellExecute = false };
            // A user registry of its own, empty as on a machine that never ran the program.
            info.EnvironmentVariables["HOME"] = folder;
            return Process.Start(info);
        }

        private string GuardPort
        {
            // Empty until the guard has written its port into the copy's Setup.ini.
            get { return INI.ReadIni("SafeGuard", "Port", Path.Combine(folder, "Setup.ini")); }
        }

        public void Dispose()
        {
            if (!program.HasExited)
                program.Kill();
            if (GuardPort != "")
                new System.Net.Sockets.UdpClient().Send(new byte[] { 99, 108, 111, 115, 101 }, 5, "127.0.0.1", int.Parse(GuardPort));
        }

        [Fact]
        public void StartOpensTheWindowTheServersAndTheGuard()
        {
            // Port 809 is fixed, and the query string must not change which file is served.
            Assert.Contains("FindProxyForURL", new WebClient { Proxy = null }.DownloadString("http://127.0.0.1:809/proxy.pac"));
            Assert.Contains("FindProxyForURL", new WebClient { Proxy = null }.DownloadString("http://127.0.0.1:809/proxy.pac?t=1"));
            // A file that even root may not read ends its request, not the program.
            Process.Start("ln", "-s /proc/sys/vm/drop_caches " + Path.Combine(folder, "www", "denied.html")).WaitForExit();
            try
            {
                // The request may fail with WebException. What counts is that the program is still
                // running half a second later.
                new WebClient { Proxy = null }.DownloadString("http://127.0.0.1:809/denied.html");
            }
            catch (WebException)
            {
            }
            Thread.Sleep(500);
            Assert.False(program.HasExited);
            Assert.Contains("fendano_data.key_words", File.ReadAllText(Path.Combine(folder, "www", "js_inject", "param.js")));
            Assert.NotEqual("", GuardPort);
            // The window list from xwininfo must include a window titled 净网卫士.
            Process tree = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.Contains("\"净网卫士\"", tree.StandardOutput.ReadToEnd());

            // A second start must exit on its own with code 0 within 20 seconds and leave the
            // first program running.
            Process second = Run("");
            Assert.True(second.WaitForExit(20000));
            Assert.Equal(0, second.ExitCode);
            Assert.False(program.HasExited);
        }

        [Fact]
        public void UninstallTellsTheRunningProgramToExit()
        {
            Assert.False(program.HasExited);
            // Starting with the argument u must end both this process and the running program
            // within 20 seconds.
            Process uninstall = Run("u");
            Assert.True(uninstall.WaitForExit(20000));
            Assert.True(program.WaitForExit(20000));
        }
    }
}
