/*
 * Runs the robotic test panel, whose loop runs on a background worker thread, and checks its work
 * by counting robot calls in the log text. Each test starts the loop, waits on nDiscsComplete,
 * stops it or lets an error end it, then compares the call counts and the drive numbers in the
 * log. It also checks that the Start button is re-enabled on the UI thread.
 */
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CalibratePublisher.Tests
{
    public class RoboticTestTests
    {
        private static int Count(string log, string call)
        {
            // Regex.Escape makes the parentheses in call names literal, and the result is the
            // number of non-overlapping matches.
            return Regex.Matches(log, Regex.Escape(call)).Count;
        }

        [Fact]
        public void RunCountsItsPassesOnTheOnlyDriveAndStopsWhenAsked()
        {
            using (var log = new StandInLog())
            using (Form1 form = Program.Start(6))
            {
                Program.OpenTab(form, "RoboticsTest");
                object test = Program.Get<object>(form, "roboticTest1");
                Control start = Program.Get<Control>(test, "buttonXRoboticsStartTest");
                Thread enabledOn = null;
                // The handler records the thread that re-enables Start, so the assert at the end
                // can confirm it is the UI thread.
                start.EnabledChanged += (sender, e) => enabledOn = Thread.CurrentThread;
                Program.Click(test, "buttonXRoboticsStartTest_Click");
                Assert.False(start.Enabled);
                Assert.True(Program.Get<Thread>(test, "m_WorkerThread").IsBackground);
                Program.Until(() => Program.Get<int>(test, "nDiscsComplete") >= 2);
                Program.Click(test, "buttonXRoboticsStopTest_Click");
                Program.Until(() => start.Enabled);

                int passes = Program.Get<int>(test, "nDiscsComplete");
                // Stop can land after an unload but before the counter is raised, so the unload
                // count may exceed passes by one.
                Assert.InRange(Count(log.Text, "PTRobot_UnLoadPrinter("), passes, passes + 1);
                // Every unload is paired with one load into drive 1, and the later assert checks
                // that drive 2 never appears.
                Assert.Equal(Count(log.Text, "PTRobot_UnLoadPrinter("), Count(log.Text, "PTRobot_LoadDrive(1, drive 1,"));
                Assert.Equal(0, Count(log.Text, "drive 2"));
                // Stopping clears any system error with this call.
                Assert.Contains("PTRobot_KillSystemError(1, 0)", log.Text);
                Assert.Equal(form.GetString("fRoboticsIdle"), Program.Get<string>(test, "sStatus"));
                Assert.False(Program.Get<Control>(test, "buttonXRoboticsStopTest").Enabled);
                Assert.Same(Thread.CurrentThread, enabledOn);
                Assert.False(Program.Get<System.Windows.Forms.Timer>(test, "timer1").Enabled);
            }
        }

        [Fact]
        public void TwoDriveLoopAlternatesTopAndBottomDrive()
        {
            using (var log = new StandInLog())
            using (Form1 form = Program.Start(2))
            {
                object test = Program.Get<object>(form, "roboticTest1");
                Control start = Program.Get<Control>(test, "buttonXRoboticsStartTest");
                Thread enabledOn = null;
                start.EnabledChanged += (sender, e) => enabledOn = Thread.CurrentThread;
                Program.Click(test, "buttonXRoboticsStartTest_Click");
                Program.Until(() => Program.Get<int>(test, "nDiscsComplete") >= 3);
                Program.Click(test, "buttonXRoboticsStopTest_Click");
                Program.Until(() => start.Enabled);
                Assert.Same(Thread.CurrentThread, enabledOn);

                // The capture holds one digit, enough for the drive handles this robot reports.
                MatchCollection loads = Regex.Matches(log.Text, @"PTRobot_LoadDrive\(1, drive (\d)");
                for (int i = 0; i < loads.Count; i++)
                {
                    // Even-numbered loads go to the top drive and odd-numbered ones to the bottom.
                    // For example, loads 0, 1 and 2 go to top, bottom, top.
                    Assert.Equal(i % 2 == 0 ? form.hTopOrOnlyDrive : form.hBottomDrive, uint.Parse(loads[i].Groups[1].Value));
                }
                Assert.Contains("PTRobot_LoadPrinterFromDrive(1, drive " + form.hBottomDrive + ")", log.Text);
                Assert.NotEqual(form.hTopOrOnlyDrive, form.hBottomDrive);
            }
        }

        [Fact]
        public void RobotErrorShowsItsTextAndCancelEndsTheRun()
        {
            using (var log = new StandInLog())
            using (var dialogs = new Dialogs(DialogResult.Cancel))
            using (Form1 form = Program.Start(1, discs: 2))
            {
                object test = Program.Get<object>(form, "roboticTest1");
                Program.Click(test, "buttonXRoboticsStartTest_Click");
                Program.Until(() => dialogs.Texts.Length == 1 && Program.Get<Control>(test, "buttonXRoboticsStartTest").Enabled);

                // With discs: 2, the third pick finds the input bin empty and the robot's error
                // text is shown.
                Assert.Equal("The input bin is empty", dialogs.Texts[0]);
                Assert.Equal(2, Program.Get<int>(test, "nDiscsComplete"));
                // The system action is sent before the error is cleared.
                Assert.True(log.Text.IndexOf("PTRobot_SystemAction(1, 0x20)") < log.Text.IndexOf("PTRobot_KillSystemError(1, 0)"));
                // Three load attempts: two that completed, plus the one that hit the empty bin.
                Assert.Equal(3, Count(log.Text, "PTRobot_LoadDrive("));
            }
        }
    }
}
