/*
 * Checks the window patrol: which windows ShouldClose picks, that Patrol closes a real open window
 * and raises an alert, and that the patrol settings form and the calendar button behave. The
 * patrol reads three static switches in Tools.Config and the strict word list that
 * ProxyServerConsole.ReadStrictWordList builds from fendano.Config.word. Each test therefore sets
 * both before acting, and the tests that change the switches turn them off again afterwards.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using fendano.Tools;
using Xunit;

namespace fendano.Tests
{
    public class PatrolTests
    {
        /// <summary>
        /// Sets the three patrol switches together: browser windows, other windows, and whether a
        /// close raises an alert.
        /// </summary>
        private static void Switches(bool browser, bool other, bool alert)
        {
            Tools.Config.PatrolBrowser = browser;
            Tools.Config.PatrolSwitch = other;
            Tools.Config.PatrolAlert = alert;
        }

        [Fact]
        public void PatrolChoosesWindowsBySwitchClassOwnerAndWord()
        {
            TestEnv.Init();
            fendano.Config.word = "STRICTX\r\n";
            ProxyServerConsole.ReadStrictWordList();

            // With only the browser switch on, a browser class closes on the strict word in any
            // letter case. A non-browser class, a call whose third argument is true, and a title
            // without the word all stay open.
            Switches(true, false, false);
            Assert.True(Form_Patrol.ShouldClose("Chrome_WidgetWin_1", "a strictx page", false));
            Assert.False(Form_Patrol.ShouldClose("XTerm", "a STRICTX page", false));
            Assert.False(Form_Patrol.ShouldClose("IEFrame", "a STRICTX page", true));
            Assert.False(Form_Patrol.ShouldClose("IEFrame", "a clean page", false));

            // With only the other-windows switch on, the non-browser class closes and the browser
            // class does not.
            Switches(false, true, false);
            Assert.True(Form_Patrol.ShouldClose("XTerm", "a STRICTX page", false));
            Assert.False(Form_Patrol.ShouldClose("MozillaWindowClass", "a STRICTX page", false));
        }

        [Fact]
        public void PatrolClosesAWindowWithAStrictWordAndAlerts()
        {
            TestEnv.Init();
            fendano.Config.word = "STRICTX\r\n";
            ProxyServerConsole.ReadStrictWordList();
            // xmessage opens an X window whose title holds the strict word, and the process exits
            // once that window is closed.
            Process window = Process.Start("xmessage", "-title \"a STRICTX window\" patrol");
            try
            {
                int alerts = 0;
                Form_Patrol patrol = new Form_Patrol();
                patrol.AlertEvent += () => alerts++;
                // Gives the window time to appear before the first patrol.
                Thread.Sleep(1500);

                // With only the browser switch on, this window must survive. Alerts must come to
                // exactly one once the second patrol closes it.
                Switches(true, false, true);
                patrol.Patrol();
                Assert.False(window.WaitForExit(1500));

                Switches(false, true, true);
                patrol.Patrol();
                Assert.True(window.WaitForExit(5000));
                Assert.Equal(1, alerts);
            }
            finally
            {
                // Kills the window if a patrol missed it and turns every switch off for later
                // tests.
                if (!window.HasExited)
                    window.Kill();
                Switches(false, false, false);
            }
        }

        [Fact]
        public void FormPatrolStoresOnOkAndKeepsOnCancel()
        {
            TestEnv.Init();
            // PatrolAlert starts false, so a stored true can only come from the OK click.
            fendano.Config.PatrolAlert = false;
            using (FormPatrol form = new FormPatrol())
            {
                TestEnv.Field<CheckBox>(form, "chkAlert").Checked = true;
                TestEnv.Click(TestEnv.Field<Button>(form, "btnOK"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.True(fendano.Config.PatrolAlert);
            // The reopened form must load the stored true, and Cancel must not write its unchecked
            // box back.
            using (FormPatrol form = new FormPatrol())
            {
                CheckBox alert = TestEnv.Field<CheckBox>(form, "chkAlert");
                Assert.True(alert.Checked);
                alert.Checked = false;
                TestEnv.Click(TestEnv.Field<Button>(form, "btnCancel"));
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
            Assert.True(fendano.Config.PatrolAlert);
            fendano.Config.PatrolAlert = false;
        }

        [Fact]
        public void CalendarOpensAgainAfterItIsClosed()
        {
            TestEnv.Init();
            // frmCalendar hides on a user close instead of closing. The instance found by name in
            // OpenForms must therefore become visible again on the second click.
            using (ToolsPanel tools = new ToolsPanel())
            {
                TestEnv.Click(TestEnv.Field<Button>(tools, "btnSKCalendar"));
                Form calendar = Application.OpenForms["frmCalendar"];
                Assert.True(calendar.Visible);
                calendar.Close();
                Assert.False(calendar.Visible);
                TestEnv.Click(TestEnv.Field<Button>(tools, "btnSKCalendar"));
                Assert.True(calendar.Visible);
                // Hides the calendar so it does not stay on screen after the test.
                calendar.Hide();
            }
        }
    }
}
