/*
 * Provides a utility panel that sends fixed eight-byte commands to the printer through the host
 * Form1, clears stored drive locations, opens the disc switch offset dialog and switches the
 * interface language. Every action goes through mainForm, so SetMainForm must run before any
 * button is used. Each printer command is seven bytes followed by their one-byte sum, written with
 * WriteBytesToPrinter and followed by WaitForIdle. Language changes go from the combo box to
 * mainForm.SetLanguage, and UpdateStrings reloads button texts and tooltips.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace CalibratePublisher
{
	/// <summary>
	/// Summary description for Utilites.
	/// </summary>
	public class Utilites : System.Windows.Forms.UserControl
	{
		private DevComponents.DotNetBar.ButtonX buttonXResetDefaults;
		private DevComponents.DotNetBar.ButtonX buttonXLastDiscCAL;
		private DevComponents.DotNetBar.ButtonX buttonXResetSystem;
		/// <summary>
		/// Host form that supplies strings, robot info and printer I/O; it is null until
		/// SetMainForm runs, and every handler dereferences it.
		/// </summary>
		private Form1 mainForm;
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		private DevComponents.DotNetBar.ButtonX buttonXResetDriveLocations;
		private DevComponents.DotNetBar.ButtonX buttonXDiscSwitchOffset;
		private DevComponents.DotNetBar.LabelX labelXLang;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExLang;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Win32 call that replaces every key in the named INI section with the given string; here
		/// it is passed an empty string to clear the section.
		/// </summary>
		[DllImport("KERNEL32.DLL", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
		public static extern bool WritePrivateProfileSection(string lpAppName, string
			lpString, string lpFileName);

		public Utilites()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// The host is stored first because setting SelectedIndex raises SelectedIndexChanged,
		/// whose handler calls mainForm.SetLanguage; the index is only valid once Utilites_Load has
		/// filled the list.
		/// </summary>
		public void SetMainForm( Form1 myForm ) {
			mainForm = myForm;
			comboBoxExLang.SelectedIndex = (int)mainForm.CurrentLang;
			UpdateStrings();
		}

		/// <summary>
		/// Shows the drive reset button when the robot reports at least one drive, but never hides
		/// it.
		/// </summary>
		public void SetRobot() {
			if (mainForm.myRobotInfo.dwNumDrives>=1) {
				buttonXResetDriveLocations.Show();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.buttonXResetDefaults = new DevComponents.DotNetBar.ButtonX();
			this.buttonXLastDiscCAL = new DevComponents.DotNetBar.ButtonX();
			this.buttonXResetSystem = new DevComponents.DotNetBar.ButtonX();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			this.buttonXResetDriveLocations = new DevComponents.DotNetBar.ButtonX();
			this.buttonXDiscSwitchOffset = new DevComponents.DotNetBar.ButtonX();
			this.labelXLang = new DevComponents.DotNetBar.LabelX();
			this.comboBoxExLang = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.SuspendLayout();
			//
			// buttonXResetDefaults
			//
			this.buttonXResetDefaults.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXResetDefaults.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXResetDefaults.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXResetDefaults.Location = new System.Drawing.Point(8, 80);
			this.buttonXResetDefaults.Name = "buttonXResetDefaults";
			this.buttonXResetDefaults.Size = new System.Drawing.Size(208, 56);
			this.buttonXResetDefaults.TabIndex = 23;
			this.buttonXResetDefaults.Text = "Restore Factory Defaults";
			this.buttonXResetDefaults.Click += new System.EventHandler(this.buttonXResetDefaults_Click);
			//
			// buttonXLastDiscCAL
			//
			this.buttonXLastDiscCAL.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXLastDiscCAL.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXLastDiscCAL.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXLastDiscCAL.Location = new System.Drawing.Point(8, 8);
			this.buttonXLastDiscCAL.Name = "buttonXLastDiscCAL";
			this.buttonXLastDiscCAL.Size = new System.Drawing.Size(208, 56);
			this.buttonXLastDiscCAL.TabIndex = 21;
			this.buttonXLastDiscCAL.Text = "Calibrate last Disc";
			this.buttonXLastDiscCAL.Click += new System.EventHandler(this.buttonXLastDiscCAL_Click);
			//
			// buttonXResetSystem
			//
			this.buttonXResetSystem.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXResetSystem.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXResetSystem.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXResetSystem.Location = new System.Drawing.Point(8, 152);
			this.buttonXResetSystem.Name = "buttonXResetSystem";
			this.buttonXResetSystem.Size = new System.Drawing.Size(208, 56);
			this.buttonXResetSystem.TabIndex = 25;
			this.buttonXResetSystem.Text = "Reset System";
			this.buttonXResetSystem.Click += new System.EventHandler(this.buttonXResetSystem_Click);
			//
			// superTooltip1
			//
			this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.superTooltip1.LicenseKey = "<DOTNETBAR-LICENSE-KEY>";
			this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
			//
			// buttonXResetDriveLocations
			//
			this.buttonXResetDriveLocations.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXResetDriveLocations.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXResetDriveLocations.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXResetDriveLocations.Location = new System.Drawing.Point(240, 8);
			this.buttonXResetDriveLocations.Name = "buttonXResetDriveLocations";
			this.buttonXResetDriveLocations.Size = new System.Drawing.Size(208, 56);
			this.buttonXResetDriveLocations.TabIndex = 26;
			this.buttonXResetDriveLocations.Text = "Reset Drive Locations";
			this.buttonXResetDriveLocations.Click += new System.EventHandler(this.buttonXResetDriveLocations_Click);
			//
			// buttonXDiscSwitchOffset
			//
			this.buttonXDiscSwitchOffset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXDiscSwitchOffset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXDiscSwitchOffset.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXDiscSwitchOffset.Location = new System.Drawing.Point(240, 80);
			this.buttonXDiscSwitchOffset.Name = "buttonXDiscSwitchOffset";
			this.buttonXDiscSwitchOffset.Size = new System.Drawing.Size(208, 56);
			this.buttonXDiscSwitchOffset.TabIndex = 27;
			this.buttonXDiscSwitchOffset.Text = "Set Disc Switch Offset";
			this.buttonXDiscSwitchOffset.Click += new System.EventHandler(this.buttonXDiscSwitchOffset_Click);
			//
			// labelXLang
			//
			this.labelXLang.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelXLang.Location = new System.Drawing.Point(240, 152);
			this.labelXLang.Name = "labelXLang";
			this.labelXLang.Size = new System.Drawing.Size(75, 23);
			this.labelXLang.TabIndex = 28;
			this.labelXLang.Text = "Language";
			//
			// comboBoxExLang
			//
			this.comboBoxExLang.DisplayMember = "Text";
			this.comboBoxExLang.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxExLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExLang.FormattingEnabled = true;
			this.comboBoxExLang.Location = new System.Drawing.Point(261, 178);
			this.comboBoxExLang.Name = "comboBoxExLang";
			this.comboBoxExLang.Size = new System.Drawing.Size(186, 21);
			this.comboBoxExLang.TabIndex = 29;
			this.comboBoxExLang.SelectedIndexChanged += new System.EventHandler(this.comboBoxExLang_SelectedIndexChanged);
			//
			// Utilites
			//
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.comboBoxExLang);
			this.Controls.Add(this.labelXLang);
			this.Controls.Add(this.buttonXDiscSwitchOffset);
			this.Controls.Add(this.buttonXResetDriveLocations);
			this.Controls.Add(this.buttonXResetSystem);
			this.Controls.Add(this.buttonXResetDefaults);
			this.Controls.Add(this.buttonXLastDiscCAL);
			this.Name = "Utilites";
			this.Size = new System.Drawing.Size(616, 449);
			this.Load += new System.EventHandler(this.Utilites_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the restore-defaults command, then sends it only if the user answers Yes.
		/// </summary>
		private void buttonXResetDefaults_Click(object sender, System.EventArgs e) {
			byte[] CMD_Reset = new byte[8];
			byte CheckSum=0;
			int i;
			CMD_Reset[0]=27;
			CMD_Reset[1]=4;
			CMD_Reset[2]=11;
			CMD_Reset[3]=0;
			CMD_Reset[4]=0;
			CMD_Reset[5]=0;
			CMD_Reset[6]=0;
			// The checksum is the byte sum of the first seven bytes: 27 + 4 + 11 = 42, stored in
			// the last byte. Convert.ToByte would throw on a sum above 255.
			for(i=0;i<7;i++) {
				CheckSum = System.Convert.ToByte(CheckSum + CMD_Reset[i]);
			}
			CMD_Reset[7] = CheckSum;

			DialogResult r = System.Windows.Forms.MessageBox.Show(
				mainForm.GetString("fUtilitesResetDefMsg"),
				mainForm.GetString("fCommonNotice"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning				);
			if( r == DialogResult.Yes) {
				// WaitForIdle comes before the result message so that the message appears only
				// after that call returns.
				mainForm.WriteBytesToPrinter(CMD_Reset,8);
				mainForm.WaitForIdle();
				System.Windows.Forms.MessageBox.Show(
					mainForm.GetString("fUtilitesResetDefResultMsg"),
					mainForm.GetString("fCommonNotice"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning				);
			}
		}

		private void buttonXLastDiscCAL_Click(object sender, System.EventArgs e) {
			byte[] CMD_LastDiskCAL = new byte[8];
			byte CheckSum=0;

			// The listed robot types get a different confirmation text and every other type gets
			// the generic one; a No in either branch returns before anything is sent.
			if( mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII || 
				mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII || 
				mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO  ||
				mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP ||
				mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI) 
			{
				if( DialogResult.No == System.Windows.Forms.MessageBox.Show(
					mainForm.GetString("fUtilitesLastDiscIIMsgConfirm"),
					mainForm.GetString("fCommonNotice"),
					MessageBoxButtons.YesNo
					) ) {
					return;
				}
			}
			else if( DialogResult.No == System.Windows.Forms.MessageBox.Show(
				mainForm.GetString("fUtilitesLastDiscMsgConfirm"),
				mainForm.GetString("fCommonNotice"),
				MessageBoxButtons.YesNo) ) {
				return;
			}
			int i;
			CMD_LastDiskCAL[0]=27;
			CMD_LastDiskCAL[1]=4;
			CMD_LastDiskCAL[2]=10;
			CMD_LastDiskCAL[3]=CMD_LastDiskCAL[4]=CMD_LastDiskCAL[5]=CMD_LastDiskCAL[6]=0;
			// Here the sum is 27 + 4 + 10 = 41.
			for(i=0;i<7;i++) {
				CheckSum = System.Convert.ToByte(CheckSum + CMD_LastDiskCAL[i]);
			}
			CMD_LastDiskCAL[7] = CheckSum;

			mainForm.WriteBytesToPrinter(CMD_LastDiskCAL,8);
			mainForm.WaitForIdle();
		}

		/// <summary>
		/// Sends the system reset command without asking for confirmation.
		/// </summary>
		private void buttonXResetSystem_Click(object sender, System.EventArgs e) {
			byte[] CMD_SystReset = new byte[8];
			byte CheckSum=0;

			int i;
			CMD_SystReset[0]=27;
			CMD_SystReset[1]=4;
			CMD_SystReset[2]=5;
			CMD_SystReset[3]=0;
			CMD_SystReset[4]=0;
			CMD_SystReset[5]=0;
			CMD_SystReset[6]=0;
			// Here the sum is 27 + 4 + 5 = 36.
			for(i=0;i<7;i++) {
				CheckSum = System.Convert.ToByte(CheckSum + CMD_SystReset[i]);
			}
			CMD_SystReset[7] = CheckSum;

			mainForm.WriteBytesToPrinter(CMD_SystReset,8);
			mainForm.WaitForIdle();
		}

		#region >--- Update Strings ---------------------------->
		/// <summary>
		/// The tooltip title reuses the button text that was just assigned, so each text must be
		/// set before its tooltip.
		/// </summary>
		public void UpdateStrings() {
			buttonXLastDiscCAL.Text = mainForm.GetString("fUtilitesLastDisc");
			superTooltip1.SetSuperTooltip(buttonXLastDiscCAL, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXLastDiscCAL.Text, "",
				mainForm.GetString("fUtilitesLastDiscTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

			buttonXResetDefaults.Text = mainForm.GetString("fUtilitesRestoreDef");
			superTooltip1.SetSuperTooltip(buttonXResetDefaults, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXResetDefaults.Text, "",
				mainForm.GetString("fUtilitesRestoreDefTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

			buttonXResetSystem.Text = mainForm.GetString("fUtilitesReset");
			superTooltip1.SetSuperTooltip(buttonXResetSystem, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXResetSystem.Text, "",
				mainForm.GetString("fUtilitesResetTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

			buttonXResetDriveLocations.Text = mainForm.GetString("fCommonResetDrives");
			superTooltip1.SetSuperTooltip(buttonXResetDriveLocations, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXResetDriveLocations.Text, "",
				mainForm.GetString("fCommonResetDrivesTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

			buttonXDiscSwitchOffset.Text = mainForm.GetString("fDSTitle");
			superTooltip1.SetSuperTooltip(buttonXDiscSwitchOffset, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXDiscSwitchOffset.Text, "",
				mainForm.GetString("fDSMsg"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
		}

		private void buttonXResetDriveLocations_Click(object sender, System.EventArgs e) {
			// Asks for a drive reinit on the first robot handle and waits one second. It then
			// clears this robot's section, keyed by its description, in each Drives.ini under the
			// common application data folder, skipping any file that does not exist.
			mainForm.myRobot.SystemAction(mainForm.hRobots[0], (uint)PTRobot.PTRobotAction.PTACT_REINIT_DRIVES);
			System.Threading.Thread.Sleep(1000);
			string appDataPath2 = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTBurnService\\Drives.ini";
			string appDataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPublisher\\Drives.ini";
			FileInfo infile1 = new FileInfo(appDataPath2);
			if(infile1.Exists) {
				WritePrivateProfileSection(mainForm.myRobotInfo.tszRobotDesc,"",appDataPath2);
			}
			FileInfo infile = new FileInfo(appDataPath);
			if(infile.Exists) {
				WritePrivateProfileSection(mainForm.myRobotInfo.tszRobotDesc,"",appDataPath);
			}
		}

		private void buttonXDiscSwitchOffset_Click(object sender, System.EventArgs e) {
			// Opens the offset dialog modally and disposes of it once ShowDialog returns.
			FormDiscSwitchOffset myForm = new FormDiscSwitchOffset();
			myForm.SetMainForm(mainForm);
			myForm.ShowDialog();
			myForm.Dispose();
		}

		#endregion

		private void Utilites_Load(object sender, System.EventArgs e) {
			// Items are added only when the list is empty, so repeated Load events don't duplicate
			// them. Each item's position is cast directly to Languages, so this order must match
			// that enum.
			if( comboBoxExLang.Items.Count == 0 ) {
				comboBoxExLang.Items.Add ("English");
				comboBoxExLang.Items.Add ("Español" );
				comboBoxExLang.Items.Add("Deutsch" );
				comboBoxExLang.Items.Add("Français" );
				comboBoxExLang.Items.Add("Italiano" );
				comboBoxExLang.Items.Add("Polski" );
				comboBoxExLang.Items.Add("日本語" );
				comboBoxExLang.Items.Add("中文(简体)" );
				comboBoxExLang.Items.Add("한국어" );
				comboBoxExLang.Items.Add("繁體中文" );

				comboBoxExLang.Items.Add ("Czech" );
			}
		}

		private void comboBoxExLang_SelectedIndexChanged(object sender, System.EventArgs e) {
			mainForm.SetLanguage((Languages)comboBoxExLang.SelectedIndex);
		}
	}
}
