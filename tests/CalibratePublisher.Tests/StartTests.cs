/*
 * Starts the main window for a given robot type and checks the tabs it shows. It also checks that
 * robots which cannot be used are reported in a single dialog and the window is left hidden.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace CalibratePublisher.Tests
{
    public class StartTests
    {
        [Theory]
        [InlineData(6, "ribbonTabItemPosSE", true)]
        [InlineData(1, "ribbonTabItemPosII", false)]
        [InlineData(5, "ribbonTabItemPosPRO", true)]
        public void MainWindowOpensOnTheOffsetsTabOfTheRobotsFamily(int type, string offsetsTab, bool recorderTab)
        {
            using (Form1 form = Program.Start(type))
            {
                // Exactly one of the three offsets tabs is visible, and it is the one for the
                // robot's family.
                foreach (string tab in new[] { "ribbonTabItemPosSE", "ribbonTabItemPosII", "ribbonTabItemPosPRO" })
                {
                    Assert.Equal(tab == offsetsTab, Program.Get<RibbonTabItem>(form, tab).Visible);
                }
                Assert.Equal(recorderTab, Program.Get<RibbonTabItem>(form, "ribbonTabItemRecorderSetup").Visible);
                Assert.True(Program.Get<RibbonTabItem>(form, offsetsTab).Checked);
                Assert.True(Program.Get<RibbonTabItem>(form, offsetsTab).Panel.Visible);
                // The offsets panel is the one shown, not the utilities panel.
                Assert.False(Program.Get<RibbonTabItem>(form, "ribbonTabItemUtilites").Panel.Visible);
            }
        }

        [Theory]
        [InlineData(6, "Missing Robot", "fMainUnableToFindRobot")]
        [InlineData(3, Program.RobotName, "fMainRobotNotSupported")]
        public void RobotThatCannotBeUsedIsReportedAndTheWindowCloses(int type, string printer, string message)
        {
            using (var dialogs = new Dialogs())
            using (Form1 form = Program.Start(type, printer))
            {
                Assert.Equal(new[] { form.GetString(message) }, dialogs.Texts);
                Assert.False(form.Visible);
            }
        }
    }
}
