/*
 * Drives SetPanel through its controls and checks what Save, list edits and the update check store
 * in Config, in the generated script and in Fiddler's domain lists. SetPanel reads Config when it
 * is built, so a second panel shows what the first one stored. The update test compiles a small
 * program and serves data from a local HTTP server that is set as the default proxy. It then pumps
 * the UI thread with Application.DoEvents while the downloads run.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using fendano.MyControl;
using fendano.Tools;
using Microsoft.CSharp;
using Xunit;

namespace fendano.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsRoundTripThroughSave()
        {
            TestEnv.Init();
            ScriptInjector.InitOK = true;
            Config.word = "";
            using (SetPanel panel = new SetPanel())
            {
                TestEnv.Field<CheckBox>(panel, "chkMainCloseButton").Checked = true;
                TestEnv.Field<TextBox>(panel, "txtWord").Text = "w1\r\nw2";
                // The filter checkboxes carry their Modes value in Tag. Only NoPicture is flipped,
                // so the assert holds whichever state it started in.
                foreach (CheckBox mode in TestEnv.Field<FlowLayoutPanel>(panel, "flowFilter").Controls)
                {
                    if ((Modes)mode.Tag == Modes.NoPicture)
                        mode.Checked = !mode.Checked;
                }
                panel.Save();
            }
            Assert.True(Config.MainCloseButton);
            // Save ends the last word with a line break.
            Assert.Equal("w1\r\nw2\r\n", Config.word);
            Assert.Contains("fendano_data.no_img='" + (Config.GetMode(Modes.NoPicture) ? "on" : "off") + "';", Config.js);
            using (SetPanel panel = new SetPanel())
            {
                Assert.True(TestEnv.Field<CheckBox>(panel, "chkMainCloseButton").Checked);
                Assert.Equal("w1\r\nw2\r\n", TestEnv.Field<TextBox>(panel, "txtWord").Text);
                // The box is unchecked without Save, yet Config changes, so this box stores its
                // value as soon as it changes.
                TestEnv.Field<CheckBox>(panel, "chkMainCloseButton").Checked = false;
            }
            Assert.False(Config.MainCloseButton);
        }

        [Fact]
        public void AddressListsAreStoredOnAddAndOnChange()
        {
            TestEnv.Init();
            ScriptInjector.InitOK = true;
            Config.black = "";
            using (SetPanel panel = new SetPanel())
            {
                TextBox box = TestEnv.Field<TextBox>(panel, "txtBlack");
                Button add = TestEnv.Field<Button>(panel, "btnAddBlack");
                // Blank input shows one message and leaves the black list empty.
                box.Text = "  ";
                Assert.Equal(1, TestEnv.AnswerMessageBoxes(() => TestEnv.Click(add)));
                Assert.Equal("", Config.black);

                box.Text = "www.bad.test";
                TestEnv.Click(add);
                // Adding stores the entry with a line break, and the domain shows up in Fiddler's
                // user black domains.
                Assert.Equal("www.bad.test\r\n", Config.black);
                Assert.Contains("bad.test", Fiddler.CONFIG.user_black_domains);

                UrlPanel list = TestEnv.Field<UrlPanel>(panel, "urlBlack");
                // The list's clear menu item empties both Config.black and the Fiddler list.
                TestEnv.Click(TestEnv.Field<ToolStripMenuItem>(list, "清空CToolStripMenuItem"));
                Assert.Equal("", Config.black);
                Assert.Empty(Fiddler.CONFIG.user_black_domains);
            }
        }

        [Fact]
        public void CheckUpdateFetchesTheDataFilesAndTheNewVersionAndStartsTheUpdate()
        {
            TestEnv.Init();
            ScriptInjector.InitOK = true;
            File.Delete(Upgrade.UpgradeFileName);
            // The served update program: a tiny .NET program that writes a file.
            string ran = Path.Combine(TestEnv.Dir, "update-ran.txt");
            string app = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N") + ".exe");
            File.Delete(ran);
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = app },
                "class P { static void Main() { System.IO.File.WriteAllText(@\"" + ran + "\", \"ran\"); } }");
            Assert.Empty(built.Errors);
            // The data index names two data files, but only black_domain.txt is served at first,
            // so the black_tieba.txt download fails.
            Dictionary<string, byte[]> served = new Dictionary<string, byte[]>
            {
                { "/soft_data/upgrade_data.txt", Encoding.UTF8.GetBytes("0\tsource\\web_file\tblack_domain.txt\t3\thttp://updates.example/soft_data/black_domain.txt\r\n0\tsource\\web_file\tblack_tieba.txt\t3\thttp://updates.example/soft_data/black_tieba.txt\r\n") },
                { "/soft_data/black_domain.txt", Encoding.UTF8.GetBytes("# black\r\nfrom-update.test\r\n") },
                { "/soft_update/Update.txt", Encoding.UTF8.GetBytes("[UpdateInfo]\r\nVersion=9.0.0.0\r\nUpdateDescription=new\r\nUpdateApp=http://updates.example/soft_update/update.exe\r\n") },
            };
            int port = TestEnv.Serve(served, "text/plain");
            // The previous default proxy is kept so the finally block can restore it. Until then,
            // requests to any host reach the local server.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // The update hosts are reached through a proxy setting that points at this machine.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            try
            {
                using (SetPanel panel = new SetPanel())
                {
                    TestEnv.Click(TestEnv.Field<Button>(panel, "btnCheckUpdate"));
                    Assert.Contains("9.0.0.0", TestEnv.Field<Label>(panel, "lblServer").Text);
                    Button start = TestEnv.Field<Button>(panel, "btnStartUpdate");
                    // Not served yet: the download fails and its error is shown.
                    Assert.Equal(1, TestEnv.AnswerMessageBoxes(() =>
                    {
                        TestEnv.Click(start);
                        for (int i = 0; i < 30; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                    }));
                    Assert.False(File.Exists(ran));
                    // The data file that failed to download comes at the next check.
                    Assert.Equal("", Config.black_tieba);
                    served["/soft_data/black_tieba.txt"] = Encoding.UTF8.GetBytes("forum\r\n");
                    TestEnv.Click(TestEnv.Field<Button>(panel, "btnCheckUpdate"));
                    // The second check fetches black_tieba.txt and stores its entry
                    // EDCode-encoded.
                    Assert.Equal(EDCode.Encode("forum") + "\r\n", Config.black_tieba);
                    Config.black_tieba = "";
                    served["/soft_update/update.exe"] = File.ReadAllBytes(app);
                    TestEnv.Click(start);
                    // Waits up to 30 seconds (300 rounds of 100 ms) for the update program to
                    // write its marker.
                    for (int i = 0; i < 300 && !File.Exists(ran); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                }
                Assert.True(File.Exists(ran));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
            // The stored black domain file keeps the domain encoded, one per line, and leaves out
            // the # line. The served version sets NeedUpdate, and the domain reaches Fiddler's
            // black domains.
            Assert.Equal(EDCode.Encode("from-update.test") + "\r\n", File.ReadAllText(Config.web_black_domain_FileName));
            Assert.True(SoftUpdate.NeedUpdate);
            Assert.Contains("from-update.test", Fiddler.CONFIG.black_domains);
            File.Delete(Config.web_black_domain_FileName);
        }
    }
}
