/*
 * Centres the disc print on a publisher robot in one of two ways. Start Calibration runs a worker
 * thread that loads a disc, prints a first test pattern and unloads it, then waits for the user to
 * close a message box. It then prints a second pattern and opens the value panel with both
 * steppers at zero. The manual route opens the same panel, filled with the offsets the robot
 * currently reports. The arrow buttons step the label values within -32 to 32, and Set Values
 * builds an eight-byte command with a checksum, writes it through the main form, then reads the
 * status back to confirm it. SetMainForm must run before anything that reads strings or the robot,
 * and SetRobot must run before calibration, since it records the robot type that picks the pattern
 * files.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using DevComponents.DotNetBar;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;
using System.Resources;



namespace CalibratePublisher
{
	/// <summary>
	/// Summary description for Centering.
	/// </summary>
	public class Centering : System.Windows.Forms.UserControl
	{

		private DevComponents.DotNetBar.PanelEx panelEx2;
		private System.Windows.Forms.Label labelCenterHorz;
		private System.Windows.Forms.Label label2;
		private DevComponents.DotNetBar.ButtonX buttonXSetCenterValues;
		private DevComponents.DotNetBar.ButtonX buttonXCenterStart;
		private System.Windows.Forms.Label label1;
		private DevComponents.DotNetBar.ButtonX buttonXCenterNoCal;
		private DevComponents.DotNetBar.PanelEx panelExSetValues;
		private System.Threading.Thread m_WorkerThread;
		private Form1 mainForm;
		private DevComponents.DotNetBar.ButtonX buttonXHorzRight;
		private DevComponents.DotNetBar.ButtonX buttonXHorzLeft;
		private DevComponents.DotNetBar.ButtonX buttonXVertUp;
		private DevComponents.DotNetBar.ButtonX buttonXVertDown;
		private System.Windows.Forms.Label labelHorzValue;
		private System.Windows.Forms.Label labelVertValue;
		private System.Windows.Forms.Label labelCenterVert;
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		private System.Windows.Forms.Label labelNote;
		/// <summary>
		/// Public pictures that SetRobot swaps into panelEx2 by robot type.
		/// </summary>
		public Bitmap dpIIPict;
		public Bitmap dpSEPict;



		/// <summary>
		/// Used to find the local printer driver directory, under which the test pattern files are
		/// looked up.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("winspool.drv")]
		static extern bool GetPrinterDriverDirectory(StringBuilder pName, StringBuilder pEnv, int Level,[Out] StringBuilder outPath, int bufferSize,ref int Bytes);

		
		/// <summary>
		/// Set by ShowSetValues and read by the Set Values button. True makes the entered numbers
		/// deltas from the robot's current offsets; false makes them absolute values.
		/// </summary>
		bool fRunCalMode = true;
		/// <summary>
		/// Stays 0 until SetRobot copies it from the main form's robot info.
		/// </summary>
		private uint dwRobotType;
		private System.Windows.Forms.PictureBox pictureBoxStatus;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components = null;


		public Centering()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Both pictures come from embedded resources, and the DP II one is shown until
			// SetRobot picks otherwise.
			Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
			dpIIPict = new Bitmap(assem.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPII.Centering.png"));
			dpSEPict = new Bitmap(assem.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPSE.Centering.png"));

			panelEx2.Style.BackgroundImage = dpIIPict;

			labelVertValue.Text = "0";
			labelHorzValue.Text = "0";
		}

		public void SetMainForm(Form1 myForm)
		{
			// mainForm has to be set first because UpdateStrings looks up every caption through
			// it.
			mainForm = myForm;
			UpdateStrings();
		}

		public void SetRobot()
		{
			// Five DP II family types share the DP II picture; every other type gets the SE
			// picture.
			if (mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
				mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII ||
				mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO ||
				mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP ||
				mainForm.myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI)
			{
				panelEx2.Style.BackgroundImage = dpIIPict;
			}
			else
			{
				panelEx2.Style.BackgroundImage = dpSEPict;
			}
			// RunCenterCalibration chooses its pattern files from this copy, so SetRobot has to be
			// called again for a different robot.
			dwRobotType = mainForm.myRobotInfo.dwRobotType;
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Centering));
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.labelCenterVert = new System.Windows.Forms.Label();
			this.labelCenterHorz = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonXSetCenterValues = new DevComponents.DotNetBar.ButtonX();
			this.buttonXCenterNoCal = new DevComponents.DotNetBar.ButtonX();
			this.buttonXCenterStart = new DevComponents.DotNetBar.ButtonX();
			this.label1 = new System.Windows.Forms.Label();
			this.panelExSetValues = new DevComponents.DotNetBar.PanelEx();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.labelNote = new System.Windows.Forms.Label();
			this.labelVertValue = new System.Windows.Forms.Label();
			this.buttonXVertUp = new DevComponents.DotNetBar.ButtonX();
			this.buttonXVertDown = new DevComponents.DotNetBar.ButtonX();
			this.buttonXHorzLeft = new DevComponents.DotNetBar.ButtonX();
			this.buttonXHorzRight = new DevComponents.DotNetBar.ButtonX();
			this.labelHorzValue = new System.Windows.Forms.Label();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panelExSetValues.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx2
			// 
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.Location = new System.Drawing.Point(80, 32);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new System.Drawing.Size(264, 168);
			this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx2.Style.BackColor1.Alpha = ((byte)(0));
			this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.panelEx2.Style.BackColor2.Alpha = ((byte)(0));
			this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.panelEx2.Style.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("panelEx2.Style.BackgroundImage")));
			this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.TabIndex = 40;
			// 
			// labelCenterVert
			// 
			this.labelCenterVert.BackColor = System.Drawing.Color.Transparent;
			this.labelCenterVert.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelCenterVert.Location = new System.Drawing.Point(16, 48);
			this.labelCenterVert.Name = "labelCenterVert";
			this.labelCenterVert.Size = new System.Drawing.Size(88, 40);
			this.labelCenterVert.TabIndex = 39;
			this.labelCenterVert.Text = "Vertical";
			// 
			// labelCenterHorz
			// 
			this.labelCenterHorz.BackColor = System.Drawing.Color.Transparent;
			this.labelCenterHorz.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelCenterHorz.Location = new System.Drawing.Point(112, 208);
			this.labelCenterHorz.Name = "labelCenterHorz";
			this.labelCenterHorz.Size = new System.Drawing.Size(88, 40);
			this.labelCenterHorz.TabIndex = 38;
			this.labelCenterHorz.Text = "Horizontal";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 24);
			this.label2.TabIndex = 37;
			this.label2.Text = "2.  Set Calibration Values";
			// 
			// buttonXSetCenterValues
			// 
			this.buttonXSetCenterValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXSetCenterValues.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXSetCenterValues.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.buttonXSetCenterValues.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXSetCenterValues.Location = new System.Drawing.Point(144, 248);
			this.buttonXSetCenterValues.Name = "buttonXSetCenterValues";
			this.buttonXSetCenterValues.Size = new System.Drawing.Size(208, 40);
			this.buttonXSetCenterValues.TabIndex = 36;
			this.buttonXSetCenterValues.Text = "Set Values";
			this.buttonXSetCenterValues.Click += new System.EventHandler(this.buttonXSetCenterValues_Click);
			// 
			// buttonXCenterNoCal
			// 
			this.buttonXCenterNoCal.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXCenterNoCal.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXCenterNoCal.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.buttonXCenterNoCal.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXCenterNoCal.Location = new System.Drawing.Point(320, 52);
			this.buttonXCenterNoCal.Name = "buttonXCenterNoCal";
			this.buttonXCenterNoCal.Size = new System.Drawing.Size(208, 56);
			this.buttonXCenterNoCal.TabIndex = 33;
			this.buttonXCenterNoCal.Text = "Set Values without Calibration";
			this.buttonXCenterNoCal.Click += new System.EventHandler(this.buttonXCenterNoCal_Click);
			// 
			// buttonXCenterStart
			// 
			this.buttonXCenterStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXCenterStart.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXCenterStart.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.buttonXCenterStart.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXCenterStart.Location = new System.Drawing.Point(16, 52);
			this.buttonXCenterStart.Name = "buttonXCenterStart";
			this.buttonXCenterStart.Size = new System.Drawing.Size(208, 56);
			this.buttonXCenterStart.TabIndex = 32;
			this.buttonXCenterStart.Text = "Start Calibration";
			this.buttonXCenterStart.Click += new System.EventHandler(this.buttonXCenterStart_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(4, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 24);
			this.label1.TabIndex = 31;
			this.label1.Text = "1.  Perform Calibration";
			// 
			// panelExSetValues
			// 
			this.panelExSetValues.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelExSetValues.Controls.Add(this.panelEx1);
			this.panelExSetValues.Controls.Add(this.labelNote);
			this.panelExSetValues.Controls.Add(this.labelVertValue);
			this.panelExSetValues.Controls.Add(this.buttonXVertUp);
			this.panelExSetValues.Controls.Add(this.buttonXVertDown);
			this.panelExSetValues.Controls.Add(this.buttonXHorzLeft);
			this.panelExSetValues.Controls.Add(this.label2);
			this.panelExSetValues.Controls.Add(this.labelCenterHorz);
			this.panelExSetValues.Controls.Add(this.buttonXSetCenterValues);
			this.panelExSetValues.Controls.Add(this.panelEx2);
			this.panelExSetValues.Controls.Add(this.labelCenterVert);
			this.panelExSetValues.Controls.Add(this.buttonXHorzRight);
			this.panelExSetValues.Controls.Add(this.labelHorzValue);
			this.panelExSetValues.Location = new System.Drawing.Point(0, 152);
			this.panelExSetValues.Name = "panelExSetValues";
			this.panelExSetValues.Size = new System.Drawing.Size(536, 296);
			this.panelExSetValues.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelExSetValues.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.panelExSetValues.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.panelExSetValues.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelExSetValues.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelExSetValues.Style.GradientAngle = 90;
			this.panelExSetValues.TabIndex = 41;
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Location = new System.Drawing.Point(384, 168);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(120, 104);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Alpha = ((byte)(0));
			this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.panelEx1.Style.BackColor2.Alpha = ((byte)(0));
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.panelEx1.Style.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("panelEx1.Style.BackgroundImage")));
			this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Right;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 50;
			// 
			// labelNote
			// 
			this.labelNote.BackColor = System.Drawing.Color.Transparent;
			this.labelNote.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelNote.Location = new System.Drawing.Point(360, 32);
			this.labelNote.Name = "labelNote";
			this.labelNote.Size = new System.Drawing.Size(168, 136);
			this.labelNote.TabIndex = 49;
			this.labelNote.Text = "Enter the numbers whose lines touch in the horizonal and vertical boxes. Click Set" +
				" Values when finished.";
			// 
			// labelVertValue
			// 
			this.labelVertValue.BackColor = System.Drawing.Color.Transparent;
			this.labelVertValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelVertValue.Location = new System.Drawing.Point(24, 120);
			this.labelVertValue.Name = "labelVertValue";
			this.labelVertValue.Size = new System.Drawing.Size(40, 24);
			this.labelVertValue.TabIndex = 48;
			this.labelVertValue.Text = "0";
			this.labelVertValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonXVertUp
			// 
			this.buttonXVertUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXVertUp.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXVertUp.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.buttonXVertUp.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXVertUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonXVertUp.Image")));
			this.buttonXVertUp.Location = new System.Drawing.Point(24, 88);
			this.buttonXVertUp.Name = "buttonXVertUp";
			this.buttonXVertUp.Size = new System.Drawing.Size(40, 27);
			this.buttonXVertUp.TabIndex = 47;
			this.buttonXVertUp.Click += new System.EventHandler(this.buttonXVertUp_Click);
			// 
			// buttonXVertDown
			// 
			this.buttonXVertDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXVertDown.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXVertDown.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.buttonXVertDown.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXVertDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonXVertDown.Image")));
			this.buttonXVertDown.Location = new System.Drawing.Point(24, 144);
			this.buttonXVertDown.Name = "buttonXVertDown";
			this.buttonXVertDown.Size = new System.Drawing.Size(40, 27);
			this.buttonXVertDown.TabIndex = 45;
			this.buttonXVertDown.Click += new System.EventHandler(this.buttonXVertDown_Click);
			// 
			// buttonXHorzLeft
			// 
			this.buttonXHorzLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXHorzLeft.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXHorzLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.buttonXHorzLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXHorzLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXHorzLeft.Image")));
			this.buttonXHorzLeft.Location = new System.Drawing.Point(208, 208);
			this.buttonXHorzLeft.Name = "buttonXHorzLeft";
			this.buttonXHorzLeft.Size = new System.Drawing.Size(40, 27);
			this.buttonXHorzLeft.TabIndex = 44;
			this.buttonXHorzLeft.Click += new System.EventHandler(this.buttonXHorzLeft_Click);
			// 
			// buttonXHorzRight
			// 
			this.buttonXHorzRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXHorzRight.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXHorzRight.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			this.buttonXHorzRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXHorzRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXHorzRight.Image")));
			this.buttonXHorzRight.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonXHorzRight.Location = new System.Drawing.Point(288, 208);
			this.buttonXHorzRight.Name = "buttonXHorzRight";
			this.buttonXHorzRight.Size = new System.Drawing.Size(40, 27);
			this.buttonXHorzRight.TabIndex = 42;
			this.buttonXHorzRight.Click += new System.EventHandler(this.buttonXHorzRight_Click);
			// 
			// labelHorzValue
			// 
			this.labelHorzValue.BackColor = System.Drawing.Color.Transparent;
			this.labelHorzValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelHorzValue.Location = new System.Drawing.Point(248, 208);
			this.labelHorzValue.Name = "labelHorzValue";
			this.labelHorzValue.Size = new System.Drawing.Size(40, 27);
			this.labelHorzValue.TabIndex = 42;
			this.labelHorzValue.Text = "0";
			this.labelHorzValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// superTooltip1
			// 
			this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
			// 
			// pictureBoxStatus
			// 
			this.pictureBoxStatus.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxStatus.Image")));
			this.pictureBoxStatus.Location = new System.Drawing.Point(200, 120);
			this.pictureBoxStatus.Name = "pictureBoxStatus";
			this.pictureBoxStatus.Size = new System.Drawing.Size(144, 32);
			this.pictureBoxStatus.TabIndex = 47;
			this.pictureBoxStatus.TabStop = false;
			this.pictureBoxStatus.Visible = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(240, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 24);
			this.label3.TabIndex = 48;
			this.label3.Text = "- Or -";
			// 
			// Centering
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pictureBoxStatus);
			this.Controls.Add(this.buttonXCenterNoCal);
			this.Controls.Add(this.buttonXCenterStart);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panelExSetValues);
			this.Name = "Centering";
			this.Size = new System.Drawing.Size(544, 448);
			this.panelExSetValues.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion



		private void buttonXCenterStart_Click(object sender, System.EventArgs e)
		{

			// The status picture stays visible until ShowSetValues hides it at the end of the run.
			pictureBoxStatus.Show();
			// The button stays disabled from here until the second unload has finished.
			buttonXCenterStart.Enabled = false;
			// Calibration runs off the UI thread, so the robot waits and the modal prompt between
			// the two prints do not block the form.
			m_WorkerThread = new Thread(new ThreadStart(RunCenterCalibration));
			m_WorkerThread.Start();
		}



		private void RunCenterCalibration()
		{

			Thread.CurrentThread.Name = "CenterCalibration";

			// Each robot call is followed by WaitForCommand on the same handle before the next
			// call, which keeps load, print and unload in order.
			mainForm.myRobot.LoadPrinter(mainForm.myRobotHandle, PTRobot.PTRobotLocation.LOCATION_AUTO);
			mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle);

			String path;
		
			StringBuilder pathSB = new StringBuilder(1024);
			int iBytesNeeded = 0;
			// Null server and environment ask for the local machine's driver directory for the
			// current environment, written into the 1024-character buffer.
			GetPrinterDriverDirectory(null, null, 1,pathSB, 1024, ref iBytesNeeded);
			path = pathSB.ToString();




			// The robot type picks one of three first-pass pattern files under the driver
			// directory's \3 folder; the second pass below uses the same three-way split.
			if (dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
				dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII)
			{
				mainForm.myRobot.PrintFile(mainForm.myRobotHandle, path + @"\3\Brv2_CnL.prn", 0);
				
			}
			else if (dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO ||
				dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP ||
				dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI)
			{
				mainForm.myRobot.PrintFile(mainForm.myRobotHandle, path + @"\3\PT_Ct1PR.prn", 0);
			}
			else
			{
				mainForm.myRobot.PrintFile(mainForm.myRobotHandle, path + @"\3\PT_Ct1se.prn", 0);
			}
			mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle);

			mainForm.myRobot.UnLoadPrinter(mainForm.myRobotHandle, PTRobot.PTRobotLocation.LOCATION_AUTO);
			mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle);

			//	First portion of center calibration complete	
			CenteringMsg CenteringMsgDlg = new CenteringMsg(mainForm.GetString("fCenterMsgTitle"), 
				mainForm.GetString("fCenterMsg"));
			// ShowDialog blocks this worker thread, so the second pattern is not printed until the
			// user closes the prompt.
			CenteringMsgDlg.ShowDialog();
			

			mainForm.myRobot.LoadPrinter(mainForm.myRobotHandle, PTRobot.PTRobotLocation.LOCATION_AUTO);
			mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle);

			if (dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
				dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII)
			{
				mainForm.myRobot.PrintFile(mainForm.myRobotHandle, path + @"\3\Brv2_CnF.prn", 0);
				
			}
			else if (dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO ||
				dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP ||
				dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI)
			{
				mainForm.myRobot.PrintFile(mainForm.myRobotHandle, path + @"\3\PT_Ct2PR.prn", 0);
			}
			else
			{
				mainForm.myRobot.PrintFile(mainForm.myRobotHandle, path + @"\3\PT_Ct2se.prn", 0);
			}
			mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle);

			mainForm.myRobot.UnLoadPrinter(mainForm.myRobotHandle, PTRobot.PTRobotLocation.LOCATION_AUTO);
			mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle);



			//	Second portion of centering complete, get values, on the UI thread that owns the controls
			this.BeginInvoke((MethodInvoker)delegate
			{
				buttonXCenterStart.Enabled = true;

				// Opens the panel in calibration mode, so the values entered next are added to the
				// robot's current offsets.
				ShowSetValues(true, true);
			});

		}


		/// <summary>
		/// With fShow false it only hides the panel and leaves fRunCalMode unchanged; with fShow
		/// true it records fRunCalibration in fRunCalMode and fills the labels for that mode.
		/// </summary>
		public void ShowSetValues(bool fShow, bool fRunCalibration)
		{
		
			if (fShow)
			{
				fRunCalMode = fRunCalibration;
				if (fRunCalibration)
				{
					// Both steppers start at 0 because in this mode they are deltas.
					pictureBoxStatus.Hide();
					panelExSetValues.Show();
					panelEx1.Show();
					labelNote.Text = mainForm.GetString("fCenteringNote");
					labelHorzValue.Text = "0";
					labelVertValue.Text = "0";
				}
				else
				{
					pictureBoxStatus.Hide();

					panelExSetValues.Show();
					panelEx1.Hide();
					labelNote.Text = mainForm.GetString("fCenteringNoteNoCal");
					
					// Manual mode reads the live offsets so the user edits absolute values.
					PTRobot.PTRobotStatus2 sStatus = new PTRobot.PTRobotStatus2();

					mainForm.myRobot.GetRobotStatus2(mainForm.myRobotHandle, ref sStatus);

					// Shown through SByte, so a stored 0xFE displays as -2 rather than 254.
					labelHorzValue.Text = ((SByte)sStatus.dwHorizontalOffset).ToString();
					labelVertValue.Text = ((SByte)sStatus.dwVerticalOffset).ToString();


				}

			}
			else
			{
				panelExSetValues.Hide();

			}
		}


		public void UpdateStrings()
		{

			// Every caption and tooltip comes from mainForm.GetString; the arrow buttons get
			// tooltips only, since they show images.
			buttonXCenterNoCal.Text = mainForm.GetString("fCenterManualSetVal");
			superTooltip1.SetSuperTooltip(buttonXCenterNoCal, new SuperTooltipInfo(buttonXCenterNoCal.Text,
				"", mainForm.GetString("fCenterManualSetValTT"), null, null, eTooltipColor.Yellow));

			buttonXCenterStart.Text = mainForm.GetString("fCenterStartCal");
			superTooltip1.SetSuperTooltip(buttonXCenterStart, new SuperTooltipInfo(buttonXCenterStart.Text,
				"", mainForm.GetString("fCenterStartCalTT"), null, null, eTooltipColor.Yellow));

			buttonXSetCenterValues.Text = mainForm.GetString("fCenterSetValues");
			superTooltip1.SetSuperTooltip(buttonXSetCenterValues, new SuperTooltipInfo(buttonXSetCenterValues.Text,
				"", mainForm.GetString("fCenterSetValuesTT"), null, null, eTooltipColor.Yellow));

			labelCenterVert.Text = mainForm.GetString("fCenteringVertical");
			superTooltip1.SetSuperTooltip(buttonXVertUp, new SuperTooltipInfo(mainForm.GetString("fCenterVertUp"),
				"", mainForm.GetString("fCenterVertUpTT"), null, null, eTooltipColor.Yellow));
			superTooltip1.SetSuperTooltip(buttonXVertDown, new SuperTooltipInfo(mainForm.GetString("fCenterVertDown"),
				"", mainForm.GetString("fCenterVertDownTT"), null, null, eTooltipColor.Yellow));


			labelCenterHorz.Text = mainForm.GetString("fCenteringHorizontal");
			superTooltip1.SetSuperTooltip(buttonXHorzLeft, new SuperTooltipInfo(mainForm.GetString("fCenterHorzLeft"),
				"", mainForm.GetString("fCenterHorzLeftTT"), null, null, eTooltipColor.Yellow));
			superTooltip1.SetSuperTooltip(buttonXHorzRight, new SuperTooltipInfo(mainForm.GetString("fCenterHorzRight"),
				"", mainForm.GetString("fCenterHorzRightTT"), null, null, eTooltipColor.Yellow));

		
		}


		private void buttonXCenterNoCal_Click(object sender, System.EventArgs e)
		{
			ShowSetValues(true, false);
		}

		private void buttonXSetCenterValues_Click(object sender, System.EventArgs e)
		{
			// Convert.ToSByte throws on a value outside -128 to 127; the steppers keep the labels
			// within -32 to 32.
			SetCenterValue(Convert.ToSByte(labelHorzValue.Text), Convert.ToSByte(labelVertValue.Text), fRunCalMode);
		}


		/// <summary>
		/// Builds the eight-byte offset command, sends it, waits for idle and compares the
		/// read-back offsets. Returns true in every case; the result reaches the user only through
		/// the message boxes.
		/// </summary>
		private bool SetCenterValue(sbyte bHorzValue, sbyte bVertValue, bool fRunCal)
		{
			Byte[] SetCenterCmd = new byte[8];
			Byte bChecksum = 0;

			sbyte TempVertVal;
			sbyte TempHorzVal;

			PTRobot.PTRobotStatus2 sStatus = new PTRobot.PTRobotStatus2();
			// The current offsets are read first because calibration mode adds to them.
			mainForm.myRobot.GetRobotStatus2(mainForm.myRobotHandle, ref sStatus);

			// Bytes 0 to 2 are a fixed header, and bytes 5 and 6 are sent as zero.
			SetCenterCmd[0] = 0x1b;
			SetCenterCmd[1] = 0x4;
			SetCenterCmd[2] = 0x3;


			if (fRunCal)
			{
				// Example: a current vertical offset of 5 with an entered -3 gives 2 as the new
				// absolute value.
				TempVertVal = (sbyte)(sStatus.dwVerticalOffset + bVertValue);
				TempHorzVal = (sbyte)(sStatus.dwHorizontalOffset + bHorzValue);
			}
			else
			{
				TempVertVal = bVertValue;
				TempHorzVal = bHorzValue;
			}

			// Casting to Byte keeps the two's-complement bits, so -3 is sent as 253.
			SetCenterCmd[3] = (Byte)TempVertVal;
			SetCenterCmd[4] = (Byte)TempHorzVal;
			SetCenterCmd[5] = 0;
			SetCenterCmd[6] = 0;
			// The checksum is the byte sum of bytes 0 to 6, wrapping at 256. Example: the header
			// sums to 34; with vertical 2 and horizontal 253, 34+2+253 = 289, stored as 33.
			for (int i=0;i<7;i++)
			{
				bChecksum += SetCenterCmd[i];
			}
			SetCenterCmd[7] = bChecksum;

			mainForm.WriteBytesToPrinter(SetCenterCmd, 8);
			// Waiting for idle before the second status read gives the printer time to apply the
			// command before the comparison.
			mainForm.WaitForIdle();

			mainForm.myRobot.GetRobotStatus2(mainForm.myRobotHandle, ref sStatus);

			// Success needs both axes to match the values sent, compared as signed bytes.
			if (((SByte)sStatus.dwVerticalOffset == TempVertVal) &&
				((SByte)sStatus.dwHorizontalOffset == TempHorzVal))
			{
				MessageBox.Show(mainForm.GetString("fCenterUpdateSuccess"),
					mainForm.GetString("fCommonSuccess"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				// In calibration mode the steppers reset to 0 because the new offsets are now the
				// baseline; in manual mode they show the confirmed absolute values.
				if (fRunCal)
				{
					labelHorzValue.Text = "0";
					labelVertValue.Text = "0";
				}
				else
				{
					labelHorzValue.Text = ((SByte)sStatus.dwHorizontalOffset).ToString();
					labelVertValue.Text = ((SByte)sStatus.dwVerticalOffset).ToString();
				}
				

			}
			else
			{
				MessageBox.Show(mainForm.GetString("fCenterNotUpdated"),
					mainForm.GetString("fCommonError"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}


			return true;
		}


		/// <summary>
		/// The right arrow lowers the horizontal value by one; at -32 or below it sets the label
		/// back to -32 instead.
		/// </summary>
		private void buttonXHorzRight_Click(object sender, System.EventArgs e)
		{
			int value = Convert.ToInt32(labelHorzValue.Text);
			if (value <= -32)
			{
				labelHorzValue.Text = "-32";
			}
			else
			{
				value--;
				labelHorzValue.Text = Convert.ToString(value);
			}
		}

		/// <summary>
		/// The left arrow raises the horizontal value by one, clamped at 32.
		/// </summary>
		private void buttonXHorzLeft_Click(object sender, System.EventArgs e)
		{
			int value = Convert.ToInt32(labelHorzValue.Text);
			if (value >= 32)
			{
				labelHorzValue.Text = "32";
			}
			else
			{
				value++;
				labelHorzValue.Text = Convert.ToString(value);
			}
			
		}

		/// <summary>
		/// Up raises the vertical value by one, clamped at 32.
		/// </summary>
		private void buttonXVertUp_Click(object sender, System.EventArgs e)
		{
			int value = Convert.ToInt32(labelVertValue.Text);
			if (value >= 32)
			{
				labelVertValue.Text = "32";
			}
			else
			{
				value++;
				labelVertValue.Text = Convert.ToString(value);
			}
		}

		/// <summary>
		/// Down lowers the vertical value by one, clamped at -32.
		/// </summary>
		private void buttonXVertDown_Click(object sender, System.EventArgs e)
		{
			int value = Convert.ToInt32(labelVertValue.Text);
			if (value <= -32)
			{
				labelVertValue.Text = "-32";
			}
			else
			{
				value--;
				labelVertValue.Text = Convert.ToString(value);
			}
		}

	}
}
