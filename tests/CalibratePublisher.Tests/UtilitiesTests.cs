/*
 * Drives the utilities tab and the disc-switch offset dialog, then checks the values written into
 * the robot's status block. It also checks how the drives ini file is edited.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CalibratePublisher.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void RestoreFactoryDefaultsOnYesBringsTheOffsetsBackTo0()
        {
            using (Form1 form = Program.Start(5))
            {
                object positions = Program.Get<object>(form, "dpproPositions2");
                // Two Printer Left clicks followed by Set leave 2 in status byte 72, as the first
                // assert shows.
                Program.Click(positions, "buttonXPrinterLeft_Click", 2);
                Program.Click(positions, "buttonXSetPrinter_Click");
                Program.OpenTab(form, "Utilites");
                object utilities = Program.Get<object>(form, "utilites1");

                using (var dialogs = new Dialogs(DialogResult.No))
                {
                    Program.Click(utilities, "buttonXResetDefaults_Click");
                }
                // Answering No keeps the offset, so byte 72 still holds 2.
                Assert.Equal(2, Program.StatusBlock(form)[72]);
                using (var dialogs = new Dialogs(DialogResult.Yes))
                {
                    Program.Click(utilities, "buttonXResetDefaults_Click");
                    // Yes shows a confirmation and then a result message, in that order.
                    Assert.Equal(new[] { form.GetString("fUtilitesResetDefMsg"), form.GetString("fUtilitesResetDefResultMsg") }, dialogs.Texts);
                }
                Assert.Equal(0, Program.StatusBlock(form)[72]);
                Program.OpenTab(form, "PosPRO");
                Assert.Equal("0", Program.Text(positions, "labelPrinterValue"));
            }
        }

        [Theory]
        [InlineData(6, 59)]
        [InlineData(4, 80)]
        [InlineData(7, 76)]
        public void DiscSwitchOffsetStepsWithin0To255AndShowsTheValueSet(int type, int statusByte)
        {
            using (Form1 form = Program.Start(type))
            using (var dialog = new FormDiscSwitchOffset())
            {
                dialog.SetMainForm(form);
                // The load handler is invoked directly after SetMainForm so that it can read the
                // current offset from the form.
                Program.Click(dialog, "FormDiscSwitchOffset_Load");
                // Up lowers the value and stops at 0, while Down raises it and stops at 255.
                Program.Click(dialog, "buttonXUp_Click");
                Assert.Equal("0", Program.Text(dialog, "labelValue"));
                Program.Click(dialog, "buttonXDown_Click", 300);
                Assert.Equal("255", Program.Text(dialog, "labelValue"));
                Program.Click(dialog, "buttonXUp_Click");
                Program.Click(dialog, "buttonXSet_Click");

                // One Up from 255 gives 254, which Set writes and the label keeps.
                Assert.Equal(254, Program.StatusBlock(form)[statusByte]);
                Assert.Equal("254", Program.Text(dialog, "labelValue"));
            }
        }

        [Fact]
        public void ResetDriveLocationsEmptiesTheRobotsSectionOfAnExistingDrivesIniOnly()
        {
            using (new DrivesIni())
            using (var log = new StandInLog())
            using (Form1 form = Program.Start(2))
            {
                File.WriteAllText(DrivesIni.Publisher, "[Other Robot]\r\nTOP_DRIVE=A\r\n[Test Robot]\r\nTOP_DRIVE=SIMDRV0001\r\nBOTTOM_DRIVE=SIMDRV0002\r\n");
                Program.Click(Program.Get<object>(form, "utilites1"), "buttonXResetDriveLocations_Click");

                // Only the lines under this robot's header are removed; the header and the other
                // robot's section stay.
                Assert.Equal("[Other Robot]\r\nTOP_DRIVE=A\r\n[Test Robot]\r\n", File.ReadAllText(DrivesIni.Publisher));
                // The burn service file did not exist, and the reset does not create it.
                Assert.False(File.Exists(DrivesIni.BurnService));
                Assert.Contains("PTRobot_SystemAction(1, 0x8)", log.Text);
            }
        }
    }
}
