/*
 * Lets an operator read, adjust and send the robot arm's signed position offsets for the recorder,
 * printer and bin, and drive the arm there to check them. Offsets come from a 100-byte block read
 * through the host form and are shown as text in the value labels. The arrow buttons step those
 * labels within -32..32. Each Set button sends its label's value as an 8-byte command, carries a
 * disc to the matching position and hovers. Every command ends in a one-byte additive checksum and
 * is followed by a wait for the device to go idle. SetMainForm must run before any other member,
 * because all device access and all localized strings go through the host form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace CalibratePublisher
{
	/// <summary>
	/// User control that holds the offset editor; it keeps no offset state of its own beyond the
	/// text of its value labels.
	/// </summary>
	public class SEPositions : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Numeric values matter: SetOffset casts the member straight into the command byte that
        /// selects which offset is written.
        /// </summary>
        public enum Positions
        {
            RECORDER = 1,
            PRINTER = 2,
            BIN = 3,
            HOOK = 4,
            TRAY = 5,
            PICKER = 6,
            ARMHOME = 7
        }
        #region VARIABLES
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
        /// Host form through which every read, write, idle wait, robot status query and string
        /// lookup is routed; it stays null until SetMainForm is called.
        /// </summary>
        private Form1 mainForm;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        /// <summary>
        /// The value labels double as the pending offset: arrow buttons edit their text and the Set
        /// handlers parse it back with Convert.ToSByte, so the text must always be a valid signed
        /// byte.
        /// </summary>
        private System.Windows.Forms.Label labelPrinterValue;
        private System.Windows.Forms.Label labelRecorderValue;
        private System.Windows.Forms.Label labelBinValue;
        private System.Windows.Forms.Label labelInst;
        #endregion
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SEPositions()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the base call runs in
			// both cases.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SEPositions));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelInst = new System.Windows.Forms.Label();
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
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 19;
            // 
            // labelInst
            // 
            this.labelInst.BackColor = System.Drawing.Color.Transparent;
            this.labelInst.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelInst.Location = new System.Drawing.Point(160, 376);
            this.labelInst.Name = "labelInst";
            this.labelInst.Size = new System.Drawing.Size(280, 32);
            this.labelInst.TabIndex = 63;
            this.labelInst.Text = "Hover your mouse over the buttons for further instructions.";
            // 
            // labelBinValue
            // 
            this.labelBinValue.BackColor = System.Drawing.Color.Transparent;
            this.labelBinValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelBinValue.Location = new System.Drawing.Point(512, 216);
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
            this.labelRecorderValue.Location = new System.Drawing.Point(48, 328);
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
            this.labelPrinterValue.Location = new System.Drawing.Point(48, 64);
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
            this.buttonXBinLeft.Location = new System.Drawing.Point(470, 216);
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
            this.buttonXBinRight.Location = new System.Drawing.Point(554, 216);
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
            this.buttonXRecorderLeft.Location = new System.Drawing.Point(6, 328);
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
            this.buttonXRecorderRight.Location = new System.Drawing.Point(90, 328);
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
            this.labelBin.Location = new System.Drawing.Point(488, 184);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new System.Drawing.Size(88, 24);
            this.labelBin.TabIndex = 12;
            this.labelBin.Text = "Bin";
            // 
            // buttonXSetBin
            // 
            this.buttonXSetBin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetBin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetBin.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonXSetBin.Location = new System.Drawing.Point(472, 248);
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
            this.labelPrinter.Location = new System.Drawing.Point(8, 32);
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
            this.buttonXSetPrinter.Location = new System.Drawing.Point(8, 96);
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
            this.labelRecorder.Location = new System.Drawing.Point(0, 304);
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
            this.buttonXSetRecorder.Location = new System.Drawing.Point(8, 360);
            this.buttonXSetRecorder.Name = "buttonXSetRecorder";
            this.buttonXSetRecorder.Size = new System.Drawing.Size(120, 32);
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
            this.buttonXPrinterRight.Location = new System.Drawing.Point(90, 64);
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
            this.buttonXPrinterLeft.Location = new System.Drawing.Point(6, 64);
            this.buttonXPrinterLeft.Name = "buttonXPrinterLeft";
            this.buttonXPrinterLeft.Size = new System.Drawing.Size(40, 27);
            this.buttonXPrinterLeft.TabIndex = 47;
            this.buttonXPrinterLeft.Click += new System.EventHandler(this.buttonXPrinterLeft_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            // 
            // SEPositions
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "SEPositions";
            this.Size = new System.Drawing.Size(608, 416);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// Must be called once before the control is used. It stores the host and immediately
		/// applies localized texts, so a null argument fails here with a NullReferenceException.
		/// </summary>
		public void SetMainForm(Form1 myForm)
		{
			mainForm = myForm;
			UpdateStrings();
		}

        /// <summary>
        /// Each call reads a fresh 100-byte block from the device and picks one byte: recorder at
        /// index 54, printer at 55, bin at 56. Any other position returns 0 without looking at the
        /// data.
        /// </summary>
        public SByte GetOffset(Positions pos)
        {
            Byte[] memData = new Byte[100];
            mainForm.ReadBytesFromPrinter(memData, 100);
            if (pos == Positions.RECORDER)
            {
                // The raw byte is reinterpreted as signed, so a stored 253 reads back as -3;
                // unchecked keeps values above 127 from throwing.
                return unchecked((SByte)memData[54]);
            }
            else if (pos == Positions.PRINTER)
            {
                return unchecked((SByte)memData[55]);
            }
            else if (pos == Positions.BIN)
            {
                return unchecked((SByte)memData[56]);
            }
            return 0;
        }

        /// <summary>
        /// Releases a held disc into the bin and leaves the picker unchanged when it is already
        /// empty.
        /// </summary>
        public void ClearPicker()
        {
            if (PickerHasDisc() == true)
            {
                MoveTo(Positions.BIN);
                // PickDrop is a single toggle command; it drops here only because the check above
                // proved a disc is held.
                PickDrop();
            }
        }

        /// <summary>
        /// Reloads all three labels from the device, discarding any unsent arrow edits. It performs
        /// three separate reads, one per position.
        /// </summary>
        public void UpdateUI()
        {
            labelBinValue.Text = GetOffset(Positions.BIN).ToString();
            labelPrinterValue.Text = GetOffset(Positions.PRINTER).ToString();
            labelRecorderValue.Text = GetOffset(Positions.RECORDER).ToString();
        }
        /// <summary>
        /// Button texts are set before the tooltips, because each tooltip header reuses its
        /// button's current text.
        /// </summary>
        public void UpdateStrings()
        {
			labelInst.Text = mainForm.GetString("fOffsetsInst");
			labelBin.Text = mainForm.GetString("fCommonBin");
			labelPrinter.Text = mainForm.GetString("fCommonPrinter");
			labelRecorder.Text = mainForm.GetString("fCommonRecorder");
			buttonXDrop.Text = mainForm.GetString("fOffsetsDrop");
            superTooltip1.SetSuperTooltip(buttonXDrop, new SuperTooltipInfo(buttonXDrop.Text, "", mainForm.GetString("fOffsetsDropTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
			buttonXPick.Text = mainForm.GetString("fOffsetsPick");
            superTooltip1.SetSuperTooltip(buttonXPick, new SuperTooltipInfo(buttonXPick.Text, "", mainForm.GetString("fOffsetsPickTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
			// All three Set buttons share one localized caption.
			buttonXSetBin.Text = buttonXSetPrinter.Text = buttonXSetRecorder.Text = mainForm.GetString("fOffsetsSetMove");
            superTooltip1.SetSuperTooltip(buttonXSetBin, new SuperTooltipInfo(buttonXSetBin.Text, "", mainForm.GetString("fOffsetsBinSetMoveTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXSetPrinter, new SuperTooltipInfo(buttonXSetPrinter.Text, "", mainForm.GetString("fOffsetsPrinterSetMoveTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXSetRecorder, new SuperTooltipInfo(buttonXSetRecorder.Text, "", mainForm.GetString("fOffsetsRecorderSetMoveTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));

            // The six arrow buttons share two caption and description pairs, one for left and one
            // for right, regardless of which position they adjust.
            superTooltip1.SetSuperTooltip(buttonXPrinterLeft, new SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"), "", mainForm.GetString("fOffsetsMoveLeftTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXRecorderLeft, new SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"), "", mainForm.GetString("fOffsetsMoveLeftTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXBinLeft, new SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"), "", mainForm.GetString("fOffsetsMoveLeftTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXPrinterRight, new SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"), "", mainForm.GetString("fOffsetsMoveRightTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXRecorderRight, new SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"), "", mainForm.GetString("fOffsetsMoveRightTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXBinRight, new SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"), "", mainForm.GetString("fOffsetsMoveRightTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));

        }

        #region PICKER FUNCTIONS
        /// <summary>
        /// Sends the toggle command only when the picker is empty, so a second click never drops a
        /// disc it just picked.
        /// </summary>
        private void buttonXPick_Click(object sender, System.EventArgs e)
        {
            if (!PickerHasDisc())
            {
                PickDrop();
            }
        }
        /// <summary>
        /// Mirror of the pick handler: the toggle goes out only when a disc is held.
        /// </summary>
        private void buttonXDrop_Click(object sender, System.EventArgs e)
        {
            if (PickerHasDisc())
            {
                PickDrop();
            }

        }
        /// <summary>
        /// Queries the robot's extended status and reports a disc only when the pick-switch field
        /// equals DISC_PICKER_HAS_DISC; every other value counts as empty.
        /// </summary>
        private Boolean PickerHasDisc()
        {
            PTRobot.PTRobotStatus2 mySt = new PTRobot.PTRobotStatus2();
            mainForm.myRobot.GetRobotStatus2(mainForm.myRobotHandle, ref mySt);
            if (mySt.dwDiscPickSwitchStatus == (uint)PTRobot.PickerStatus.DISC_PICKER_HAS_DISC)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region MOVE FUNCTIONS
        /// <summary>
        /// Builds an 8-byte command whose third byte chooses the tray direction, sends it and
        /// blocks until the device is idle.
        /// </summary>
        private void MovePrinterTray(Boolean fTrayOut)
        {
            Byte[] outBuffer = new Byte[8];
            Byte i, check = 0;

            outBuffer[0] = 0x1B;
            outBuffer[1] = 0x04;
            if (fTrayOut)
            {
                outBuffer[2] = 0x93;
            }
            else
            {
                outBuffer[2] = 0x94;
            }
            outBuffer[3] = 0x00;
            outBuffer[4] = 0x00;
            outBuffer[5] = 0x00;
            outBuffer[6] = 0x00;
            // Checksum is the low byte of the sum of bytes 0 to 6. Byte arithmetic wraps, so the
            // cast keeps only the remainder modulo 256.
            for (i = 0; i < 7; i++)
            {
                check = (Byte)(check + outBuffer[i]);
            }
            outBuffer[7] = check;
            mainForm.WriteBytesToPrinter(outBuffer, 8);
            mainForm.WaitForIdle();
        }

        #endregion

        #region LOW LEVEL COMMANDS

        /// <summary>
        /// Sends a move command and waits for idle. Only BIN and RECORDER get their own codes;
        /// PRINTER and every other member fall through to 142.
        /// </summary>
        void MoveTo(Positions pos)
        {
            Byte[] outBuffer = new Byte[8];
            Byte  myParam, check = 0;
            int i;

            outBuffer[0] = 0x1B;
            outBuffer[1] = 0x04;
			if( pos == Positions.BIN)
			{
				myParam = 144;
			}
			else if (pos == Positions.RECORDER)
			{
				myParam = 143;
			}
			else 
			{
				myParam = 142;
			}
			outBuffer[2] = myParam;
			outBuffer[3] = 0x00;
            outBuffer[4] = 0x00;
            outBuffer[5] = 0x00;
            outBuffer[6] = 0x00;
            // For BIN the sum is 27 + 4 + 144 + 0 + 0 + 0 + 0 = 175, which fits in a byte and
            // becomes the last byte unchanged.
            for (i=0;i<7;i++)
            {
                check = (Byte)(check + outBuffer[i]);
            }
            outBuffer[7] = check;
            mainForm.WriteBytesToPrinter(outBuffer,8);
            mainForm.WaitForIdle();
        }

        /// <summary>
        /// Writes one offset: byte 2 is the set code 8, byte 3 the position's enum value and byte 4
        /// the offset. The arm does not move here.
        /// </summary>
        void SetOffset(Positions pos, Byte bValue)
        {
            Byte[] outBuffer = new Byte[8];
            Byte check = 0;
            int i;

            outBuffer[0] = 0x1B;
            outBuffer[1] = 0x04;
            outBuffer[2] = 8;
            outBuffer[3] = (Byte) pos;
            // Callers pass a signed value cast to Byte, so -3 arrives as 253; the checksum for BIN
            // with -3 is 27 + 4 + 8 + 3 + 253 = 295, stored as 295 - 256 = 39.
            outBuffer[4] = bValue;
            outBuffer[5] = 0x00;
            outBuffer[6] = 0x00;
            for (i = 0; i < 7; i++)
            {
                check = (Byte)(check + outBuffer[i]);
            }
            outBuffer[7] = check;
            mainForm.WriteBytesToPrinter(outBuffer, 8);
            mainForm.WaitForIdle();
        }

        /// <summary>
        /// Sends command code 155 with no parameters and waits for idle. The Set handlers call it
        /// last, after the move.
        /// </summary>
        void Hover()
        {
            Byte[] outBuffer = new Byte[8];
            Byte check = 0;
            int i;

            outBuffer[0] = 0x1B;
            outBuffer[1] = 0x04;
            outBuffer[2] = 155;
            outBuffer[3] = 0x00;
            outBuffer[4] = 0x00;
            outBuffer[5] = 0x00;
            outBuffer[6] = 0x00;
            for (i = 0; i < 7; i++)
            {
                check = (Byte)(check + outBuffer[i]);
            }
            outBuffer[7] = check;
            mainForm.WriteBytesToPrinter(outBuffer, 8);
            mainForm.WaitForIdle();

        }

        /// <summary>
        /// The same command both picks and drops. Whether a disc ends up held depends on the
        /// picker's prior state, which callers check with PickerHasDisc.
        /// </summary>
        private void PickDrop()
        {
            Byte[] outBuffer = new Byte[8];
            Byte check = 0;
            int i;

            outBuffer[0] = 0x1B;
            outBuffer[1] = 0x04;
            outBuffer[2] = 0x92;
            outBuffer[3] = 0x00;
            outBuffer[4] = 0x00;
            outBuffer[5] = 0x00;
            outBuffer[6] = 0x00;
            // For this command the checksum is 27 + 4 + 146 = 177.
            for (i = 0; i < 7; i++)
            {
                check = (Byte)(check + outBuffer[i]);
            }
            outBuffer[7] = check;
            mainForm.WriteBytesToPrinter(outBuffer, 8);
            mainForm.WaitForIdle();
        }


        #endregion

        #region BUTTONS
        /// <summary>
        /// Order matters: a disc is fetched from the bin first when none is held, so the arm
        /// carries one to the new position. Then the offset is written, the arm moves and hovers,
        /// and UpdateUI reloads the labels from the device.
        /// </summary>
        private void buttonXSetBin_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (!PickerHasDisc())
            {
                MoveTo(Positions.BIN);
                PickDrop();
            }
            // A label that is not a number from -128 to 127 throws here, after a disc may already
            // have been picked.
            SetOffset(Positions.BIN, (Byte)Convert.ToSByte(labelBinValue.Text));
            MoveTo(Positions.BIN);
            Hover();
            this.Cursor = Cursors.Default;
            UpdateUI();
        }

        /// <summary>
        /// Same sequence as the bin handler, with the printer tray driven out before the arm moves
        /// to the printer.
        /// </summary>
        private void buttonXSetPrinter_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (!PickerHasDisc())
            {
                MoveTo(Positions.BIN);
                PickDrop();
            }
            SetOffset(Positions.PRINTER, (Byte)Convert.ToSByte(labelPrinterValue.Text));
            // Must come after the offset is written and before MoveTo, so the tray is extended
            // when the arm arrives.
            MovePrinterTray(true);
            MoveTo(Positions.PRINTER);
            Hover();
            this.Cursor = Cursors.Default;
            UpdateUI();
        }

        /// <summary>
        /// Opens the first drive in the host's drive list and pulls the printer tray in before
        /// moving to the recorder. The drive call needs at least one entry in that list.
        /// </summary>
        private void buttonXSetRecorder_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (!PickerHasDisc())
            {
                MoveTo(Positions.BIN);
                PickDrop();
            }
            SetOffset(Positions.RECORDER, (Byte)Convert.ToSByte(labelRecorderValue.Text));
            mainForm.myRobot.OpenCloseDrive(mainForm.hDrivesPT[0], PTRobot.DriveAction.DRIVE_OPEN);
            MovePrinterTray(false);
            MoveTo(Positions.RECORDER);
            Hover();
            this.Cursor = Cursors.Default;
            UpdateUI();

        }

        /// <summary>
        /// Left raises the offset by one, up to 32: 31 becomes 32, 32 stays 32, and a device value
        /// above 32 such as 40 is forced back to 32.
        /// </summary>
        private void buttonXPrinterLeft_Click(object sender, System.EventArgs e)
        {
            SByte newVal = Convert.ToSByte(labelPrinterValue.Text);
            if (newVal >= 32)
            {
                labelPrinterValue.Text = "32"; 
            }
            else
            {
                newVal += 1;
                labelPrinterValue.Text = Convert.ToString(newVal);
            }
        }

        /// <summary>
        /// Right lowers the offset by one, down to -32: -31 becomes -32, and -32 or anything below
        /// is written as -32.
        /// </summary>
        private void buttonXPrinterRight_Click(object sender, System.EventArgs e)
        {
            SByte newVal = Convert.ToSByte(labelPrinterValue.Text);
            if (newVal <= -32)
            {
                labelPrinterValue.Text = "-32"; 
            }
            else
            {
                newVal -= 1;
                labelPrinterValue.Text = Convert.ToString(newVal);
            }
        }

        /// <summary>
        /// Same stepping and clamping as the printer left button, applied to the bin label only.
        /// </summary>
        private void buttonXBinLeft_Click(object sender, System.EventArgs e)
        {
            SByte newVal = Convert.ToSByte(labelBinValue.Text);
            if (newVal >= 32)
            {
                labelBinValue.Text = "32"; 
            }
            else
            {
                newVal += 1;
                labelBinValue.Text = Convert.ToString(newVal);
            }
        }

        /// <summary>
        /// Same stepping and clamping as the printer right button, applied to the bin label only.
        /// </summary>
        private void buttonXBinRight_Click(object sender, System.EventArgs e)
        {
            SByte newVal = Convert.ToSByte(labelBinValue.Text);
            if (newVal <= -32)
            {
                labelBinValue.Text = "-32"; 
            }
            else
            {
                newVal -= 1;
                labelBinValue.Text = Convert.ToString(newVal);
            }
        }

        /// <summary>
        /// Same stepping and clamping as the printer left button, applied to the recorder label
        /// only.
        /// </summary>
        private void buttonXRecorderLeft_Click(object sender, System.EventArgs e)
        {
            SByte newVal = Convert.ToSByte(labelRecorderValue.Text);
            if (newVal >= 32)
            {
                labelRecorderValue.Text = "32"; 
            }
            else
            {
                newVal += 1;
                labelRecorderValue.Text = Convert.ToString(newVal);
            }
        }

        /// <summary>
        /// Same stepping and clamping as the printer right button, applied to the recorder label
        /// only.
        /// </summary>
        private void buttonXRecorderRight_Click(object sender, System.EventArgs e)
        {
            SByte newVal = Convert.ToSByte(labelRecorderValue.Text);
            if (newVal <= -32)
            {
                labelRecorderValue.Text = "-32"; 
            }
            else
            {
                newVal -= 1;
                labelRecorderValue.Text = Convert.ToString(newVal);
            }
        }
        #endregion
    }
}
