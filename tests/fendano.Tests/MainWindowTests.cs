/*
 * Drives the main window, the round button painter and the unlock dialog through their controls,
 * then checks what they leave in the INI file, in Config and in the generated script. Config is
 * static and shared between tests, so each test calls TestEnv.Init and then sets every value it
 * relies on. Controls are reached by their private field names through TestEnv.Field and pressed
 * with TestEnv.Click. TestEnv.AnswerMessageBoxes runs an action and returns how many message boxes
 * it answered.
 */
using System.Drawing;
using System.Windows.Forms;
using fendano.MyControl;
using Xunit;

namespace fendano.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void ModeMenusSwitchChildModeAndTheTipsFlag()
        {
            TestEnv.Init();
            // The starting flags shape the later asserts: jiese tips start off, yet the script
            // still shows them on after the 修身 click, and the 普通 click then turns them off.
            Config.SetMode(Modes.jiese_tips_mode, false);
            Config.SetMode(Modes.xiushen_tips_mode, false);
            Config.SetMode(Modes.jiese_SKCalendar, true);
            Config.SetMode(Modes.Auto_xiushen_tips_mode, true);
            ScriptInjector.InitOK = true;
            using (FrmMain frm = new FrmMain())
            {
                TestEnv.Click(TestEnv.Field<ToolStripMenuItem>(frm, "戒色模式JToolStripMenuItem"));
                // child_mode in the proxy config file is 1 only after the 戒色 item is clicked; the
                // 修身 and 普通 items both leave 0.
                Assert.Equal("1", INI.ReadIni("Option", "child_mode", Config.ProxyConfigFileName));
                Assert.Contains("fendano_data.jiese_tips_mode='on';", Config.js);
                Assert.True(TestEnv.Field<ToolStripMenuItem>(frm, "tray戒色模式ToolStripMenuItem").Checked);

                // A click on the tray item must also check the matching main-menu item and uncheck
                // the other tray item, so the two menus stay in step.
                TestEnv.Click(TestEnv.Field<ToolStripMenuItem>(frm, "tray修身模式ToolStripMenuItem"));
                Assert.Equal("0", INI.ReadIni("Option", "child_mode", Config.ProxyConfigFileName));
                Assert.Contains("fendano_data.jiese_tips_mode='on';", Config.js);
                Assert.True(TestEnv.Field<ToolStripMenuItem>(frm, "修身模式BToolStripMenuItem").Checked);
                Assert.False(TestEnv.Field<ToolStripMenuItem>(frm, "tray戒色模式ToolStripMenuItem").Checked);

                TestEnv.Click(TestEnv.Field<ToolStripMenuItem>(frm, "普通模式PToolStripMenuItem"));
                Assert.Equal("0", INI.ReadIni("Option", "child_mode", Config.ProxyConfigFileName));
                Assert.Contains("fendano_data.jiese_tips_mode='off';", Config.js);
            }
        }

        [Fact]
        public void RoundButtonsArePaintedPressedAndDisabled()
        {
            // For both styles, the pixel at (5,5), just inside the corner of the 100x30 rectangle,
            // must not be white after drawing.
            foreach (buttonStyle style in new[] { buttonStyle.ButtonPressed, buttonStyle.Disabled })
            {
                using (Bitmap bitmap = new Bitmap(100, 30))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    Util_GDI.DrawRoundButton("OK", g, new Rectangle(0, 0, 100, 30), style);
                    Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
                }
            }
        }

        [Fact]
        public void UnlockTakesOnlyTheRightPassword()
        {
            TestEnv.Init();
            // Config.Password is shared static state, so the finally block sets it back to empty
            // whatever the asserts do.
            try
            {
                Config.Password = "secret";
                using (FrmUnLock frm = new FrmUnLock())
                {
                    TextBox password = TestEnv.Field<TextBox>(frm, "txtPassword");
                    Button ok = TestEnv.Field<Button>(frm, "btnOK");
                    password.Text = "wrong";
                    // A wrong password shows exactly one message box and leaves VerifyPassword
                    // false. The right one shows none, sets VerifyPassword and closes the dialog
                    // with OK.
                    Assert.Equal(1, TestEnv.AnswerMessageBoxes(() => TestEnv.Click(ok)));
                    Assert.False(frm.VerifyPassword);

                    password.Text = "secret";
                    Assert.Equal(0, TestEnv.AnswerMessageBoxes(() => TestEnv.Click(ok)));
                    Assert.True(frm.VerifyPassword);
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                }

                // With no stored password, any typed text is refused with one message, while an
                // empty box is accepted.
                Config.Password = "";
                using (FrmUnLock frm = new FrmUnLock())
                {
                    TextBox password = TestEnv.Field<TextBox>(frm, "txtPassword");
                    password.Text = "secret";
                    Assert.Equal(1, TestEnv.AnswerMessageBoxes(() => TestEnv.Click(TestEnv.Field<Button>(frm, "btnOK"))));
                    password.Text = "";
                    TestEnv.Click(TestEnv.Field<Button>(frm, "btnOK"));
                    Assert.True(frm.VerifyPassword);
                }
            }
            finally
            {
                Config.Password = "";
            }
        }
    }
}
