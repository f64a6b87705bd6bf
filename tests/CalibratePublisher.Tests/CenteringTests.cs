using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CalibratePublisher.Tests
{
    public class CenteringTests
    {
        [Fact]
        public void ManualSetValuesReplacesTheRobotsOffsets()
        {
            using (var dialogs = new Dialogs())
            using (Form1 form = Program.Start(2))
            {
                object centering = Program.Get<object>(form, "centering1");
                Program.Click(centering, "buttonXCenterNoCal_Click");
                Program.Click(centering, "buttonXVertUp_Click", 5);
                Program.Click(centering, "buttonXHorzRight_Click", 2);
                Program.Click(centering, "buttonXSetCenterValues_Click");
                Program.Click(centering, "buttonXCenterNoCal_Click");
                Program.Click(centering, "buttonXVertDown_Click");
                Program.Click(centering, "buttonXSetCenterValues_Click");

                Assert.Equal(4, (sbyte)Program.Status2(form).dwVerticalOffset);
                Assert.Equal(-2, (sbyte)Program.Status2(form).dwHorizontalOffset);
                Assert.Equal("4", Program.Text(centering, "labelVertValue"));
                Assert.Equal("-2", Program.Text(centering, "labelHorzValue"));
                Assert.Equal(new[] { form.GetString("fCenterUpdateSuccess"), form.GetString("fCenterUpdateSuccess") }, dialogs.Texts);
            }
        }

        [Fact]
        public void SetValuesAfterCalibrationAddsToTheRobotsOffsets()
        {
            using (var dialogs = new Dialogs())
            using (Form1 form = Program.Start(6))
            {
                object centering = Program.Get<object>(form, "centering1");
                Program.Click(centering, "buttonXCenterNoCal_Click");
                Program.Click(centering, "buttonXVertDown_Click", 3);
                Program.Click(centering, "buttonXHorzLeft_Click", 7);
                Program.Click(centering, "buttonXSetCenterValues_Click");

                Program.Call(centering, "ShowSetValues", true, true);
                Assert.Equal("0", Program.Text(centering, "labelVertValue"));
                Program.Click(centering, "buttonXVertUp_Click", 5);
                Program.Click(centering, "buttonXHorzRight_Click", 2);
                Program.Click(centering, "buttonXSetCenterValues_Click");

                Assert.Equal(2, (sbyte)Program.Status2(form).dwVerticalOffset);
                Assert.Equal(5, (sbyte)Program.Status2(form).dwHorizontalOffset);
                Assert.Equal("0", Program.Text(centering, "labelVertValue"));
                Assert.Equal("0", Program.Text(centering, "labelHorzValue"));
                Assert.Equal(form.GetString("fCenterUpdateSuccess"), dialogs.Texts[1]);
            }
        }

        [Theory]
        [InlineData(4, @"\3\Brv2_CnL.prn", @"\3\Brv2_CnF.prn")]
        [InlineData(7, @"\3\PT_Ct1PR.prn", @"\3\PT_Ct2PR.prn")]
        [InlineData(6, @"\3\PT_Ct1se.prn", @"\3\PT_Ct2se.prn")]
        public void CalibrationPrintsTheFamilysPatternsFromThePrinterDriverFolder(int type, string first, string second)
        {
            using (var log = new StandInLog())
            using (var dialogs = new Dialogs())
            using (Form1 form = Program.Start(type))
            {
                Program.OpenTab(form, "CenterDisc");
                object centering = Program.Get<object>(form, "centering1");
                Control start = Program.Get<Control>(centering, "buttonXCenterStart");
                var changedOn = new List<Thread>();
                start.EnabledChanged += (sender, e) => changedOn.Add(Thread.CurrentThread);
                Program.Get<Control>(centering, "panelExSetValues").VisibleChanged += (sender, e) => changedOn.Add(Thread.CurrentThread);
                Program.Click(centering, "buttonXCenterStart_Click");
                Assert.False(start.Enabled);
                Program.Until(() => dialogs.Texts.Length == 1 && start.Enabled);

                string folder = @"C:\Windows\System32\spool\drivers\W32X86";
                Assert.Contains("PrintFile(1, \"" + folder + first + "\"", log.Text);
                Assert.Contains("PrintFile(1, \"" + folder + second + "\"", log.Text);
                Assert.True(log.Text.IndexOf(first) < log.Text.IndexOf(second));
                Assert.Equal(new[] { form.GetString("fCenterMsgTitle") }, dialogs.Texts);
                Assert.True(Program.Get<Control>(centering, "panelExSetValues").Visible);
                Assert.Equal("0", Program.Text(centering, "labelHorzValue"));
                Assert.Equal(3, changedOn.Count);
                Assert.All(changedOn, thread => Assert.Same(Thread.CurrentThread, thread));
            }
        }
    }
}
