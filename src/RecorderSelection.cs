/*
 * A Windows Forms user control that lets a technician give each enumerated optical drive a
 * position and records that choice both in the robot and in two Drives.ini files under the common
 * application data folder. The positions are not used, top, bottom, or the only drive. The host
 * form is passed in through SetMainForm and holds all shared state: drive handles in hDrivesJP and
 * their count, robot handles and info, the top and bottom drive IDs already known, localized
 * strings and the fOnlySetupDrives flag. On Load the control enumerates drives through the native
 * drive-enumeration library, fills up to five rows of label, combo box and tray button, and
 * preselects positions the host already knows. The combo handlers keep each position unique and
 * enable Set only when the mapping is complete; Set writes the mapping, Reset asks the robot to
 * rebuild its map and empties the robot's INI sections, and Info shows what the INI files and the
 * robot flash hold.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents;
using DevComponents.DotNetBar;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;

namespace CalibratePublisher
{
    /// <summary>
    /// Each drive row is three controls sharing a number (labelDriveN, comboBoxDriveN,
    /// buttonXOpenCloseN), and the Set and tray handlers act on row N through hRowDrives[N-1],
    /// the host's hDrivesJP handle that Load put in that row. Combo index 0 means not in the
    /// publisher, 1 means top (or the only drive on a single-drive robot), and 2 means bottom.
    /// </summary>
    public class RecorderSelection : UserControl
    {
        #region Imports
        /// <summary>
        /// Used by the reset handler with an empty string, which replaces the named section's body
        /// so all of the robot's keys are removed from that INI file.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileSection")]
        public static extern bool WritePrivateProfileSection(
             string lpAppName,
            string lpString,
            string lpFileName);
        /// <summary>
        /// Returns the number of characters copied into lpReturnedString, not counting the
        /// terminating null; INIGetKeyValue treats 0 as no value.
        /// </summary>
        [DllImport("kernel32.DLL", EntryPoint = "GetPrivateProfileString")]
        public static extern int GetPrivateProfileString(string lpSectionName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// Writes one key under a section, creating the section if needed; SetDriveInINI does not
        /// check the returned status.
        /// </summary>
        [DllImport("kernel32.DLL", EntryPoint = "WritePrivateProfileString")]
        public static extern int WritePrivateProfileString(string lpSectionName, string lpKeyName, string lpKeyValue, string lpFileName);

        /// <summary>
        /// Called from Load with a reference to the host's first hDrivesJP element, so the native
        /// side receives the address of the array's storage and can fill consecutive handles;
        /// pnEntriesFound receives how many it reported.
        /// </summary>
        [DllImport("PTDriveEnum.dll")]
        public static extern uint PTDriveEnum_Init(ref uint pDrives, ref uint pnEntriesFound);
        /// <summary>
        /// Fills a DriveInfo for one handle; every caller here treats a return of 0 as success and
        /// skips the drive otherwise.
        /// </summary>
        [DllImport("PTDriveEnum.dll")]
        public static extern uint PTDriveEnum_GetDriveInfo(uint DriveID, ref DriveInfo pDriveInfo);

        /// <summary>
        /// Passed by reference to native code, so field order, field types and the fixed sizes
        /// below must match the native layout exactly; the ANSI charset makes the inline string
        /// buffers single-byte characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DriveInfo
        {
            public uint dwUnit;
            public uint dwType;
            public int nHost;
            public int nID;
            public char cLetter;
            /// <summary>
            /// Inline 129-character buffers held inside the struct rather than pointers; the
            /// marshaler turns each into a string ending at the first null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
            public string szDriveDescr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
            public string tszOurDescr;
            public uint driveID;
            public uint dwDriveCapabilites;
            public uint dwPrimoSDKHandle;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public uint[] dwSupportedMediaList;
            public uint dwClass;
            public uint dwBusType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string tszFirmwareVer;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string tszSerialNumBridge;
            /// <summary>
            /// tszSerialNumDrive is the value this control writes to the INI files and sends to the
            /// robot, and together with tszOurDescr it forms each row's label.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string tszSerialNumDrive;
        };
        /// <summary>
        /// The tray handlers call this twice on the same handle, first with 0 and then with 1, one
        /// second apart.
        /// </summary>
        [DllImport("PTDriveEnum.dll")]
        public static extern uint PTDriveEnum_OpenCloseTray(uint hDriveID, uint dwOpenClose);

        [DllImport("PTDriveEnum.dll")]
        public static extern uint PTDriveEnum_End();
        #endregion

        #region Member Variables

        /// <summary>
        /// Set by SetMainForm and dereferenced by Load, by every handler and by UpdateStrings, so
        /// SetMainForm must run before the control loads or any event fires.
        /// </summary>
        Form1 mainForm = null;
        /// <summary>
        /// The enumerator handle of the drive shown in each of the five rows, filled by Load.
        /// </summary>
        uint[] hRowDrives = new uint[5];

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private Label labelBotRecorderValue;

        private Label labelTitle;
        private PanelEx panelExComplexChoice;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private ComboBox comboBoxDrive1;
        private Label labelDrive1;
        private ButtonX buttonXOpenClose1;
        private ButtonX buttonXOpenClose2;
        private ComboBox comboBoxDrive2;
        private ButtonX buttonXOpenClose3;
        private ComboBox comboBoxDrive3;
        private ButtonX buttonXOpenClose4;
        private ComboBox comboBoxDrive4;
        private ComboBox comboBoxDrive5;
        private Label labelDrive2;
        private Label labelDrive3;
        private Label labelDrive4;
        private ButtonX buttonXOpenClose5;
        private Label labelDrive5;
        private ButtonX buttonXSetDrives;
        private ButtonX buttonXResetDriveLocations;
        private Label labelComplexMsg;
        private ButtonX buttonXInfo;
        private readonly Container components;
        #endregion

        #region Constructors

        /// <summary>
        /// Layout and event wiring come from InitializeComponent; the control has no host until
        /// SetMainForm supplies one.
        /// </summary>
        public RecorderSelection()
        {
            InitializeComponent();
        }

        #endregion
        /// <summary>
        /// Stores the host and at once applies localized text, which itself reads from the host, so
        /// this must be called before Load.
        /// </summary>
        public void SetMainForm(Form1 myForm)
        {
            mainForm = myForm;

            UpdateStrings();
        }

        #region Accessors

        /// <summary>
        /// Pulls each caption from the host by string key, so calling it again refreshes the text.
        /// The status label is cleared, one shared caption goes to all five tray buttons, and
        /// tooltips are attached to the first drive combo and the reset button.
        /// </summary>
        public void UpdateStrings()
        {
            labelComplexMsg.Text = "";
            labelTitle.Text = mainForm.GetString("fRecSelTitle");

            buttonXOpenClose1.Text = buttonXOpenClose2.Text
                = buttonXOpenClose3.Text = buttonXOpenClose4.Text =
                buttonXOpenClose5.Text = mainForm.GetString("fRecSelOpenClose");
            superTooltip1.SetSuperTooltip(comboBoxDrive1,
                 new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fRecSelDriveCombo")
                    , "", mainForm.GetString("fRecSelDriveComboTT"), null, null, DevComponents.DotNetBar.eTooltipColor.White));

            buttonXResetDriveLocations.Text = mainForm.GetString("fCommonResetDrives");
            superTooltip1.SetSuperTooltip(buttonXResetDriveLocations,
                 new DevComponents.DotNetBar.SuperTooltipInfo(buttonXResetDriveLocations.Text
                    , "", mainForm.GetString("fCommonResetDrivesTT"), null, null, DevComponents.DotNetBar.eTooltipColor.White));

        }
        #endregion

        /// <summary>
        /// The designer container is disposed only on explicit disposal; the base class then
        /// releases the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelExComplexChoice = new DevComponents.DotNetBar.PanelEx();
            this.buttonXResetDriveLocations = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSetDrives = new DevComponents.DotNetBar.ButtonX();
            this.buttonXOpenClose5 = new DevComponents.DotNetBar.ButtonX();
            this.labelDrive5 = new System.Windows.Forms.Label();
            this.comboBoxDrive5 = new System.Windows.Forms.ComboBox();
            this.buttonXOpenClose4 = new DevComponents.DotNetBar.ButtonX();
            this.labelDrive4 = new System.Windows.Forms.Label();
            this.comboBoxDrive4 = new System.Windows.Forms.ComboBox();
            this.buttonXOpenClose3 = new DevComponents.DotNetBar.ButtonX();
            this.labelDrive3 = new System.Windows.Forms.Label();
            this.comboBoxDrive3 = new System.Windows.Forms.ComboBox();
            this.buttonXOpenClose2 = new DevComponents.DotNetBar.ButtonX();
            this.labelDrive2 = new System.Windows.Forms.Label();
            this.comboBoxDrive2 = new System.Windows.Forms.ComboBox();
            this.buttonXOpenClose1 = new DevComponents.DotNetBar.ButtonX();
            this.labelDrive1 = new System.Windows.Forms.Label();
            this.comboBoxDrive1 = new System.Windows.Forms.ComboBox();
            this.labelComplexMsg = new System.Windows.Forms.Label();
            this.labelBotRecorderValue = new System.Windows.Forms.Label();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.buttonXInfo = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.panelExComplexChoice.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Controls.Add( this.buttonXInfo );
			this.panelEx1.Controls.Add(this.labelTitle);
            this.panelEx1.Controls.Add(this.panelExComplexChoice);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(608, 416);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 19;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(16, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(502, 24);
            this.labelTitle.TabIndex = 59;
            this.labelTitle.Text = "Select Drive Positions";
            // 
            // panelExComplexChoice
            // 
            this.panelExComplexChoice.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExComplexChoice.Controls.Add(this.buttonXResetDriveLocations);
            this.panelExComplexChoice.Controls.Add(this.buttonXSetDrives);
            this.panelExComplexChoice.Controls.Add(this.buttonXOpenClose5);
            this.panelExComplexChoice.Controls.Add(this.labelDrive5);
            this.panelExComplexChoice.Controls.Add(this.comboBoxDrive5);
            this.panelExComplexChoice.Controls.Add(this.buttonXOpenClose4);
            this.panelExComplexChoice.Controls.Add(this.labelDrive4);
            this.panelExComplexChoice.Controls.Add(this.comboBoxDrive4);
            this.panelExComplexChoice.Controls.Add(this.buttonXOpenClose3);
            this.panelExComplexChoice.Controls.Add(this.labelDrive3);
            this.panelExComplexChoice.Controls.Add(this.comboBoxDrive3);
            this.panelExComplexChoice.Controls.Add(this.buttonXOpenClose2);
            this.panelExComplexChoice.Controls.Add(this.labelDrive2);
            this.panelExComplexChoice.Controls.Add(this.comboBoxDrive2);
            this.panelExComplexChoice.Controls.Add(this.buttonXOpenClose1);
            this.panelExComplexChoice.Controls.Add(this.labelDrive1);
            this.panelExComplexChoice.Controls.Add(this.comboBoxDrive1);
            this.panelExComplexChoice.Controls.Add(this.labelComplexMsg);
            this.panelExComplexChoice.Location = new System.Drawing.Point(0, 35);
            this.panelExComplexChoice.Name = "panelExComplexChoice";
            this.panelExComplexChoice.Size = new System.Drawing.Size(608, 393);
            this.panelExComplexChoice.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExComplexChoice.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExComplexChoice.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExComplexChoice.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExComplexChoice.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExComplexChoice.Style.GradientAngle = 90;
            this.panelExComplexChoice.TabIndex = 67;
            // 
            // buttonXResetDriveLocations
            // 
            this.buttonXResetDriveLocations.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXResetDriveLocations.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXResetDriveLocations.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXResetDriveLocations.Location = new System.Drawing.Point(3, 323);
            this.buttonXResetDriveLocations.Name = "buttonXResetDriveLocations";
            this.buttonXResetDriveLocations.Size = new System.Drawing.Size(208, 56);
            this.buttonXResetDriveLocations.TabIndex = 68;
            this.buttonXResetDriveLocations.Text = "Reset Drive Locations";
            this.buttonXResetDriveLocations.Click += new System.EventHandler(this.buttonXResetDriveLocations_Click);
            // 
            // buttonXSetDrives
            // 
            this.buttonXSetDrives.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetDrives.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXSetDrives.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetDrives.Location = new System.Drawing.Point(241, 323);
            this.buttonXSetDrives.Name = "buttonXSetDrives";
            this.buttonXSetDrives.Size = new System.Drawing.Size(208, 56);
            this.buttonXSetDrives.TabIndex = 76;
            this.buttonXSetDrives.Text = "Set";
            this.buttonXSetDrives.Click += new System.EventHandler(this.buttonXSetDrives_Click);
            // 
            // buttonXOpenClose5
            // 
            this.buttonXOpenClose5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOpenClose5.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXOpenClose5.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOpenClose5.Location = new System.Drawing.Point(448, 278);
            this.buttonXOpenClose5.Name = "buttonXOpenClose5";
            this.buttonXOpenClose5.Size = new System.Drawing.Size(144, 39);
            this.buttonXOpenClose5.TabIndex = 75;
            this.buttonXOpenClose5.Text = "Open/Close";
            this.buttonXOpenClose5.Click += new System.EventHandler(this.buttonXOpenClose5_Click);
            // 
            // labelDrive5
            // 
            this.labelDrive5.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDrive5.Location = new System.Drawing.Point(3, 278);
            this.labelDrive5.Name = "labelDrive5";
            this.labelDrive5.Size = new System.Drawing.Size(232, 36);
            this.labelDrive5.TabIndex = 74;
            this.labelDrive5.Text = "Drive 1";
            // 
            // comboBoxDrive5
            // 
            this.comboBoxDrive5.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDrive5.Location = new System.Drawing.Point(248, 285);
            this.comboBoxDrive5.Name = "comboBoxDrive5";
            this.comboBoxDrive5.Size = new System.Drawing.Size(192, 24);
            this.comboBoxDrive5.TabIndex = 73;
            this.comboBoxDrive5.Text = "comboBox1";
            this.comboBoxDrive5.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrive5_SelectedIndexChanged);
            // 
            // buttonXOpenClose4
            // 
            this.buttonXOpenClose4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOpenClose4.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXOpenClose4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOpenClose4.Location = new System.Drawing.Point(448, 232);
            this.buttonXOpenClose4.Name = "buttonXOpenClose4";
            this.buttonXOpenClose4.Size = new System.Drawing.Size(144, 39);
            this.buttonXOpenClose4.TabIndex = 72;
            this.buttonXOpenClose4.Text = "Open/Close";
            this.buttonXOpenClose4.Click += new System.EventHandler(this.buttonXOpenClose4_Click);
            // 
            // labelDrive4
            // 
            this.labelDrive4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDrive4.Location = new System.Drawing.Point(3, 232);
            this.labelDrive4.Name = "labelDrive4";
            this.labelDrive4.Size = new System.Drawing.Size(232, 36);
            this.labelDrive4.TabIndex = 71;
            this.labelDrive4.Text = "Drive 1";
            // 
            // comboBoxDrive4
            // 
            this.comboBoxDrive4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDrive4.Location = new System.Drawing.Point(248, 239);
            this.comboBoxDrive4.Name = "comboBoxDrive4";
            this.comboBoxDrive4.Size = new System.Drawing.Size(192, 24);
            this.comboBoxDrive4.TabIndex = 70;
            this.comboBoxDrive4.Text = "comboBox1";
            this.comboBoxDrive4.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrive4_SelectedIndexChanged);
            // 
            // buttonXOpenClose3
            // 
            this.buttonXOpenClose3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOpenClose3.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXOpenClose3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOpenClose3.Location = new System.Drawing.Point(448, 186);
            this.buttonXOpenClose3.Name = "buttonXOpenClose3";
            this.buttonXOpenClose3.Size = new System.Drawing.Size(144, 39);
            this.buttonXOpenClose3.TabIndex = 69;
            this.buttonXOpenClose3.Text = "Open/Close";
            this.buttonXOpenClose3.Click += new System.EventHandler(this.buttonXOpenClose3_Click);
            // 
            // labelDrive3
            // 
            this.labelDrive3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDrive3.Location = new System.Drawing.Point(3, 186);
            this.labelDrive3.Name = "labelDrive3";
            this.labelDrive3.Size = new System.Drawing.Size(232, 36);
            this.labelDrive3.TabIndex = 68;
            this.labelDrive3.Text = "Drive 1";
            // 
            // comboBoxDrive3
            // 
            this.comboBoxDrive3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDrive3.Location = new System.Drawing.Point(248, 193);
            this.comboBoxDrive3.Name = "comboBoxDrive3";
            this.comboBoxDrive3.Size = new System.Drawing.Size(192, 24);
            this.comboBoxDrive3.TabIndex = 67;
            this.comboBoxDrive3.Text = "comboBox1";
            this.comboBoxDrive3.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrive3_SelectedIndexChanged);
            // 
            // buttonXOpenClose2
            // 
            this.buttonXOpenClose2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOpenClose2.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXOpenClose2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOpenClose2.Location = new System.Drawing.Point(448, 140);
            this.buttonXOpenClose2.Name = "buttonXOpenClose2";
            this.buttonXOpenClose2.Size = new System.Drawing.Size(144, 39);
            this.buttonXOpenClose2.TabIndex = 66;
            this.buttonXOpenClose2.Text = "Open/Close";
            this.buttonXOpenClose2.Click += new System.EventHandler(this.buttonXOpenClose2_Click);
            // 
            // labelDrive2
            // 
            this.labelDrive2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDrive2.Location = new System.Drawing.Point(3, 140);
            this.labelDrive2.Name = "labelDrive2";
            this.labelDrive2.Size = new System.Drawing.Size(232, 36);
            this.labelDrive2.TabIndex = 65;
            this.labelDrive2.Text = "Drive 1";
            // 
            // comboBoxDrive2
            // 
            this.comboBoxDrive2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDrive2.Location = new System.Drawing.Point(248, 147);
            this.comboBoxDrive2.Name = "comboBoxDrive2";
            this.comboBoxDrive2.Size = new System.Drawing.Size(192, 24);
            this.comboBoxDrive2.TabIndex = 64;
            this.comboBoxDrive2.Text = "comboBox1";
            this.comboBoxDrive2.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrive2_SelectedIndexChanged);
            // 
            // buttonXOpenClose1
            // 
            this.buttonXOpenClose1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOpenClose1.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXOpenClose1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOpenClose1.Location = new System.Drawing.Point(448, 94);
            this.buttonXOpenClose1.Name = "buttonXOpenClose1";
            this.buttonXOpenClose1.Size = new System.Drawing.Size(144, 39);
            this.buttonXOpenClose1.TabIndex = 63;
            this.buttonXOpenClose1.Text = "Open/Close";
            this.buttonXOpenClose1.Click += new System.EventHandler(this.buttonXOpenClose1_Click);
            // 
            // labelDrive1
            // 
            this.labelDrive1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDrive1.Location = new System.Drawing.Point(3, 97);
            this.labelDrive1.Name = "labelDrive1";
            this.labelDrive1.Size = new System.Drawing.Size(232, 36);
            this.labelDrive1.TabIndex = 62;
            this.labelDrive1.Text = "Drive 1";
            // 
            // comboBoxDrive1
            // 
            this.comboBoxDrive1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDrive1.Location = new System.Drawing.Point(248, 101);
            this.comboBoxDrive1.Name = "comboBoxDrive1";
            this.comboBoxDrive1.Size = new System.Drawing.Size(192, 24);
            this.comboBoxDrive1.TabIndex = 61;
            this.comboBoxDrive1.Text = "comboBox1";
            this.comboBoxDrive1.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrive1_SelectedIndexChanged);
            // 
            // labelComplexMsg
            // 
            this.labelComplexMsg.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelComplexMsg.Location = new System.Drawing.Point(8, 0);
            this.labelComplexMsg.Name = "labelComplexMsg";
            this.labelComplexMsg.Size = new System.Drawing.Size(584, 91);
            this.labelComplexMsg.TabIndex = 60;
            this.labelComplexMsg.Text = "Please choose the button below corresponding to the drive that is open.";
            // 
            // labelBotRecorderValue
            // 
            this.labelBotRecorderValue.Location = new System.Drawing.Point(0, 0);
            this.labelBotRecorderValue.Name = "labelBotRecorderValue";
            this.labelBotRecorderValue.Size = new System.Drawing.Size(100, 23);
            this.labelBotRecorderValue.TabIndex = 0;
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            // 
            // buttonXInfo
            // 
            this.buttonXInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXInfo.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
			this.buttonXInfo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonXInfo.Location = new System.Drawing.Point(538, 5);
			this.buttonXInfo.Name = "buttonXInfo";
			this.buttonXInfo.Size = new System.Drawing.Size(58, 27);
			this.buttonXInfo.TabIndex = 77;
			this.buttonXInfo.Text = "Info";
			this.buttonXInfo.Click += new System.EventHandler(this.buttonXInfo_Click);
			// 
			// RecorderSelection
			// 
			this.BackColor = Color.White;
            this.Controls.Add(this.panelEx1);
            this.Name = "RecorderSelection";
            this.Size = new System.Drawing.Size(608, 416);
            this.Load += new System.EventHandler(this.RecorderSelection_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelExComplexChoice.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Public Methods

        public void UpdateUI()
        {
		}

		/// <summary>
		/// Cycles the tray of the drive in the first row: the 0 call, a one-second pause on the
		/// UI thread, then the 1 call. The four handlers below do the same for indexes 1 to 4.
		/// </summary>
		private void buttonXOpenClose1_Click(object sender, EventArgs e)
        {
            PTDriveEnum_OpenCloseTray(hRowDrives[0], 0);
            Thread.Sleep(1000);
            PTDriveEnum_OpenCloseTray(hRowDrives[0], 1);
        }

        private void buttonXOpenClose2_Click(object sender, EventArgs e)
        {
            PTDriveEnum_OpenCloseTray(hRowDrives[1], 0);
            Thread.Sleep(1000);
            PTDriveEnum_OpenCloseTray(hRowDrives[1], 1);
        }

        private void buttonXOpenClose3_Click(object sender, EventArgs e)
        {
            PTDriveEnum_OpenCloseTray(hRowDrives[2], 0);
            Thread.Sleep(1000);
            PTDriveEnum_OpenCloseTray(hRowDrives[2], 1);
        }

        private void buttonXOpenClose4_Click(object sender, EventArgs e)
        {
            PTDriveEnum_OpenCloseTray(hRowDrives[3], 0);
            Thread.Sleep(1000);
            PTDriveEnum_OpenCloseTray(hRowDrives[3], 1);
        }

        private void buttonXOpenClose5_Click(object sender, EventArgs e)
        {
            PTDriveEnum_OpenCloseTray(hRowDrives[4], 0);
            Thread.Sleep(1000);
            PTDriveEnum_OpenCloseTray(hRowDrives[4], 1);
        }


        /// <summary>
        /// Records one drive's serial under the robot's section, named by tszRobotDesc, in up to
        /// two INI files, each gated by its own setting. dwRow 1 means top and 0 means bottom. The
        /// first file uses key DRIVE for any row on a single-drive robot, while the second always
        /// uses TOP_DRIVE or BOTTOM_DRIVE. Example: a single-drive robot with dwRow 1 writes DRIVE
        /// in the first file and TOP_DRIVE in the second.
        /// </summary>
        public void SetDriveInINI(UInt32 dwRow, string serial)
        {
            // Both files sit in fixed subfolders of the all-users application data folder, so the
            // paths are the same for every Windows user; the reset and info handlers build the
            // same two file paths.
            string globalIniSrcFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTBurnService";
            string globalIniPtpFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTPublisher";
            string globalIniSrcFile = globalIniSrcFolder + @"\Drives.ini";
            string globalIniPtpFile = globalIniPtpFolder + @"\Drives.ini";

            if (global::CalibratePublisher.Properties.Settings.Default.UpdatePTBurnINI)
            {
                // Makes sure the folder and the file exist first; failures there are swallowed and
                // the write below runs regardless.
                CreateFolderFile(globalIniSrcFolder, globalIniSrcFile);
                string drivePosition;
                // The key is chosen by the robot's own drive count, not by which combo box the
                // choice came from.
                if (mainForm.myRobotInfo.dwNumDrives == 1)
                {
                    drivePosition = "DRIVE";
                }
                else if (dwRow == 0)
                {
                    drivePosition = "BOTTOM_DRIVE";
                }
                else
                {
                    drivePosition = "TOP_DRIVE";
                }

                // Writing a key that already exists replaces its value, so running Set again
                // overwrites the earlier serial for that position.
                WritePrivateProfileString(mainForm.myRobotInfo.tszRobotDesc, drivePosition, serial, globalIniSrcFile);
            }

            if (global::CalibratePublisher.Properties.Settings.Default.UpdatePTPINI)
            {
                CreateFolderFile(globalIniPtpFolder, globalIniPtpFile);
                string currentPosition;
                if (dwRow == 0)
                {
                    currentPosition = "BOTTOM_DRIVE";
                }
                else
                {
                    currentPosition = "TOP_DRIVE";
                }

                WritePrivateProfileString(mainForm.myRobotInfo.tszRobotDesc, currentPosition, serial, globalIniPtpFile);
            }
        }
        /// <summary>
        /// Creates the folder and an empty file only when they are missing, and existing content is
        /// never touched. Any exception, such as a permission error, is caught and ignored, so
        /// callers receive no signal of failure.
        /// </summary>
        private static void CreateFolderFile(string myPath, string myDriveFile)
        {
            try
            {
                if (!System.IO.Directory.Exists(myPath))
                {
                    System.IO.Directory.CreateDirectory(myPath);
                }

                if (!System.IO.File.Exists(myDriveFile))
                {
                    // File.Create returns an open stream; closing it at once releases the handle
                    // so the profile calls can open the file.
                    System.IO.FileStream fs = System.IO.File.Create(myDriveFile);
                    fs.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks the handles of the five rows in order. For each one that returns drive info, it
        /// acts on the matching combo box: index 1 stores the serial as top (row 1), index 2 stores
        /// it as bottom (row 0), and index 0 does nothing. Each store goes to the INI files through
        /// SetDriveInINI and to the robot through SetRoboticDriveWithoutEnum on the first robot
        /// handle.
        /// </summary>
        private void buttonXSetDrives_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // One struct is reused for all five lookups; each successful call refills it before
            // its fields are read.
            DriveInfo di = new DriveInfo();

            // The robot receives only the low byte of the handle, so a handle of 0x0103 is sent as
            // 0x03. The INI files receive the serial as returned, while the robot gets it with
            // trailing whitespace removed.
            if (PTDriveEnum_GetDriveInfo(hRowDrives[0], ref di) == 0)
            {
                if (comboBoxDrive1.SelectedIndex == 1)
                {
                    SetDriveInINI(1, di.tszSerialNumDrive);
                    // Only a multi-drive robot passes 1 as the fifth argument. On a single-drive
                    // robot, index 1 means the only drive and is sent with 0, the same value the
                    // bottom choice uses.
                    if (mainForm.myRobotInfo.dwNumDrives > 1)
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[0] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 1, true);
                    }
                    else
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[0] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                    }
                }
                else if (comboBoxDrive1.SelectedIndex == 2)
                {
                    // Bottom choice: row 0 in the INI files and 0 to the robot. Index 2 exists
                    // only on multi-drive robots, because Load adds a third item only then.
                    SetDriveInINI(0, di.tszSerialNumDrive);
                    mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                    hRowDrives[0] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                }
            }
            // The same steps repeat for handles 1 to 4 with combo boxes 2 to 5; each handle index
            // and its combo number must stay paired.
            if (PTDriveEnum_GetDriveInfo(hRowDrives[1], ref di) == 0)
            {
                if (comboBoxDrive2.SelectedIndex == 1)
                {
                    SetDriveInINI(1, di.tszSerialNumDrive);
                    if (mainForm.myRobotInfo.dwNumDrives > 1)
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[1] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 1, true);
                    }
                    else
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[1] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                    }
                }
                else if (comboBoxDrive2.SelectedIndex == 2)
                {
                    SetDriveInINI(0, di.tszSerialNumDrive);
                    mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                    hRowDrives[1] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                }
            }
            if (PTDriveEnum_GetDriveInfo(hRowDrives[2], ref di) == 0)
            {
                if (comboBoxDrive3.SelectedIndex == 1)
                {
                    SetDriveInINI(1, di.tszSerialNumDrive);
                    if (mainForm.myRobotInfo.dwNumDrives > 1)
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[2] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 1, true);
                    }
                    else
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[2] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                    }
                }
                else if (comboBoxDrive3.SelectedIndex == 2)
                {
                    SetDriveInINI(0, di.tszSerialNumDrive);
                    mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                    hRowDrives[2] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                }
            }
            if (PTDriveEnum_GetDriveInfo(hRowDrives[3], ref di) == 0)
            {
                if (comboBoxDrive4.SelectedIndex == 1)
                {
                    SetDriveInINI(1, di.tszSerialNumDrive);
                    if (mainForm.myRobotInfo.dwNumDrives > 1)
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[3] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 1, true);
                    }
                    else
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[3] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                    }
                }
                else if (comboBoxDrive4.SelectedIndex == 2)
                {
                    SetDriveInINI(0, di.tszSerialNumDrive);
                    mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                    hRowDrives[3] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                }
            }
            if (PTDriveEnum_GetDriveInfo(hRowDrives[4], ref di) == 0)
            {
                if (comboBoxDrive5.SelectedIndex == 1)
                {
                    SetDriveInINI(1, di.tszSerialNumDrive);
                    if (mainForm.myRobotInfo.dwNumDrives > 1)
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[4] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 1, true);
                    }
                    else
                    {
                        mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                        hRowDrives[4] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                    }
                }
                else if (comboBoxDrive5.SelectedIndex == 2)
                {
                    SetDriveInINI(0, di.tszSerialNumDrive);
                    mainForm.myRobot.SetRoboticDriveWithoutEnum(mainForm.hRobots[0],
                    hRowDrives[4] & 0xFF, di.tszSerialNumDrive.TrimEnd(), 0, 0, true);
                }
            }

            // When the host was started only to set up drives, the host form is closed after a
            // four-second pause. Otherwise the control waits five seconds and stays open. Both
            // pauses run with the wait cursor shown.
            if (mainForm.fOnlySetupDrives)
            {
                Thread.Sleep(3000);
                Thread.Sleep(1000);
                Cursor.Current = Cursors.Default;
                // Closing the host ends this control's use, and the return skips the second pause.
                mainForm.Close();
                return;
            }

            Thread.Sleep(5000);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Keeps each position unique: if another box already holds the chosen top (1) or bottom
        /// (2), this box falls back to 0. Example: box 2 is top and the user picks top in box 1, so
        /// box 1 reverts to 0. The reassignment fires this handler again, which then takes neither
        /// branch and only refreshes the Set button. The four handlers below apply the same rule to
        /// their own box.
        /// </summary>
        private void comboBoxDrive1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxDrive1.SelectedIndex == 1)
            {
                if (comboBoxDrive2.SelectedIndex == 1 || comboBoxDrive3.SelectedIndex == 1 ||
                    comboBoxDrive4.SelectedIndex == 1 || comboBoxDrive5.SelectedIndex == 1)
                {
                    // Setting the index here re-enters this handler before the outer call
                    // finishes; both calls end in UpdateSetDriveButton.
                    comboBoxDrive1.SelectedIndex = 0;
                }
            }
            else if (comboBoxDrive1.SelectedIndex == 2)
            {
                if (comboBoxDrive2.SelectedIndex == 2 || comboBoxDrive3.SelectedIndex == 2 ||
                    comboBoxDrive4.SelectedIndex == 2 || comboBoxDrive5.SelectedIndex == 2)
                {
                    comboBoxDrive1.SelectedIndex = 0;

                }
            }

            // Runs after every change, including the changes made by Load and by the reset
            // handler, so the Set button follows the current selections.
            UpdateSetDriveButton(mainForm.myRobotInfo.dwNumDrives);
        }

        private void comboBoxDrive2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxDrive2.SelectedIndex == 1)
            {
                if (comboBoxDrive1.SelectedIndex == 1 || comboBoxDrive3.SelectedIndex == 1 ||
                    comboBoxDrive4.SelectedIndex == 1 || comboBoxDrive5.SelectedIndex == 1)
                {

                    comboBoxDrive2.SelectedIndex = 0;
                }
            }
            else if (comboBoxDrive2.SelectedIndex == 2)
            {
                if (comboBoxDrive1.SelectedIndex == 2 || comboBoxDrive3.SelectedIndex == 2 ||
                    comboBoxDrive4.SelectedIndex == 2 || comboBoxDrive5.SelectedIndex == 2)
                {
                    comboBoxDrive2.SelectedIndex = 0;

                }
            }

            UpdateSetDriveButton(mainForm.myRobotInfo.dwNumDrives);
        }

        private void comboBoxDrive3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxDrive3.SelectedIndex == 1)
            {
                if (comboBoxDrive1.SelectedIndex == 1 || comboBoxDrive2.SelectedIndex == 1 ||
                    comboBoxDrive4.SelectedIndex == 1 || comboBoxDrive5.SelectedIndex == 1)
                {

                    comboBoxDrive3.SelectedIndex = 0;
                }
            }
            else if (comboBoxDrive3.SelectedIndex == 2)
            {
                if (comboBoxDrive1.SelectedIndex == 2 || comboBoxDrive2.SelectedIndex == 2 ||
                    comboBoxDrive4.SelectedIndex == 2 || comboBoxDrive5.SelectedIndex == 2)
                {
                    comboBoxDrive3.SelectedIndex = 0;

                }
            }

            UpdateSetDriveButton(mainForm.myRobotInfo.dwNumDrives);
        }

        private void comboBoxDrive4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxDrive4.SelectedIndex == 1)
            {
                if (comboBoxDrive1.SelectedIndex == 1 || comboBoxDrive2.SelectedIndex == 1 ||
                    comboBoxDrive3.SelectedIndex == 1 || comboBoxDrive5.SelectedIndex == 1)
                {

                    comboBoxDrive4.SelectedIndex = 0;
                }
            }
            else if (comboBoxDrive4.SelectedIndex == 2)
            {
                if (comboBoxDrive1.SelectedIndex == 2 || comboBoxDrive2.SelectedIndex == 2 ||
                    comboBoxDrive3.SelectedIndex == 2 || comboBoxDrive5.SelectedIndex == 2)
                {
                    comboBoxDrive4.SelectedIndex = 0;

                }
            }

            UpdateSetDriveButton(mainForm.myRobotInfo.dwNumDrives);
        }

        private void comboBoxDrive5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxDrive5.SelectedIndex == 1)
            {
                if (comboBoxDrive1.SelectedIndex == 1 || comboBoxDrive2.SelectedIndex == 1 ||
                    comboBoxDrive3.SelectedIndex == 1 || comboBoxDrive4.SelectedIndex == 1)
                {
                    comboBoxDrive5.SelectedIndex = 0;
                }
            }
            else if (comboBoxDrive5.SelectedIndex == 2)
            {
                if (comboBoxDrive1.SelectedIndex == 2 || comboBoxDrive2.SelectedIndex == 2 ||
                    comboBoxDrive3.SelectedIndex == 2 || comboBoxDrive4.SelectedIndex == 2)
                {
                    comboBoxDrive5.SelectedIndex = 0;

                }
            }

            UpdateSetDriveButton(mainForm.myRobotInfo.dwNumDrives);
        }

        /// <summary>
        /// Asks the robot to rebuild its drive ID map, clears every selection, waits five seconds,
        /// then empties the robot's section in each Drives.ini that exists. Files that are missing
        /// stay missing here, whereas Set creates them.
        /// </summary>
        private void buttonXResetDriveLocations_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Tell the library to regenerate the Drive-ID map
            mainForm.myRobot.SystemAction(mainForm.hRobots[0], Convert.ToUInt32(PTRobot.PTRobotAction.PTACT_REINIT_DRIVES));

            // Clear out the drive positions
            comboBoxDrive1.SelectedIndex = 0;
            comboBoxDrive2.SelectedIndex = 0;
            comboBoxDrive3.SelectedIndex = 0;
            comboBoxDrive4.SelectedIndex = 0;
            comboBoxDrive5.SelectedIndex = 0;
            // The combo resets above already trigger UpdateSetDriveButton, which disables the
            // button when nothing is selected; this line sets the same state directly.
            buttonXSetDrives.Enabled = false;

            Thread.Sleep(5000);

            string globalIniSrcFile = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTBurnService\Drives.ini";
            string globalIniPtpFile = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PTI\PTPublisher\Drives.ini";

            FileInfo srcExists = new FileInfo(globalIniSrcFile);
            // Only an existing file is touched, and only the robot's own section is emptied; other
            // sections in the file are left as they are.
            if (srcExists.Exists)
            {
                WritePrivateProfileSection(mainForm.myRobotInfo.tszRobotDesc, "", globalIniSrcFile);
            }
            FileInfo ptpExists = new FileInfo(globalIniPtpFile);
            if (ptpExists.Exists)
            {
                WritePrivateProfileSection(mainForm.myRobotInfo.tszRobotDesc, "", globalIniPtpFile);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the rows each time it runs. It hides every row, fills the combo items to match
        /// the robot's drive count, and enumerates drives if that has not happened yet. It then
        /// labels and preselects a row for each accepted drive and shows as many rows as drives
        /// were accepted.
        /// </summary>
        private void RecorderSelection_Load(object sender, EventArgs e)
        {
            // Drives to start
            labelDrive1.Visible = false;
            comboBoxDrive1.Visible = false;
            buttonXOpenClose1.Visible = false;

            labelDrive2.Visible = false;
            comboBoxDrive2.Visible = false;
            buttonXOpenClose2.Visible = false;

            labelDrive3.Visible = false;
            comboBoxDrive3.Visible = false;
            buttonXOpenClose3.Visible = false;

            labelDrive4.Visible = false;
            comboBoxDrive4.Visible = false;
            buttonXOpenClose4.Visible = false;

            labelDrive5.Visible = false;
            comboBoxDrive5.Visible = false;
            buttonXOpenClose5.Visible = false;


            // A single-drive robot gets two items per box, so bottom (index 2) cannot be chosen.
            // Otherwise three items give index 0 not used, 1 top and 2 bottom. These item texts
            // are fixed and are not looked up through the host.
            if (mainForm.myRobotInfo.dwNumDrives == 1)
            {
                comboBoxDrive1.Items.Add("Not in Publisher");
                comboBoxDrive1.Items.Add("Drive in Publisher");
                comboBoxDrive2.Items.Add("Not in Publisher");
                comboBoxDrive2.Items.Add("Drive in Publisher");
                comboBoxDrive3.Items.Add("Not in Publisher");
                comboBoxDrive3.Items.Add("Drive in Publisher");
                comboBoxDrive4.Items.Add("Not in Publisher");
                comboBoxDrive4.Items.Add("Drive in Publisher");
                comboBoxDrive5.Items.Add("Not in Publisher");
                comboBoxDrive5.Items.Add("Drive in Publisher");
            }
            else
            {
                comboBoxDrive1.Items.Add("Not in Publisher");
                comboBoxDrive1.Items.Add("Top Drive");
                comboBoxDrive1.Items.Add("Bottom Drive");
                comboBoxDrive2.Items.Add("Not in Publisher");
                comboBoxDrive2.Items.Add("Top Drive");
                comboBoxDrive2.Items.Add("Bottom Drive");
                comboBoxDrive3.Items.Add("Not in Publisher");
                comboBoxDrive3.Items.Add("Top Drive");
                comboBoxDrive3.Items.Add("Bottom Drive");
                comboBoxDrive4.Items.Add("Not in Publisher");
                comboBoxDrive4.Items.Add("Top Drive");
                comboBoxDrive4.Items.Add("Bottom Drive");
                comboBoxDrive5.Items.Add("Not in Publisher");
                comboBoxDrive5.Items.Add("Top Drive");
                comboBoxDrive5.Items.Add("Bottom Drive");
            }
            // Items must already be added, since index 0 on an empty box throws. Each assignment
            // fires its change handler, which at this point only refreshes the Set button.
            comboBoxDrive1.SelectedIndex = 0;
            comboBoxDrive2.SelectedIndex = 0;
            comboBoxDrive3.SelectedIndex = 0;
            comboBoxDrive4.SelectedIndex = 0;
            comboBoxDrive5.SelectedIndex = 0;

            // The first row is made visible when the host reports a nonzero dwNumDrivesPT, even if
            // no drive passes the filter below.
            if (mainForm.dwNumDrivesPT > 0)
            {
                labelDrive1.Visible = true;
                comboBoxDrive1.Visible = true;
                buttonXOpenClose1.Visible = true;
            }

            // Counts accepted drives and picks the row each one goes to; it differs from the loop
            // index whenever drives are skipped.
            int driveCount = 0;
            // A zero first handle is taken to mean the enumerator has not been initialised yet, so
            // a later load does not initialise it again.
            if (mainForm.hDrivesJP[0] == 0)
            {
                // Any exception, such as the native library failing to load, is ignored. The drive
                // count then keeps the value the host already had, and with 0 no rows are filled.
                try
                {
                    PTDriveEnum_Init(ref mainForm.hDrivesJP[0], ref mainForm.dwNumDrivesJP);
                }
                catch (Exception)
                {
                    ;
                }
            }
            if (mainForm.dwNumDrivesJP > 0)
            {
                int i = 0;
                DriveInfo di = new DriveInfo();

                // Examines every reported handle, but only the first five accepted drives get a
                // row; later accepted drives still raise driveCount.
                for (i = 0; i < mainForm.dwNumDrivesJP; i++)
                {
                    if (PTDriveEnum_GetDriveInfo(mainForm.hDrivesJP[i], ref di) == 0)
                    {
                        // With the OnlyUseUSBDrives setting on, a drive whose dwBusType is not 5
                        // is skipped without using a row.
                        if (CalibratePublisher.Properties.Settings.Default.OnlyUseUSBDrives && di.dwBusType != 5)
                        {
                            continue;
                        }
                        // Each row shows the drive's description with its serial in parentheses,
                        // and preselects top or bottom if the host already maps the drive there.
                        if (driveCount == 0)
                        {
                            hRowDrives[0] = mainForm.hDrivesJP[i];
                            labelDrive1.Text = di.tszOurDescr + " (" + di.tszSerialNumDrive + ")";
                            // Only the low 16 bits of the host's ID and the drive's driveID are
                            // compared, so 0x00010002 and 0x00020002 both give 0x0002 and count as
                            // a match. Setting the index fires the uniqueness check, so if a
                            // second drive also matched, it falls back to 0.
                            if ((ushort)mainForm.hTopOrOnlyDrive == (ushort)di.driveID)
                            {
                                comboBoxDrive1.SelectedIndex = 1;
                            }
                            else if ((ushort)mainForm.hBottomDrive == (ushort)di.driveID && mainForm.myRobotInfo.dwNumDrives > 1)
                            {
                                // Reached only on multi-drive robots, because a single-drive
                                // robot's boxes have no index 2 and setting it would throw.
                                comboBoxDrive1.SelectedIndex = 2;
                            }
                        }
                        else if (driveCount == 1)
                        {
                            hRowDrives[1] = mainForm.hDrivesJP[i];
                            labelDrive2.Text = di.tszOurDescr + " (" + di.tszSerialNumDrive + ")";
                            if ((ushort)mainForm.hTopOrOnlyDrive == (ushort)di.driveID)
                            {
                                comboBoxDrive2.SelectedIndex = 1;
                            }
                            else if ((ushort)mainForm.hBottomDrive == (ushort)di.driveID && mainForm.myRobotInfo.dwNumDrives > 1)
                            {
                                comboBoxDrive2.SelectedIndex = 2;
                            }
                        }
                        else if (driveCount == 2)
                        {
                            hRowDrives[2] = mainForm.hDrivesJP[i];
                            labelDrive3.Text = di.tszOurDescr + " (" + di.tszSerialNumDrive + ")";
                            if ((ushort)mainForm.hTopOrOnlyDrive == (ushort)di.driveID)
                            {
                                comboBoxDrive3.SelectedIndex = 1;
                            }
                            else if ((ushort)mainForm.hBottomDrive == (ushort)di.driveID && mainForm.myRobotInfo.dwNumDrives > 1)
                            {
                                comboBoxDrive3.SelectedIndex = 2;
                            }
                        }
                        else if (driveCount == 3)
                        {
                            hRowDrives[3] = mainForm.hDrivesJP[i];
                            labelDrive4.Text = di.tszOurDescr + " (" + di.tszSerialNumDrive + ")";
                            if ((ushort)mainForm.hTopOrOnlyDrive == (ushort)di.driveID)
                            {
                                comboBoxDrive4.SelectedIndex = 1;
                            }
                            else if ((ushort)mainForm.hBottomDrive == (ushort)di.driveID && mainForm.myRobotInfo.dwNumDrives > 1)
                            {
                                comboBoxDrive4.SelectedIndex = 2;
                            }
                        }
                        else if (driveCount == 4)
                        {
                            hRowDrives[4] = mainForm.hDrivesJP[i];
                            labelDrive5.Text = di.tszOurDescr + " (" + di.tszSerialNumDrive + ")";
                            if ((ushort)mainForm.hTopOrOnlyDrive == (ushort)di.driveID)
                            {
                                comboBoxDrive5.SelectedIndex = 1;
                            }
                            else if ((ushort)mainForm.hBottomDrive == (ushort)di.driveID && mainForm.myRobotInfo.dwNumDrives > 1)
                            {
                                comboBoxDrive5.SelectedIndex = 2;
                            }
                        }
                        // Counted only after a successful info call that also passed the filter.
                        driveCount++;
                    }
                }
            }

            // Checked after preselection, so a complete mapping the host already holds enables Set
            // straight away.
            UpdateSetDriveButton(mainForm.myRobotInfo.dwNumDrives);

            // Shows rows 1 through driveCount. Example: with driveCount 2, rows 1 and 2 appear and
            // rows 3 to 5 stay hidden.
            if (driveCount > 0)
            {
                labelDrive1.Visible = true;
                comboBoxDrive1.Visible = true;
                buttonXOpenClose1.Visible = true;
            }
            if (driveCount > 1)
            {
                labelDrive2.Visible = true;
                comboBoxDrive2.Visible = true;
                buttonXOpenClose2.Visible = true;
            }
            if (driveCount > 2)
            {
                labelDrive3.Visible = true;
                comboBoxDrive3.Visible = true;
                buttonXOpenClose3.Visible = true;
            }
            if (driveCount > 3)
            {
                labelDrive4.Visible = true;
                comboBoxDrive4.Visible = true;
                buttonXOpenClose4.Visible = true;
            }
            if (driveCount > 4)
            {
                labelDrive5.Visible = true;
                comboBoxDrive5.Visible = true;
                buttonXOpenClose5.Visible = true;
            }
        }

        /// <summary>
        /// Enables Set only when the selections form a complete mapping for the robot: any box at 1
        /// on a single-drive robot, or boxes at both 1 and 2 on a multi-drive robot. Uniqueness is
        /// left to the change handlers. Example: on a two-drive robot, box 1 at 1 and box 3 at 2
        /// enables the button, while box 1 at 1 alone leaves it disabled. With dwNumDrives 0, every
        /// path ends disabled.
        /// </summary>
        private void UpdateSetDriveButton(uint dwNumDrives)
        {
            bool foundTOP = false;
            bool foundBOTTOM = false;
            if (comboBoxDrive1.SelectedIndex == 1 || comboBoxDrive2.SelectedIndex == 1 ||
                    comboBoxDrive3.SelectedIndex == 1 || comboBoxDrive4.SelectedIndex == 1 || comboBoxDrive5.SelectedIndex == 1)
            {
                foundTOP = true;
            }
            if (comboBoxDrive1.SelectedIndex == 2 || comboBoxDrive2.SelectedIndex == 2 ||
                    comboBoxDrive3.SelectedIndex == 2 || comboBoxDrive4.SelectedIndex == 2 || comboBoxDrive5.SelectedIndex == 2)
            {
                foundBOTTOM = true;
            }

            if (dwNumDrives == 1)
            {
                if (foundTOP == true)
                {
                    buttonXSetDrives.Enabled = true;
                    return;
                }
            }
            else if (dwNumDrives > 1)
            {
                if (foundTOP == true && foundBOTTOM == true)
                {
                    buttonXSetDrives.Enabled = true;
                    return;
                }
            }
            buttonXSetDrives.Enabled = false;
        }

		/// <summary>
		/// Builds one summary of the stored mapping and shows it in a message box: the robot's keys
		/// from each Drives.ini, then the serials held in the robot's flash. A file's values are
		/// listed only when the file exists and its update setting is on; otherwise only its
		/// heading appears. A missing key shows as empty text.
		/// </summary>
		private void buttonXInfo_Click( object sender, EventArgs e )
		{
			string infoString = "";
			// BurnService
			string globalIniSrcFile = System.Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + @"\PTI\PTBurnService\Drives.ini";
			FileInfo srcExists = new FileInfo( globalIniSrcFile );
			infoString += "PTBurn INI Drives<br/>--------------------------------------\r\n";
			// The first file is read with key DRIVE on a single-drive robot and with TOP_DRIVE and
			// BOTTOM_DRIVE otherwise, matching how SetDriveInINI writes it.
			if ( srcExists.Exists && global::CalibratePublisher.Properties.Settings.Default.UpdatePTBurnINI )
			{
				// DRIVE
				if ( mainForm.myRobotInfo.dwNumDrives == 1 )
				{
					infoString = infoString + "DRIVE: " + INIGetKeyValue( mainForm.myRobotInfo.tszRobotDesc, "DRIVE", globalIniSrcFile ) + "\r\n";
				}
				else
				{
					// TOP_DRIVE
					infoString = infoString + "TOP DRIVE: " + INIGetKeyValue( mainForm.myRobotInfo.tszRobotDesc, "TOP_DRIVE", globalIniSrcFile ) + "\r\n";
					// BOTTOM_DRIVE
					infoString = infoString + "BOTTOM DRIVE: " + INIGetKeyValue( mainForm.myRobotInfo.tszRobotDesc, "BOTTOM_DRIVE", globalIniSrcFile ) + "\r\n";
				}
			}
			// Publisher
			string globalIniPtpFile = System.Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ) + @"\PTI\PTPublisher\Drives.ini";
			FileInfo ptpExists = new FileInfo( globalIniPtpFile );
			infoString += "PTP INI Drives<br/>--------------------------------------\r\n";
			// The second file is always read with top and bottom keys; on a single-drive robot
			// SetDriveInINI stores the only drive under TOP_DRIVE there.
			if ( ptpExists.Exists && global::CalibratePublisher.Properties.Settings.Default.UpdatePTPINI )
			{
				// TOP_DRIVE
				infoString = infoString + "TOP DRIVE: " + INIGetKeyValue( mainForm.myRobotInfo.tszRobotDesc, "TOP_DRIVE", globalIniPtpFile ) + "\r\n";
				// BOTTOM_DRIVE
				infoString = infoString + "BOTTOM DRIVE: " + INIGetKeyValue( mainForm.myRobotInfo.tszRobotDesc, "BOTTOM_DRIVE", globalIniPtpFile ) + "\r\n";
			}
			// Flash
			infoString += "Flash Bridge Serial #s<br/>--------------------------------------\r\n";
			infoString += "Flash Drive Serial #s<br/>--------------------------------------\r\n";
			// Two 256-character buffers are passed to GetDriveSerialFromFlash, and the text shown
			// is whatever these buffers hold after the calls.
			StringBuilder flashSerialRow0 = new StringBuilder( 256 );
			StringBuilder flashSerialRow1 = new StringBuilder( 256 );
			// Index 0 is read on every robot. On a robot with exactly two drives, index 1 is read
			// too and listed as top, with index 0 listed as bottom.
			mainForm.myRobot.GetDriveSerialFromFlash( mainForm.myRobotInfo.hRobot, 0, 0, flashSerialRow0 );
			if ( mainForm.myRobotInfo.dwNumDrives == 2 )
			{
				mainForm.myRobot.GetDriveSerialFromFlash( mainForm.myRobotInfo.hRobot, 0, 1, flashSerialRow1 );
				infoString = infoString + "TOP DRIVE: " + flashSerialRow1 + "\r\n";
				infoString = infoString + "BOTTOM DRIVE: " + flashSerialRow0 + "\r\n";
			}
			else
			{
				infoString = infoString + "DRIVE: " + flashSerialRow0 + "\r\n";
			}


			DevComponents.DotNetBar.MessageBoxEx.Show( infoString );
		}

		/// <summary>
		/// Reads one key into a 2048-character buffer with an empty default. It returns the text,
		/// or an empty string when nothing was copied, which covers a missing file, section or key
		/// and an empty value. Longer values come back cut to fit the buffer.
		/// </summary>
		public static string INIGetKeyValue( string strSection, string strKeyName, string strFileName )
		{
			int result = 0;
			int SIZE = 2048;

			StringBuilder tmpStr = new StringBuilder( SIZE );
			result = GetPrivateProfileString( strSection, strKeyName, "", tmpStr, SIZE, strFileName );
			if ( result > 0 )
				return tmpStr.ToString();
			else
				return "";
		}
        #endregion
    }
}
