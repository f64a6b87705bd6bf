/*
 * Lets a technician adjust and test four signed arm offsets stored on the robot. GetOffset reads
 * them from a 100-byte block from the device, and UpdateUI shows them in the value labels. The
 * arrow buttons change only the label text, within -32..32. A Set button writes that label value
 * back with SetOffset, moves the arm to the spot, hovers there, and then rereads every offset.
 * Every robot command is an eight-byte frame built the same way, sent with
 * mainForm.WriteBytesToPrinter and followed by mainForm.WaitForIdle. SetMainForm must run before
 * any other public member, because they all go through mainForm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static CalibratePublisher.PTRobot;

namespace CalibratePublisher
{
	public class DPIIPositions : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Members take the values 0 to 7 in declaration order, and SetOffset sends that number
		/// (LEFT_BIN 0, RECORDER 1, PRINTER 2, RIGHT_BIN 3), so reordering the first four changes
		/// what is written to the device.
		/// </summary>
		public enum Positions {LEFT_BIN, RECORDER, PRINTER, RIGHT_BIN, HOOK, TRAY, PICKER, ARMHOME};

		private DevComponents.DotNetBar.PanelEx panelEx1;
		private System.Windows.Forms.Label labelBin;
		private DevComponents.DotNetBar.ButtonX buttonXSetBin;
		private System.Windows.Forms.Label labelPrinter;
		private DevComponents.DotNetBar.ButtonX buttonXSetPrinter;
		private System.Windows.Forms.Label labelRecorder;
		private DevComponents.DotNetBar.ButtonX buttonXSetRecorder;
		private DevComponents.DotNetBar.ButtonX buttonXDrop;
		private DevComponents.DotNetBar.ButtonX buttonXPick;
		private DevComponents.DotNetBar.ButtonX buttonXPrinterLeft;
		private DevComponents.DotNetBar.ButtonX buttonXPrinterRight;
		private DevComponents.DotNetBar.ButtonX buttonXRecorderLeft;
		private DevComponents.DotNetBar.ButtonX buttonXRecorderRight;
		private DevComponents.DotNetBar.ButtonX buttonXBinLeft;
		private DevComponents.DotNetBar.ButtonX buttonXBinRight;
		/// <summary>
		/// Null until SetMainForm assigns it; every device call, string lookup and status query
		/// goes through it.
		/// </summary>
		Form1 mainForm;
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		/// <summary>
		/// The value labels hold the pending offset as text. The arrow and Set handlers parse them,
		/// so they must always contain an integer in -32..32.
		/// </summary>
		private System.Windows.Forms.Label labelPrinterValue;
		private System.Windows.Forms.Label labelRecorderValue;
		private System.Windows.Forms.Label labelBinValue;
		private System.Windows.Forms.Label labelLeftBinValue;
		private DevComponents.DotNetBar.ButtonX buttonXLeftBinLeft;
		private DevComponents.DotNetBar.ButtonX buttonXLeftBinRight;
		private System.Windows.Forms.Label labelLeftBin;
		private DevComponents.DotNetBar.ButtonX buttonXSetLeftBin;
		private System.Windows.Forms.Label labelInst;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DPIIPositions()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Localizes the texts at once but does not read the offsets, so the value labels keep
		/// their design-time "0" until the caller runs UpdateUI.
		/// </summary>
		public void SetMainForm(Form1 myForm)
		{
			mainForm = myForm;
			UpdateStrings();
		}

		/// <summary>
		/// Reads a fresh block on every call and reinterprets one byte as signed, so a stored 253
		/// comes back as -3. HOOK, TRAY, PICKER and ARMHOME still cause the read but return 0.
		/// </summary>
		public sbyte GetOffset(Positions pos)
		{
			byte[] bufPTInfo = new byte[100];
			mainForm.ReadBytesFromPrinter(bufPTInfo, 100);
			if (pos == Positions.RECORDER)
				return((sbyte)bufPTInfo[75]);
			else if (pos == Positions.PRINTER)
				return((sbyte)bufPTInfo[76]);
			else if (pos == Positions.RIGHT_BIN)
				return((sbyte)bufPTInfo[77]);
			else if (pos == Positions.LEFT_BIN)
				return((sbyte)bufPTInfo[74]);
			return(0);
		}

		/// <summary>
		/// Makes four separate device reads and overwrites all four labels, so any arrow nudges
		/// that were not saved are lost whenever this runs, including at the end of every Set
		/// handler.
		/// </summary>
		public void UpdateUI()
		{
			sbyte bBinOffset;
			sbyte bLeftBinOffset;
			sbyte bPrinterOffset;
			sbyte bRecorderOffset;

			bBinOffset = GetOffset(Positions.RIGHT_BIN);
			labelBinValue.Text = bBinOffset.ToString();

			bLeftBinOffset = GetOffset(Positions.LEFT_BIN);
			labelLeftBinValue.Text = bLeftBinOffset.ToString();

			bPrinterOffset = GetOffset(Positions.PRINTER);
			labelPrinterValue.Text = bPrinterOffset.ToString();

			bRecorderOffset = GetOffset(Positions.RECORDER);
			labelRecorderValue.Text = bRecorderOffset.ToString();
		}


		/// <summary>
		/// The tooltip titles reuse each button's Text, so a button's text must be assigned before
		/// the tooltip line that reads it.
		/// </summary>
		public void UpdateStrings()
		{
			labelBin.Text = mainForm.GetString("fCommonRightBin");
			labelLeftBin.Text = mainForm.GetString("fCommonLeftBin");
			labelPrinter.Text = mainForm.GetString("fCommonPrinter");
			labelRecorder.Text = mainForm.GetString("fCommonRecorder");
			buttonXDrop.Text = mainForm.GetString("fOffsetsDrop");
			superTooltip1.SetSuperTooltip(buttonXDrop, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXDrop.Text, "", mainForm.GetString("fOffsetsDropTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));

			buttonXPick.Text = mainForm.GetString("fOffsetsPick");
			superTooltip1.SetSuperTooltip(buttonXPick, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXPick.Text, "", mainForm.GetString("fOffsetsPickTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));

			// One localized string is shared by all four Set buttons, and it is assigned before
			// the tooltips below read their Text.
			buttonXSetBin.Text = buttonXSetLeftBin.Text = buttonXSetPrinter.Text = buttonXSetRecorder.Text = mainForm.GetString("fOffsetsSetMove");

			superTooltip1.SetSuperTooltip(buttonXSetBin, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXSetBin.Text, "", mainForm.GetString("fOffsetsBinSetMoveTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
			superTooltip1.SetSuperTooltip(buttonXSetLeftBin, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXSetLeftBin.Text, "", mainForm.GetString("fOffsetsLeftBinSetMoveTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
			superTooltip1.SetSuperTooltip(buttonXSetPrinter, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXSetPrinter.Text, "", mainForm.GetString("fOffsetsPrinterSetMoveTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
			superTooltip1.SetSuperTooltip(buttonXSetRecorder, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXSetRecorder.Text, "", mainForm.GetString("fOffsetsRecorderSetMoveTT"),
				null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));

			// The arrow buttons show only an image, so the tooltip title is looked up separately.
			// All four left arrows share one title and body, and all four right arrows share
			// another.
			superTooltip1.SetSuperTooltip(buttonXPrinterLeft, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"), "", 
				mainForm.GetString("fOffsetsMoveLeftTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
			superTooltip1.SetSuperTooltip(buttonXRecorderLeft, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"), "", 
				mainForm.GetString("fOffsetsMoveLeftTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
			superTooltip1.SetSuperTooltip(buttonXBinLeft, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"), "", 
				mainForm.GetString("fOffsetsMoveLeftTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
			superTooltip1.SetSuperTooltip(buttonXLeftBinLeft, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"), "", 
				mainForm.GetString("fOffsetsMoveLeftTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));

			superTooltip1.SetSuperTooltip(buttonXPrinterRight, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"), "", 
				mainForm.GetString("fOffsetsMoveRightTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
			superTooltip1.SetSuperTooltip(buttonXRecorderRight, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"), "", 
				mainForm.GetString("fOffsetsMoveRightTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
			superTooltip1.SetSuperTooltip(buttonXBinRight, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"), "", 
				mainForm.GetString("fOffsetsMoveRightTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
			superTooltip1.SetSuperTooltip(buttonXLeftBinRight, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"), "", 
				mainForm.GetString("fOffsetsMoveRightTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));

			labelInst.Text = mainForm.GetString("fOffsetsInst");
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is released here; the base class disposes
			// the child controls.
			if( disposing )
			{
				if(components != null)
				{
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DPIIPositions));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.labelInst = new System.Windows.Forms.Label();
			this.labelLeftBinValue = new System.Windows.Forms.Label();
			this.buttonXLeftBinLeft = new DevComponents.DotNetBar.ButtonX();
			this.buttonXLeftBinRight = new DevComponents.DotNetBar.ButtonX();
			this.labelLeftBin = new System.Windows.Forms.Label();
			this.buttonXSetLeftBin = new DevComponents.DotNetBar.ButtonX();
			this.labelBinValue = new System.Windows.Forms.Label();
			this.labelRecorderValue = new System.Windows.Forms.Label();
			this.labelPrinterValue = new System.Windows.Forms.Label();
			this.buttonXBinLeft = new DevComponents.DotNetBar.ButtonX();
			this.buttonXBinRight = new DevComponents.DotNetBar.ButtonX();
			this.buttonXRecorderLeft = new DevComponents.DotNetBar.ButtonX();
			this.buttonXRecorderRight = new DevComponents.DotNetBar.ButtonX();
			this.buttonXDrop = new DevComponents.DotNetBar.ButtonX();
			this.buttonXPick = new DevComponents.DotNetBar.ButtonX();
			this.labelBin = new System.Windows.Forms.Label();
			this.buttonXSetBin = new DevComponents.DotNetBar.ButtonX();
			this.labelPrinter = new System.Windows.Forms.Label();
			this.buttonXSetPrinter = new DevComponents.DotNetBar.ButtonX();
			this.labelRecorder = new System.Windows.Forms.Label();
			this.buttonXSetRecorder = new DevComponents.DotNetBar.ButtonX();
			this.buttonXPrinterRight = new DevComponents.DotNetBar.ButtonX();
			this.buttonXPrinterLeft = new DevComponents.DotNetBar.ButtonX();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Controls.Add(this.labelInst);
			this.panelEx1.Controls.Add(this.labelLeftBinValue);
			this.panelEx1.Controls.Add(this.buttonXLeftBinLeft);
			this.panelEx1.Controls.Add(this.buttonXLeftBinRight);
			this.panelEx1.Controls.Add(this.labelLeftBin);
			this.panelEx1.Controls.Add(this.buttonXSetLeftBin);
			this.panelEx1.Controls.Add(this.labelBinValue);
			this.panelEx1.Controls.Add(this.labelRecorderValue);
			this.panelEx1.Controls.Add(this.labelPrinterValue);
			this.panelEx1.Controls.Add(this.buttonXBinLeft);
			this.panelEx1.Controls.Add(this.buttonXBinRight);
			this.panelEx1.Controls.Add(this.buttonXRecorderLeft);
			this.panelEx1.Controls.Add(this.buttonXRecorderRight);
			this.panelEx1.Controls.Add(this.buttonXDrop);
			this.panelEx1.Controls.Add(this.buttonXPick);
			this.panelEx1.Controls.Add(this.labelBin);
			this.panelEx1.Controls.Add(this.buttonXSetBin);
			this.panelEx1.Controls.Add(this.labelPrinter);
			this.panelEx1.Controls.Add(this.buttonXSetPrinter);
			this.panelEx1.Controls.Add(this.labelRecorder);
			this.panelEx1.Controls.Add(this.buttonXSetRecorder);
			this.panelEx1.Controls.Add(this.buttonXPrinterRight);
			this.panelEx1.Controls.Add(this.buttonXPrinterLeft);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(608, 416);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Alpha = ((System.Byte)(0));
			this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.panelEx1.Style.BackColor2.Alpha = ((System.Byte)(0));
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.panelEx1.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.Style.BackgroundImage")));
			this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 19;
			// 
			// labelInst
			// 
			this.labelInst.BackColor = System.Drawing.Color.Transparent;
			this.labelInst.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelInst.Location = new System.Drawing.Point(168, 376);
			this.labelInst.Name = "labelInst";
			this.labelInst.Size = new System.Drawing.Size(280, 32);
			this.labelInst.TabIndex = 62;
			this.labelInst.Text = "Hover your mouse over the buttons for further instructions.";
			// 
			// labelLeftBinValue
			// 
			this.labelLeftBinValue.BackColor = System.Drawing.Color.Transparent;
			this.labelLeftBinValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelLeftBinValue.Location = new System.Drawing.Point(48, 128);
			this.labelLeftBinValue.Name = "labelLeftBinValue";
			this.labelLeftBinValue.Size = new System.Drawing.Size(40, 24);
			this.labelLeftBinValue.TabIndex = 61;
			this.labelLeftBinValue.Text = "0";
			this.labelLeftBinValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonXLeftBinLeft
			// 
			this.buttonXLeftBinLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXLeftBinLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXLeftBinLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXLeftBinLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXLeftBinLeft.Image")));
			this.buttonXLeftBinLeft.Location = new System.Drawing.Point(8, 128);
			this.buttonXLeftBinLeft.Name = "buttonXLeftBinLeft";
			this.buttonXLeftBinLeft.Size = new System.Drawing.Size(40, 27);
			this.buttonXLeftBinLeft.TabIndex = 60;
			this.buttonXLeftBinLeft.Click += new System.EventHandler(this.buttonXLeftBinLeft_Click);
			// 
			// buttonXLeftBinRight
			// 
			this.buttonXLeftBinRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXLeftBinRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXLeftBinRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXLeftBinRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXLeftBinRight.Image")));
			this.buttonXLeftBinRight.Location = new System.Drawing.Point(88, 128);
			this.buttonXLeftBinRight.Name = "buttonXLeftBinRight";
			this.buttonXLeftBinRight.Size = new System.Drawing.Size(40, 27);
			this.buttonXLeftBinRight.TabIndex = 59;
			this.buttonXLeftBinRight.Click += new System.EventHandler(this.buttonXLeftBinRight_Click);
			// 
			// labelLeftBin
			// 
			this.labelLeftBin.BackColor = System.Drawing.Color.Transparent;
			this.labelLeftBin.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelLeftBin.Location = new System.Drawing.Point(16, 96);
			this.labelLeftBin.Name = "labelLeftBin";
			this.labelLeftBin.Size = new System.Drawing.Size(120, 24);
			this.labelLeftBin.TabIndex = 58;
			this.labelLeftBin.Text = "Left Bin";
			// 
			// buttonXSetLeftBin
			// 
			this.buttonXSetLeftBin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXSetLeftBin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXSetLeftBin.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXSetLeftBin.Location = new System.Drawing.Point(8, 160);
			this.buttonXSetLeftBin.Name = "buttonXSetLeftBin";
			this.buttonXSetLeftBin.Size = new System.Drawing.Size(120, 32);
			this.buttonXSetLeftBin.TabIndex = 57;
			this.buttonXSetLeftBin.Text = "Set and Move To";
			this.buttonXSetLeftBin.Click += new System.EventHandler(this.buttonXSetLeftBin_Click);
			// 
			// labelBinValue
			// 
			this.labelBinValue.BackColor = System.Drawing.Color.Transparent;
			this.labelBinValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBinValue.Location = new System.Drawing.Point(528, 336);
			this.labelBinValue.Name = "labelBinValue";
			this.labelBinValue.Size = new System.Drawing.Size(40, 24);
			this.labelBinValue.TabIndex = 56;
			this.labelBinValue.Text = "0";
			this.labelBinValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelRecorderValue
			// 
			this.labelRecorderValue.BackColor = System.Drawing.Color.Transparent;
			this.labelRecorderValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRecorderValue.Location = new System.Drawing.Point(56, 344);
			this.labelRecorderValue.Name = "labelRecorderValue";
			this.labelRecorderValue.Size = new System.Drawing.Size(40, 24);
			this.labelRecorderValue.TabIndex = 55;
			this.labelRecorderValue.Text = "0";
			this.labelRecorderValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelPrinterValue
			// 
			this.labelPrinterValue.BackColor = System.Drawing.Color.Transparent;
			this.labelPrinterValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPrinterValue.Location = new System.Drawing.Point(528, 152);
			this.labelPrinterValue.Name = "labelPrinterValue";
			this.labelPrinterValue.Size = new System.Drawing.Size(40, 24);
			this.labelPrinterValue.TabIndex = 54;
			this.labelPrinterValue.Text = "0";
			this.labelPrinterValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonXBinLeft
			// 
			this.buttonXBinLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXBinLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXBinLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXBinLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXBinLeft.Image")));
			this.buttonXBinLeft.Location = new System.Drawing.Point(488, 336);
			this.buttonXBinLeft.Name = "buttonXBinLeft";
			this.buttonXBinLeft.Size = new System.Drawing.Size(40, 27);
			this.buttonXBinLeft.TabIndex = 53;
			this.buttonXBinLeft.Click += new System.EventHandler(this.buttonXBinLeft_Click);
			// 
			// buttonXBinRight
			// 
			this.buttonXBinRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXBinRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXBinRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXBinRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXBinRight.Image")));
			this.buttonXBinRight.Location = new System.Drawing.Point(568, 336);
			this.buttonXBinRight.Name = "buttonXBinRight";
			this.buttonXBinRight.Size = new System.Drawing.Size(40, 27);
			this.buttonXBinRight.TabIndex = 51;
			this.buttonXBinRight.Click += new System.EventHandler(this.buttonXBinRight_Click);
			// 
			// buttonXRecorderLeft
			// 
			this.buttonXRecorderLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXRecorderLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXRecorderLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXRecorderLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXRecorderLeft.Image")));
			this.buttonXRecorderLeft.Location = new System.Drawing.Point(8, 344);
			this.buttonXRecorderLeft.Name = "buttonXRecorderLeft";
			this.buttonXRecorderLeft.Size = new System.Drawing.Size(40, 27);
			this.buttonXRecorderLeft.TabIndex = 50;
			this.buttonXRecorderLeft.Click += new System.EventHandler(this.buttonXRecorderLeft_Click);
			// 
			// buttonXRecorderRight
			// 
			this.buttonXRecorderRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXRecorderRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXRecorderRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXRecorderRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXRecorderRight.Image")));
			this.buttonXRecorderRight.Location = new System.Drawing.Point(96, 344);
			this.buttonXRecorderRight.Name = "buttonXRecorderRight";
			this.buttonXRecorderRight.Size = new System.Drawing.Size(40, 27);
			this.buttonXRecorderRight.TabIndex = 48;
			this.buttonXRecorderRight.Click += new System.EventHandler(this.buttonXRecorderRight_Click);
			// 
			// buttonXDrop
			// 
			this.buttonXDrop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXDrop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXDrop.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXDrop.Location = new System.Drawing.Point(456, 48);
			this.buttonXDrop.Name = "buttonXDrop";
			this.buttonXDrop.Size = new System.Drawing.Size(144, 32);
			this.buttonXDrop.TabIndex = 15;
			this.buttonXDrop.Text = "Drop";
			this.buttonXDrop.Click += new System.EventHandler(this.buttonXDrop_Click);
			// 
			// buttonXPick
			// 
			this.buttonXPick.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXPick.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXPick.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXPick.Location = new System.Drawing.Point(456, 8);
			this.buttonXPick.Name = "buttonXPick";
			this.buttonXPick.Size = new System.Drawing.Size(144, 32);
			this.buttonXPick.TabIndex = 14;
			this.buttonXPick.Text = "Pick";
			this.buttonXPick.Click += new System.EventHandler(this.buttonXPick_Click);
			// 
			// labelBin
			// 
			this.labelBin.BackColor = System.Drawing.Color.Transparent;
			this.labelBin.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBin.Location = new System.Drawing.Point(488, 304);
			this.labelBin.Name = "labelBin";
			this.labelBin.Size = new System.Drawing.Size(120, 24);
			this.labelBin.TabIndex = 12;
			this.labelBin.Text = "Right Bin";
			// 
			// buttonXSetBin
			// 
			this.buttonXSetBin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXSetBin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXSetBin.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXSetBin.Location = new System.Drawing.Point(488, 368);
			this.buttonXSetBin.Name = "buttonXSetBin";
			this.buttonXSetBin.Size = new System.Drawing.Size(120, 32);
			this.buttonXSetBin.TabIndex = 6;
			this.buttonXSetBin.Text = "Set and Move To";
			this.buttonXSetBin.Click += new System.EventHandler(this.buttonXSetBin_Click);
			// 
			// labelPrinter
			// 
			this.labelPrinter.BackColor = System.Drawing.Color.Transparent;
			this.labelPrinter.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPrinter.Location = new System.Drawing.Point(480, 120);
			this.labelPrinter.Name = "labelPrinter";
			this.labelPrinter.Size = new System.Drawing.Size(88, 24);
			this.labelPrinter.TabIndex = 11;
			this.labelPrinter.Text = "Printer";
			// 
			// buttonXSetPrinter
			// 
			this.buttonXSetPrinter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXSetPrinter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXSetPrinter.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXSetPrinter.Location = new System.Drawing.Point(488, 184);
			this.buttonXSetPrinter.Name = "buttonXSetPrinter";
			this.buttonXSetPrinter.Size = new System.Drawing.Size(120, 32);
			this.buttonXSetPrinter.TabIndex = 7;
			this.buttonXSetPrinter.Text = "Set and Move To";
			this.buttonXSetPrinter.Click += new System.EventHandler(this.buttonXSetPrinter_Click);
			// 
			// labelRecorder
			// 
			this.labelRecorder.BackColor = System.Drawing.Color.Transparent;
			this.labelRecorder.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRecorder.Location = new System.Drawing.Point(8, 320);
			this.labelRecorder.Name = "labelRecorder";
			this.labelRecorder.Size = new System.Drawing.Size(112, 24);
			this.labelRecorder.TabIndex = 13;
			this.labelRecorder.Text = "Recorder";
			// 
			// buttonXSetRecorder
			// 
			this.buttonXSetRecorder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXSetRecorder.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXSetRecorder.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXSetRecorder.Location = new System.Drawing.Point(8, 376);
			this.buttonXSetRecorder.Name = "buttonXSetRecorder";
			this.buttonXSetRecorder.Size = new System.Drawing.Size(128, 32);
			this.buttonXSetRecorder.TabIndex = 5;
			this.buttonXSetRecorder.Text = "Set and Move To";
			this.buttonXSetRecorder.Click += new System.EventHandler(this.buttonXSetRecorder_Click);
			// 
			// buttonXPrinterRight
			// 
			this.buttonXPrinterRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXPrinterRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXPrinterRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXPrinterRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXPrinterRight.Image")));
			this.buttonXPrinterRight.Location = new System.Drawing.Point(568, 152);
			this.buttonXPrinterRight.Name = "buttonXPrinterRight";
			this.buttonXPrinterRight.Size = new System.Drawing.Size(40, 27);
			this.buttonXPrinterRight.TabIndex = 45;
			this.buttonXPrinterRight.Click += new System.EventHandler(this.buttonXPrinterRight_Click);
			// 
			// buttonXPrinterLeft
			// 
			this.buttonXPrinterLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXPrinterLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXPrinterLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXPrinterLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXPrinterLeft.Image")));
			this.buttonXPrinterLeft.Location = new System.Drawing.Point(488, 152);
			this.buttonXPrinterLeft.Name = "buttonXPrinterLeft";
			this.buttonXPrinterLeft.Size = new System.Drawing.Size(40, 27);
			this.buttonXPrinterLeft.TabIndex = 47;
			this.buttonXPrinterLeft.Click += new System.EventHandler(this.buttonXPrinterLeft_Click);
			// 
			// superTooltip1
			// 
			this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
			// 
			// DPIIPositions
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelEx1);
			this.Name = "DPIIPositions";
			this.Size = new System.Drawing.Size(608, 416);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Pick and Drop send the same PickDrop command. The state check makes Pick act only when
		/// the picker is empty and Drop only when it holds a disc; otherwise the click does
		/// nothing.
		/// </summary>
		private void buttonXPick_Click(object sender, System.EventArgs e)
		{
			if (PickerHasDisc() == false)
				PickDrop();
		}

		private void buttonXDrop_Click(object sender, System.EventArgs e)
		{
			if (PickerHasDisc() == true)
			PickDrop();
		}

		/// <summary>
		/// Replaces the panel background with an image held by mainForm, so SetMainForm must have
		/// run first.
		/// </summary>
		public void SetAsXR()
		{
			panelEx1.Style.BackgroundImage = mainForm.dpXRPos;
		}

		/// <summary>
		/// Queries the status on every call. Only DISC_PICKER_HAS_DISC in dwDiscPickSwitchStatus
		/// counts as holding a disc; any other value is treated as empty.
		/// </summary>
		private bool PickerHasDisc()
		{
			var TheStatus = new PTRobotStatus2();
			mainForm.myRobot.GetRobotStatus2(mainForm.myRobotHandle, ref TheStatus);
			if(TheStatus.dwDiscPickSwitchStatus == (uint)PickerStatus.DISC_PICKER_HAS_DISC)
				return(true);
			else
				return(false);
		}

		/// <summary>
		/// If a disc is held, carries it to the right bin and releases it there; otherwise sends
		/// nothing.
		/// </summary>
		public void ClearPicker()
		{
			if (PickerHasDisc() == true)
			{
				MoveTo(Positions.RIGHT_BIN);
				PickDrop();
			}
		}

		/// <summary>
		/// The frame layout is the same in every sender: bytes 0 and 1 never change, byte 2 is the
		/// command, bytes 3 to 6 are arguments (all zero here), and byte 7 is the checksum.
		/// fTrayOut chooses between two command bytes.
		/// </summary>
		private void MovePrinterTray(bool fTrayOut)
		{
			byte bChecksum = 0;
			byte[] bufWrite = new byte[8];

			bufWrite[0] = 0x1B;
			bufWrite[1] = 0x04;
			if (fTrayOut == true)
			bufWrite[2] = 0x93;
			else
			bufWrite[2] = 0x94;
			bufWrite[3] = 0x00;
			bufWrite[4] = 0x00;
			bufWrite[5] = 0x00;
			bufWrite[6] = 0x00;

			// Byte addition wraps modulo 256. For tray out the sum is 27+4+147 = 178, which is
			// stored in byte 7.
			for (int i = 0; i < 7; i++)
				bChecksum += bufWrite[i];
			bufWrite[7] = bChecksum;
			mainForm.WriteBytesToPrinter(bufWrite, 8);

			mainForm.WaitForIdle();
		}

		/// <summary>
		/// Only the two bins, the printer and the recorder have a command byte. Any other position
		/// leaves result at 0, so nothing is sent and the method does not wait for idle.
		/// </summary>
		private void MoveTo(Positions pos)
		{
			byte bChecksum = 0, result = 0;
			byte[] bufWrite = new byte[8];

			bufWrite[0] = 0x1B;
			bufWrite[1] = 0x04;
			
			if (pos == Positions.LEFT_BIN)
				result = 0x8D;
			else if (pos == Positions.RECORDER)
				result = 0x8F;
			else if (pos == Positions.PRINTER)
				result = 0x8E;
			else if (pos == Positions.RIGHT_BIN)
				result = 0x90;

			if (result != 0)
			{
				bufWrite[2] = result;
				bufWrite[3] = 0x00;
				bufWrite[4] = 0x00;
				bufWrite[5] = 0x00;
				bufWrite[6] = 0x00;

				for (int i = 0; i < 7; i++)
					bChecksum += bufWrite[i];
				bufWrite[7] = bChecksum;
				mainForm.WriteBytesToPrinter(bufWrite, 8);
				
				mainForm.WaitForIdle();
			}
		}

		/// <summary>
		/// Byte 3 carries the position's enum number and byte 4 the offset as a raw byte. For
		/// RIGHT_BIN with -3, bytes 3 and 4 are 3 and 253, and the checksum 27+4+8+3+253 = 295
		/// wraps to 39.
		/// </summary>
		private void SetOffset(Positions pos, byte bValue)
		{
			byte[] bufWrite = new byte[8];
			byte bChecksum = 0;

			bufWrite[0] = 0x1B;
			bufWrite[1] = 0x04;
			bufWrite[2] = 0x08;
			bufWrite[3] = Convert.ToByte(pos);
			bufWrite[4] = bValue;
			bufWrite[5] = 0x00;
			bufWrite[6] = 0x00;

			for (int i = 0; i < 7; i++)
				bChecksum += bufWrite[i];
			bufWrite[7] = bChecksum;
			mainForm.WriteBytesToPrinter(bufWrite, 8);

			mainForm.WaitForIdle();
		}

		/// <summary>
		/// The same fixed frame as the other senders, with its own command byte and no arguments.
		/// </summary>
		private void Hover()
		{
			byte[] bufWrite = new byte[8];
			byte bChecksum = 0;

			bufWrite[0] = 0x1B;
			bufWrite[1] = 0x04;
			bufWrite[2] = 0x9B;
			bufWrite[3] = 0x00;
			bufWrite[4] = 0x00;
			bufWrite[5] = 0x00;
			bufWrite[6] = 0x00;

			for (int i = 0; i < 7; i++)
				bChecksum += bufWrite[i];
			bufWrite[7] = bChecksum;
			mainForm.WriteBytesToPrinter(bufWrite, 8);

			mainForm.WaitForIdle();
		}

		/// <summary>
		/// Callers use this one command both to take a disc when the picker is empty and to release
		/// one when it holds a disc.
		/// </summary>
		private void PickDrop()
		{
			byte[] bufWrite = new byte[8];
			byte bChecksum = 0;

			bufWrite[0] = 0x1B;
			bufWrite[1] = 0x04;
			bufWrite[2] = 0x92;
			bufWrite[3] = 0x00;
			bufWrite[4] = 0x00;
			bufWrite[5] = 0x00;
			bufWrite[6] = 0x00;

			for (int i = 0; i < 7; i++)
				bChecksum += bufWrite[i];
			bufWrite[7] = bChecksum;
			mainForm.WriteBytesToPrinter(bufWrite, 8);

			mainForm.WaitForIdle();
		}

		/// <summary>
		/// Each Set handler follows the same order: make sure a disc is held by picking from the
		/// right bin if needed, store the label's offset, move to the spot and hover, then reread.
		/// </summary>
		private void buttonXSetBin_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			if (PickerHasDisc() == false)
			{
				MoveTo(Positions.RIGHT_BIN);
				PickDrop();
			}

			// Parsing as sbyte keeps the value in signed range, and the byte cast keeps its bit
			// pattern. So -5 is sent as 251, and GetOffset reads it back as -5.
			SetOffset(Positions.RIGHT_BIN, (byte)Convert.ToSByte(labelBinValue.Text));

			MoveTo(Positions.RIGHT_BIN);
			Hover();

			this.Cursor = Cursors.Default;

			// Rereads the device so the labels show what was actually stored.
			UpdateUI();
		}

		private void buttonXSetPrinter_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			if (PickerHasDisc() == false)
			{
				MoveTo(Positions.RIGHT_BIN);
				PickDrop();
			}

			SetOffset(Positions.PRINTER, (byte)Convert.ToSByte(labelPrinterValue.Text));

			// The tray is moved out (true) before the arm travels to the printer.
			MovePrinterTray(true);
			MoveTo(Positions.PRINTER);
			Hover();

			this.Cursor = Cursors.Default;

			UpdateUI();
		}

		private void buttonXSetRecorder_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			if (PickerHasDisc() == false)
			{
				MoveTo(Positions.RIGHT_BIN);
				PickDrop();
			}
 
			SetOffset(Positions.RECORDER, (byte)Convert.ToSByte(labelRecorderValue.Text));

			// Opens the first drive in hDrivesPT and pulls the printer tray in (false) before the
			// arm moves to the recorder.
			mainForm.myRobot.OpenCloseDrive(mainForm.hDrivesPT[0], DriveAction.DRIVE_OPEN);
			MovePrinterTray(false);

			MoveTo(Positions.RECORDER);
			Hover();

			this.Cursor = Cursors.Default;

			UpdateUI();
		}

		/// <summary>
		/// The left arrow raises the value by one and holds it at 32: 31 becomes 32, and 32 stays
		/// 32. The -32..32 range fits sbyte, so Convert.ToSByte in the Set handler cannot overflow.
		/// </summary>
		private void buttonXPrinterLeft_Click(object sender, System.EventArgs e)
		{
			int val = Convert.ToInt32(labelPrinterValue.Text);
			if (val >= 32)
				labelPrinterValue.Text = (32).ToString();
			else
				labelPrinterValue.Text = (val + 1).ToString();
		}

		/// <summary>
		/// The right arrow lowers the value by one and holds it at -32: -31 becomes -32, and -32
		/// stays -32.
		/// </summary>
		private void buttonXPrinterRight_Click(object sender, System.EventArgs e)
		{
			int val = Convert.ToInt32(labelPrinterValue.Text);
			if (val <= -32)
				labelPrinterValue.Text = (-32).ToString();
			else
				labelPrinterValue.Text = (val - 1).ToString();
		}

		/// <summary>
		/// Same clamped step as the printer arrows, applied to the right-bin label.
		/// </summary>
		private void buttonXBinLeft_Click(object sender, System.EventArgs e)
		{
			int val = Convert.ToInt32(labelBinValue.Text);
			if (val >= 32)
				labelBinValue.Text = (32).ToString();
			else
				labelBinValue.Text = (val + 1).ToString();
		}

		private void buttonXBinRight_Click(object sender, System.EventArgs e)
		{
			int val = Convert.ToInt32(labelBinValue.Text);
			if (val <= -32)
				labelBinValue.Text = (-32).ToString();
			else
				labelBinValue.Text = (val - 1).ToString();
		}

		/// <summary>
		/// Same clamped step, applied to the recorder label.
		/// </summary>
		private void buttonXRecorderLeft_Click(object sender, System.EventArgs e)
		{
			int val = Convert.ToInt32(labelRecorderValue.Text);
			if (val >= 32)
				labelRecorderValue.Text = (32).ToString();
			else
				labelRecorderValue.Text = (val + 1).ToString();
		}

		private void buttonXRecorderRight_Click(object sender, System.EventArgs e)
		{
			int val = Convert.ToInt32(labelRecorderValue.Text);
			if (val <= -32)
				labelRecorderValue.Text = (-32).ToString();
			else
				labelRecorderValue.Text = (val - 1).ToString();
		}

		/// <summary>
		/// A missing disc is still picked from the right bin, not the left, before the left-bin
		/// offset is stored and the arm moves there.
		/// </summary>
		private void buttonXSetLeftBin_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			if (PickerHasDisc() == false)
			{
				MoveTo(Positions.RIGHT_BIN);
				PickDrop();
			}

			SetOffset(Positions.LEFT_BIN, (byte)Convert.ToSByte(labelLeftBinValue.Text));

			MoveTo(Positions.LEFT_BIN);
			Hover();

			this.Cursor = Cursors.Default;

			UpdateUI();
		}


		/// <summary>
		/// Same clamped step, applied to the left-bin label; left raises the value and right lowers
		/// it, as for the other positions.
		/// </summary>
		private void buttonXLeftBinRight_Click(object sender, System.EventArgs e)
		{
			int val = Convert.ToInt32(labelLeftBinValue.Text);
			if (val <= -32)
				labelLeftBinValue.Text = (-32).ToString();
			else
				labelLeftBinValue.Text = (val - 1).ToString();
		}

		private void buttonXLeftBinLeft_Click(object sender, System.EventArgs e)
		{
			int val = Convert.ToInt32(labelLeftBinValue.Text);
			if (val >= 32)
				labelLeftBinValue.Text = (32).ToString();
			else
				labelLeftBinValue.Text = (val + 1).ToString();
		}
	}
}
