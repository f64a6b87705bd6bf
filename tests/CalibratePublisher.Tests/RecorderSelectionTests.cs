/*
 * Checks how the recorder-selection panel maps PC drives to the robot's top and bottom positions.
 * Each row's combo uses index 0 for no position, 1 for top and 2 for bottom, as the asserted file
 * text shows. Pressing Set writes the choice to both drives ini files and to the robot, and the
 * next start reads it back. Each test opens a DrivesIni scope before starting the form, and the
 * nested using blocks dispose the form first.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace CalibratePublisher.Tests
{
    public class RecorderSelectionTests
    {
        /// <summary>
        /// Rows count from 1, so row 2 is the combo named comboBoxDrive2 beside labelDrive2.
        /// </summary>
        private static ComboBox Combo(object selection, int row)
        {
            return Program.Get<ComboBox>(selection, "comboBoxDrive" + row);
        }

        [Fact]
        public void SetWritesBothDrivesIniFilesAndTheRobotsPositionsThenSetupDrivesCloses()
        {
            // setupDrives: true makes the form open on the Recorder Setup tab, as the next assert
            // checks.
            using (new DrivesIni())
            using (Form1 form = Program.Start(2, pcDrives: 3, setupDrives: true))
            {
                Assert.True(Program.Get<RibbonTabItem>(form, "ribbonTabItemRecorderSetup").Checked);
                object selection = Program.Get<object>(form, "recorderSelection1");
                // Row 3 lists PC drive 3 with its serial in parentheses.
                Assert.Equal("Drive 3 (SIMDRV0003)", Program.Text(selection, "labelDrive3"));
                Combo(selection, 2).SelectedIndex = 1;
                Combo(selection, 3).SelectedIndex = 2;
                Program.Click(selection, "buttonXSetDrives_Click");

                // Row 2 set to index 1 becomes TOP_DRIVE and row 3 set to index 2 becomes
                // BOTTOM_DRIVE, under the robot's name as section header. Both files must hold
                // this same text.
                string expected = "[Test Robot]\r\nTOP_DRIVE=SIMDRV0002\r\nBOTTOM_DRIVE=SIMDRV0003\r\n";
                Assert.Equal(expected, File.ReadAllText(DrivesIni.Publisher));
                Assert.Equal(expected, File.ReadAllText(DrivesIni.BurnService));
                var serial = new StringBuilder(64);
                // The call with 0 and 1 reads back SIMDRV0002, the serial just chosen for the top
                // position.
                form.myRobot.GetDriveSerialFromFlash(form.myRobotHandle, 0, 1, serial);
                Assert.Equal("SIMDRV0002", serial.ToString());
                using (var dialogs = new Dialogs())
                {
                    Program.Click(selection, "buttonXInfo_Click");
                    Assert.EndsWith("--------------------------------------\r\nTOP DRIVE: SIMDRV0002\r\nBOTTOM DRIVE: SIMDRV0003\r\n", dialogs.Texts[0], StringComparison.Ordinal);
                }
                // drives goes in as 10 and comes back as 2, the count the robot enumerates even
                // though three PC drives exist.
                uint drives = 10;
                Assert.Equal(0u, form.myRobot.EnumDrives(form.myRobotHandle, ref form.hDrivesPT[0], ref drives));
                Assert.Equal(2u, drives);
                // In setup-drives mode the form hides itself after Set, so this polls until it is
                // no longer visible.
                Program.Until(() => !form.Visible);
            }
        }

        [Fact]
        public void WithOnlyUsbDrivesEachRowAndItsButtonsKeepTheirOwnDrive()
        {
            // Default is a shared static settings object, so the finally block must switch the
            // option off again or later tests would see it.
            var settings = (ApplicationSettingsBase)typeof(Form1).Assembly.GetType("CalibratePublisher.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["OnlyUseUSBDrives"] = true;
            try
            {
                using (new DrivesIni())
                using (var log = new StandInLog())
                using (Form1 form = Program.Start(2, pcDrives: 3, nonUsbDrives: 1, setupDrives: true))
                {
                    object selection = Program.Get<object>(form, "recorderSelection1");
                    // With nonUsbDrives: 1, drive 1 is filtered out, so row 1 shows drive 2 and
                    // row 3 has no drive to show.
                    Assert.Equal("Drive 2 (SIMDRV0002)", Program.Text(selection, "labelDrive1"));
                    Assert.False(Program.Get<Control>(selection, "labelDrive3").Visible);
                    Program.Click(selection, "buttonXOpenClose1_Click");
                    // The tray call names drive 2, not row 1, so each row's buttons act on that
                    // row's drive.
                    Assert.Contains("PTDriveEnum_OpenCloseTray(2, open)", log.Text);
                    Combo(selection, 1).SelectedIndex = 1;
                    Combo(selection, 2).SelectedIndex = 2;
                    Program.Click(selection, "buttonXSetDrives_Click");

                    // Row 1 (SIMDRV0002) at index 1 and row 2 (SIMDRV0003) at index 2 give this
                    // text.
                    Assert.Equal("[Test Robot]\r\nTOP_DRIVE=SIMDRV0002\r\nBOTTOM_DRIVE=SIMDRV0003\r\n", File.ReadAllText(DrivesIni.Publisher));
                }
            }
            finally
            {
                settings["OnlyUseUSBDrives"] = false;
            }
        }

        [Fact]
        public void EachPositionGoesToOneDriveAndSetWaitsForTopAndBottom()
        {
            using (new DrivesIni())
            using (Form1 form = Program.Start(7, pcDrives: 4))
            {
                object selection = Program.Get<object>(form, "recorderSelection1");
                Control set = Program.Get<Control>(selection, "buttonXSetDrives");
                Combo(selection, 1).SelectedIndex = 1;
                Combo(selection, 4).SelectedIndex = 1;
                // Row 1 already holds top, so asking row 4 for top is refused and the combo falls
                // back to 0.
                Assert.Equal(0, Combo(selection, 4).SelectedIndex);
                // Set stays disabled until both top and bottom are assigned.
                Assert.False(set.Enabled);
                Combo(selection, 4).SelectedIndex = 2;
                Assert.True(set.Enabled);
                Combo(selection, 2).SelectedIndex = 2;
                // Row 4 now holds bottom, so row 2 cannot take it too.
                Assert.Equal(0, Combo(selection, 2).SelectedIndex);
                Combo(selection, 1).SelectedIndex = 0;
                Assert.False(set.Enabled);
            }
        }

        [Fact]
        public void NextStartGivesTheRobotThePositionsFromTheIniFileWithoutAsking()
        {
            using (new DrivesIni())
            {
                // A section for this robot must already exist before Start for the drives to be
                // applied without showing the setup tab.
                File.WriteAllText(DrivesIni.Publisher, "[Test Robot]\r\nTOP_DRIVE=SIMDRV0003\r\nBOTTOM_DRIVE=SIMDRV0001\r\n");
                using (Form1 form = Program.Start(5, pcDrives: 3))
                {
                    Assert.False(form.fSelectDrives);
                    Assert.True(Program.Get<RibbonTabItem>(form, "ribbonTabItemPosPRO").Checked);
                    // Handles 3 and 1 match the serials SIMDRV0003 and SIMDRV0001 read from the
                    // file.
                    Assert.Equal(3u, form.hTopOrOnlyDrive);
                    Assert.Equal(1u, form.hBottomDrive);
                }
            }
        }
    }
}
