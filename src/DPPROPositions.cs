/*
 * Shows five signed arm offsets read from the device and lets the technician step each one between
 * -32 and 32 with arrow buttons, then store it with a Set button that also moves the arm there.
 * All device traffic goes through the owning Form1: offsets come from a single 100-byte read, and
 * each arm action is an 8-byte command packet that is written and then followed by a wait for
 * idle. Every Set handler follows the same order: make sure the picker holds a disc, store the
 * offset, prepare the drives or printer tray, move, hover, then re-read all offsets into the
 * labels. SetMainForm must be called before any other member, because almost every method
 * dereferences mainForm.
 */
using System.Windows.Forms;
using System;

namespace CalibratePublisher
{
    public class DPPROPositions : System.Windows.Forms.UserControl
    {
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
        /// Owning form that supplies device I/O, the robot handle, drive handles and translated
        /// strings; it stays null until SetMainForm is called.
        /// </summary>
        private Form1 mainForm;
        /// <summary>
        /// Holds the rich tooltips that UpdateStrings attaches to every button.
        /// </summary>
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;

        /// <summary>
        /// The numeric values matter: SetOffset sends the member's integer value as the position
        /// byte, so LEFT_BIN=0, RECORDER=1, BOT_RECORDER=2, PRINTER=3 and RIGHT_BIN=4 go to the
        /// device as written. Reordering or inserting members changes what is sent.
        /// </summary>
        public enum Positions
        {
            LEFT_BIN = 0,        
            RECORDER,
            BOT_RECORDER,
            PRINTER,        
            RIGHT_BIN,      
            HOOK,           
            TRAY,           
            PICKER,         
            ARMHOME
        };

        /// <summary>
        /// The value labels are the only store for an offset being edited; the arrow buttons change
        /// their text and the Set buttons parse it back.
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
        private System.Windows.Forms.Label labelBotRecorderValue;
        private DevComponents.DotNetBar.ButtonX buttonXBotRecorderLeft;
        private DevComponents.DotNetBar.ButtonX buttonXBotRecorderRight;
        private System.Windows.Forms.Label labelBotRecorder;
        private DevComponents.DotNetBar.ButtonX buttonXSetBotRecorder;

        /// <summary>
        /// Stays null here because InitializeComponent never assigns it, so Dispose checks it
        /// before disposing.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public DPPROPositions()
        {
            // Only builds the controls; mainForm is not yet set, so strings and offsets are not
            // loaded until SetMainForm and UpdateUI are called.
            InitializeComponent();
        }

        public void SetMainForm(Form1 myForm)
        {
            // Must be stored before UpdateStrings runs, because that method reads every caption
            // through mainForm.
            mainForm = myForm;
            UpdateStrings();
        }

        /// <summary>
        /// Reads the whole 100-byte block from the device on every call and returns one byte of it
        /// reinterpreted as signed. The byte index depends on the position: left bin 69, top
        /// recorder 70, bottom recorder 71, printer 72, right bin 73. For example, a stored byte of
        /// 254 comes back as -2. HOOK, TRAY, PICKER and ARMHOME fall through and return 0 without
        /// using the data.
        /// </summary>
        public sbyte GetOffset(Positions pos)
        {
            byte[] bData = new byte[100];
            mainForm.ReadBytesFromPrinter(bData,100);
            if(pos == Positions.RECORDER)
            {
                return (sbyte)bData[70];
            }
            else
            if(pos == Positions.PRINTER)
            {
                return (sbyte)bData[72];
            }
            else
            if(pos == Positions.RIGHT_BIN)
            {
                return (sbyte)bData[73];
            }
            else
            if(pos == Positions.LEFT_BIN)
            {
                return (sbyte)bData[69];
            }
            else
            if(pos == Positions.BOT_RECORDER)
            {
                return (sbyte)bData[71];
            }

            return 0;
        }

        /// <summary>
        /// Makes five separate device reads, one per GetOffset call, and overwrites any unsaved
        /// arrow-button edits with the values now stored on the device.
        /// </summary>
        public void UpdateUI()
        {
            labelBinValue.Text = GetOffset(DPPROPositions.Positions.RIGHT_BIN).ToString();
            labelLeftBinValue.Text = GetOffset(DPPROPositions.Positions.LEFT_BIN).ToString();
            labelPrinterValue.Text = GetOffset(DPPROPositions.Positions.PRINTER).ToString();
            labelRecorderValue.Text = GetOffset(DPPROPositions.Positions.RECORDER).ToString();
            labelBotRecorderValue.Text = GetOffset(Positions.BOT_RECORDER).ToString();
        }

        /// <summary>
        /// Swaps the panel background only when the flag is true; otherwise the image set in
        /// InitializeComponent stays. It needs mainForm to be set already.
        /// </summary>
        public void SetRobot(Boolean fXRSeries)
        {
            // set image per robot.
            if(fXRSeries)
            {
                panelEx1.Style.BackgroundImage = mainForm.dpXRPPos;
            }

            return;
        }

        public void UpdateStrings()
        {
            // Each caption is looked up by key through mainForm.GetString, so this method can be
            // called again to apply a new language.
            labelBin.Text = mainForm.GetString("fCommonRightBin");
            labelLeftBin.Text = mainForm.GetString("fCommonLeftBin");
            labelPrinter.Text = mainForm.GetString("fCommonPrinter");
            labelRecorder.Text = mainForm.GetString("fCommonRecorder");

            // buttons
            buttonXDrop.Text = mainForm.GetString("fOffsetsDrop");
            // The tooltip title comes from the button's Text, so each caption is assigned before
            // the tooltip that copies it.
            superTooltip1.SetSuperTooltip(buttonXDrop, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXDrop.Text,"",mainForm.GetString("fOffsetsDropTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            buttonXPick.Text = mainForm.GetString("fOffsetsPick");
            superTooltip1.SetSuperTooltip(buttonXPick, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXPick.Text,"",mainForm.GetString("fOffsetsPickTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));

            // All five Set buttons share one caption from a single lookup, while each gets its own
            // tooltip body below.
            buttonXSetLeftBin.Text = buttonXSetBin.Text = buttonXSetPrinter.Text = buttonXSetRecorder.Text = buttonXSetBotRecorder.Text = mainForm.GetString("fOffsetsSetMove");
            superTooltip1.SetSuperTooltip(buttonXSetBin, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXSetBin.Text,"",mainForm.GetString("fOffsetsBinSetMoveTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXSetLeftBin, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXSetLeftBin.Text,"",mainForm.GetString("fOffsetsLeftBinSetMoveTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXSetPrinter, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXSetPrinter.Text,"",mainForm.GetString("fOffsetsPrinterSetMoveTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXSetRecorder, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXSetRecorder.Text,"",mainForm.GetString("fOffsetsRecorderTopSetMoveTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXSetBotRecorder, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXSetBotRecorder.Text,"",mainForm.GetString("fOffsetsRecorderBottomSetMoveTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));

            // The arrow buttons have no caption, so their tooltip titles are looked up directly;
            // all five left arrows share one text pair and all five right arrows share another.
            superTooltip1.SetSuperTooltip(buttonXPrinterLeft, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"),"",mainForm.GetString("fOffsetsMoveLeftTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXRecorderLeft, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"),"",mainForm.GetString("fOffsetsMoveLeftTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXBotRecorderLeft, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"), "", mainForm.GetString("fOffsetsMoveLeftTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXBinLeft, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"),"",mainForm.GetString("fOffsetsMoveLeftTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXLeftBinLeft, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveLeft"), "", mainForm.GetString("fOffsetsMoveLeftTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

            superTooltip1.SetSuperTooltip(buttonXPrinterRight, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"),"",mainForm.GetString("fOffsetsMoveRightTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXRecorderRight, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"),"",mainForm.GetString("fOffsetsMoveRightTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXBotRecorderRight, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"), "", mainForm.GetString("fOffsetsMoveRightTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXBinRight, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"),"",mainForm.GetString("fOffsetsMoveRightTT"),null,null,DevComponents.DotNetBar.eTooltipColor.Yellow));
            superTooltip1.SetSuperTooltip(buttonXLeftBinRight, new DevComponents.DotNetBar.SuperTooltipInfo(mainForm.GetString("fOffsetsMoveRight"), "", mainForm.GetString("fOffsetsMoveRightTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));

            labelInst.Text = mainForm.GetString("fOffsetsInst");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed child objects are released only on an explicit dispose, not from a
            // finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DPPROPositions));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelBotRecorderValue = new System.Windows.Forms.Label();
            this.buttonXBotRecorderLeft = new DevComponents.DotNetBar.ButtonX();
            this.buttonXBotRecorderRight = new DevComponents.DotNetBar.ButtonX();
            this.labelBotRecorder = new System.Windows.Forms.Label();
            this.buttonXSetBotRecorder = new DevComponents.DotNetBar.ButtonX();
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
            this.panelEx1.Controls.Add(this.labelBotRecorderValue);
            this.panelEx1.Controls.Add(this.buttonXBotRecorderLeft);
            this.panelEx1.Controls.Add(this.buttonXBotRecorderRight);
            this.panelEx1.Controls.Add(this.labelBotRecorder);
            this.panelEx1.Controls.Add(this.buttonXSetBotRecorder);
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
            this.panelEx1.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.Style.BackgroundImage")));
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 19;
            // 
            // labelBotRecorderValue
            // 
            this.labelBotRecorderValue.BackColor = System.Drawing.Color.Transparent;
            this.labelBotRecorderValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBotRecorderValue.Location = new System.Drawing.Point(56, 160);
            this.labelBotRecorderValue.Name = "labelBotRecorderValue";
            this.labelBotRecorderValue.Size = new System.Drawing.Size(40, 24);
            this.labelBotRecorderValue.TabIndex = 67;
            this.labelBotRecorderValue.Text = "0";
            this.labelBotRecorderValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonXBotRecorderLeft
            // 
            this.buttonXBotRecorderLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBotRecorderLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXBotRecorderLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXBotRecorderLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXBotRecorderLeft.Image")));
            this.buttonXBotRecorderLeft.Location = new System.Drawing.Point(8, 160);
            this.buttonXBotRecorderLeft.Name = "buttonXBotRecorderLeft";
            this.buttonXBotRecorderLeft.Size = new System.Drawing.Size(40, 27);
            this.buttonXBotRecorderLeft.TabIndex = 66;
            this.buttonXBotRecorderLeft.Click += new System.EventHandler(this.buttonXBotRecorderLeft_Click);
            // 
            // buttonXBotRecorderRight
            // 
            this.buttonXBotRecorderRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBotRecorderRight.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXBotRecorderRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXBotRecorderRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXBotRecorderRight.Image")));
            this.buttonXBotRecorderRight.Location = new System.Drawing.Point(96, 160);
            this.buttonXBotRecorderRight.Name = "buttonXBotRecorderRight";
            this.buttonXBotRecorderRight.Size = new System.Drawing.Size(40, 27);
            this.buttonXBotRecorderRight.TabIndex = 65;
            this.buttonXBotRecorderRight.Click += new System.EventHandler(this.buttonXBotRecorderRight_Click);
            // 
            // labelBotRecorder
            // 
            this.labelBotRecorder.BackColor = System.Drawing.Color.Transparent;
            this.labelBotRecorder.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBotRecorder.Location = new System.Drawing.Point(8, 136);
            this.labelBotRecorder.Name = "labelBotRecorder";
            this.labelBotRecorder.Size = new System.Drawing.Size(176, 24);
            this.labelBotRecorder.TabIndex = 64;
            this.labelBotRecorder.Text = "Bottom Recorder";
            // 
            // buttonXSetBotRecorder
            // 
            this.buttonXSetBotRecorder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetBotRecorder.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXSetBotRecorder.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetBotRecorder.Location = new System.Drawing.Point(8, 192);
            this.buttonXSetBotRecorder.Name = "buttonXSetBotRecorder";
            this.buttonXSetBotRecorder.Size = new System.Drawing.Size(128, 32);
            this.buttonXSetBotRecorder.TabIndex = 63;
            this.buttonXSetBotRecorder.Text = "Set and Move To";
            this.buttonXSetBotRecorder.Click += new System.EventHandler(this.buttonXSetBotRecorder_Click);
            // 
            // labelInst
            // 
            this.labelInst.BackColor = System.Drawing.Color.Transparent;
            this.labelInst.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInst.Location = new System.Drawing.Point(168, 384);
            this.labelInst.Name = "labelInst";
            this.labelInst.Size = new System.Drawing.Size(280, 32);
            this.labelInst.TabIndex = 62;
            this.labelInst.Text = "Hover your mouse over the buttons for further instructions.";
            // 
            // labelLeftBinValue
            // 
            this.labelLeftBinValue.BackColor = System.Drawing.Color.Transparent;
            this.labelLeftBinValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeftBinValue.Location = new System.Drawing.Point(48, 336);
            this.labelLeftBinValue.Name = "labelLeftBinValue";
            this.labelLeftBinValue.Size = new System.Drawing.Size(40, 24);
            this.labelLeftBinValue.TabIndex = 61;
            this.labelLeftBinValue.Text = "0";
            this.labelLeftBinValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonXLeftBinLeft
            // 
            this.buttonXLeftBinLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLeftBinLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXLeftBinLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXLeftBinLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXLeftBinLeft.Image")));
            this.buttonXLeftBinLeft.Location = new System.Drawing.Point(8, 336);
            this.buttonXLeftBinLeft.Name = "buttonXLeftBinLeft";
            this.buttonXLeftBinLeft.Size = new System.Drawing.Size(40, 27);
            this.buttonXLeftBinLeft.TabIndex = 60;
            this.buttonXLeftBinLeft.Click += new System.EventHandler(this.buttonXLeftBinLeft_Click);
            // 
            // buttonXLeftBinRight
            // 
            this.buttonXLeftBinRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLeftBinRight.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXLeftBinRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXLeftBinRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXLeftBinRight.Image")));
            this.buttonXLeftBinRight.Location = new System.Drawing.Point(88, 336);
            this.buttonXLeftBinRight.Name = "buttonXLeftBinRight";
            this.buttonXLeftBinRight.Size = new System.Drawing.Size(40, 27);
            this.buttonXLeftBinRight.TabIndex = 59;
            this.buttonXLeftBinRight.Click += new System.EventHandler(this.buttonXLeftBinRight_Click);
            // 
            // labelLeftBin
            // 
            this.labelLeftBin.BackColor = System.Drawing.Color.Transparent;
            this.labelLeftBin.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeftBin.Location = new System.Drawing.Point(16, 304);
            this.labelLeftBin.Name = "labelLeftBin";
            this.labelLeftBin.Size = new System.Drawing.Size(120, 24);
            this.labelLeftBin.TabIndex = 58;
            this.labelLeftBin.Text = "Left Bin";
            // 
            // buttonXSetLeftBin
            // 
            this.buttonXSetLeftBin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetLeftBin.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXSetLeftBin.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetLeftBin.Location = new System.Drawing.Point(8, 368);
            this.buttonXSetLeftBin.Name = "buttonXSetLeftBin";
            this.buttonXSetLeftBin.Size = new System.Drawing.Size(120, 32);
            this.buttonXSetLeftBin.TabIndex = 57;
            this.buttonXSetLeftBin.Text = "Set and Move To";
            this.buttonXSetLeftBin.Click += new System.EventHandler(this.buttonXSetLeftBin_Click);
            // 
            // labelBinValue
            // 
            this.labelBinValue.BackColor = System.Drawing.Color.Transparent;
            this.labelBinValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBinValue.Location = new System.Drawing.Point(512, 336);
            this.labelBinValue.Name = "labelBinValue";
            this.labelBinValue.Size = new System.Drawing.Size(40, 24);
            this.labelBinValue.TabIndex = 56;
            this.labelBinValue.Text = "0";
            this.labelBinValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRecorderValue
            // 
            this.labelRecorderValue.BackColor = System.Drawing.Color.Transparent;
            this.labelRecorderValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRecorderValue.Location = new System.Drawing.Point(56, 56);
            this.labelRecorderValue.Name = "labelRecorderValue";
            this.labelRecorderValue.Size = new System.Drawing.Size(40, 24);
            this.labelRecorderValue.TabIndex = 55;
            this.labelRecorderValue.Text = "0";
            this.labelRecorderValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPrinterValue
            // 
            this.labelPrinterValue.BackColor = System.Drawing.Color.Transparent;
            this.labelPrinterValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.buttonXBinLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXBinLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXBinLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXBinLeft.Image")));
            this.buttonXBinLeft.Location = new System.Drawing.Point(470, 336);
            this.buttonXBinLeft.Name = "buttonXBinLeft";
            this.buttonXBinLeft.Size = new System.Drawing.Size(40, 27);
            this.buttonXBinLeft.TabIndex = 53;
            this.buttonXBinLeft.Click += new System.EventHandler(this.buttonXBinLeft_Click);
            // 
            // buttonXBinRight
            // 
            this.buttonXBinRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBinRight.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXBinRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXBinRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXBinRight.Image")));
            this.buttonXBinRight.Location = new System.Drawing.Point(554, 336);
            this.buttonXBinRight.Name = "buttonXBinRight";
            this.buttonXBinRight.Size = new System.Drawing.Size(40, 27);
            this.buttonXBinRight.TabIndex = 51;
            this.buttonXBinRight.Click += new System.EventHandler(this.buttonXBinRight_Click);
            // 
            // buttonXRecorderLeft
            // 
            this.buttonXRecorderLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRecorderLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXRecorderLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXRecorderLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonXRecorderLeft.Image")));
            this.buttonXRecorderLeft.Location = new System.Drawing.Point(8, 56);
            this.buttonXRecorderLeft.Name = "buttonXRecorderLeft";
            this.buttonXRecorderLeft.Size = new System.Drawing.Size(40, 27);
            this.buttonXRecorderLeft.TabIndex = 50;
            this.buttonXRecorderLeft.Click += new System.EventHandler(this.buttonXRecorderLeft_Click);
            // 
            // buttonXRecorderRight
            // 
            this.buttonXRecorderRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRecorderRight.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXRecorderRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXRecorderRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonXRecorderRight.Image")));
            this.buttonXRecorderRight.Location = new System.Drawing.Point(96, 56);
            this.buttonXRecorderRight.Name = "buttonXRecorderRight";
            this.buttonXRecorderRight.Size = new System.Drawing.Size(40, 27);
            this.buttonXRecorderRight.TabIndex = 48;
            this.buttonXRecorderRight.Click += new System.EventHandler(this.buttonXRecorderRight_Click);
            // 
            // buttonXDrop
            // 
            this.buttonXDrop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDrop.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXDrop.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.buttonXPick.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXPick.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.labelBin.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBin.Location = new System.Drawing.Point(472, 304);
            this.labelBin.Name = "labelBin";
            this.labelBin.Size = new System.Drawing.Size(120, 24);
            this.labelBin.TabIndex = 12;
            this.labelBin.Text = "Right Bin";
            // 
            // buttonXSetBin
            // 
            this.buttonXSetBin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetBin.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXSetBin.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetBin.Location = new System.Drawing.Point(470, 368);
            this.buttonXSetBin.Name = "buttonXSetBin";
            this.buttonXSetBin.Size = new System.Drawing.Size(135, 32);
            this.buttonXSetBin.TabIndex = 6;
            this.buttonXSetBin.Text = "Set and Move To";
            this.buttonXSetBin.Click += new System.EventHandler(this.buttonXSetBin_Click);
            // 
            // labelPrinter
            // 
            this.labelPrinter.BackColor = System.Drawing.Color.Transparent;
            this.labelPrinter.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrinter.Location = new System.Drawing.Point(480, 120);
            this.labelPrinter.Name = "labelPrinter";
            this.labelPrinter.Size = new System.Drawing.Size(88, 24);
            this.labelPrinter.TabIndex = 11;
            this.labelPrinter.Text = "Printer";
            // 
            // buttonXSetPrinter
            // 
            this.buttonXSetPrinter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetPrinter.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXSetPrinter.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.labelRecorder.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRecorder.Location = new System.Drawing.Point(8, 32);
            this.labelRecorder.Name = "labelRecorder";
            this.labelRecorder.Size = new System.Drawing.Size(176, 24);
            this.labelRecorder.TabIndex = 13;
            this.labelRecorder.Text = "Top Recorder";
            // 
            // buttonXSetRecorder
            // 
            this.buttonXSetRecorder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetRecorder.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXSetRecorder.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetRecorder.Location = new System.Drawing.Point(8, 88);
            this.buttonXSetRecorder.Name = "buttonXSetRecorder";
            this.buttonXSetRecorder.Size = new System.Drawing.Size(128, 32);
            this.buttonXSetRecorder.TabIndex = 5;
            this.buttonXSetRecorder.Text = "Set and Move To";
            this.buttonXSetRecorder.Click += new System.EventHandler(this.buttonXSetRecorder_Click);
            // 
            // buttonXPrinterRight
            // 
            this.buttonXPrinterRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXPrinterRight.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXPrinterRight.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.buttonXPrinterLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXPrinterLeft.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            // 
            // DPPROPositions
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelEx1);
            this.Name = "DPPROPositions";
            this.Size = new System.Drawing.Size(608, 416);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sends the pick-or-drop command only when the picker reports no disc, so pressing Pick
        /// while the picker is holding a disc does nothing.
        /// </summary>
        private void buttonXPick_Click(object sender, System.EventArgs e)
        {
            if(!PickerHasDisc())
            {
                PickDrop();
            }
        }

        private void buttonXDrop_Click(object sender, System.EventArgs e)
        {
            // Uses the same command as Pick, but issues it only when the picker already holds a
            // disc.
            if(PickerHasDisc())
            {
                PickDrop();
            }
        }

        /// <summary>
        /// Queries the robot status and treats the disc-pick switch value equal to
        /// DISC_PICKER_HAS_DISC as holding a disc; any other value counts as empty.
        /// </summary>
        private bool PickerHasDisc()
        {
            PTRobot.PTRobotStatus2 status = new PTRobot.PTRobotStatus2();
            mainForm.myRobot.GetRobotStatus2(mainForm.myRobotHandle, ref status);
            if(status.dwDiscPickSwitchStatus == (uint)PTRobot.PickerStatus.DISC_PICKER_HAS_DISC)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// If a disc is held, carries it to the right bin and releases it there; otherwise sends
        /// nothing.
        /// </summary>
        public void ClearPicker()
        {
            if(PickerHasDisc())
            {
                MoveTo(Positions.RIGHT_BIN);
                PickDrop();
            }
        }

        /// <summary>
        /// The tray-out flag only selects the opcode byte: true sends 147 and false sends 148. The
        /// parameter bytes stay zero.
        /// </summary>
        private void MovePrinterTray(bool fTrayOut)
        {
            byte[] bData = new byte[8];
            byte bChecksum = 0;

            // Every packet in this class uses the same layout: two fixed leading bytes, an opcode,
            // four parameter bytes and a checksum in byte 7.
            bData[0] = 27;
            bData[1] = 4;

            if(fTrayOut)
            {
                bData[2] = 147;
            }
            else
            {
                bData[2] = 148;
            }
            bData[3] = 0;
            bData[4] = 0;
            bData[5] = 0;
            bData[6] = 0;

            // The checksum is the sum of bytes 0 to 6, wrapping modulo 256 because byte addition
            // here is unchecked. For example, 27 + 4 + 147 = 178.
            for(int i=0;i<7;i++) bChecksum += bData[i];
            bData[7] = bChecksum;

            mainForm.WriteBytesToPrinter(bData,8);
            // Blocks until mainForm.WaitForIdle returns, so the next command in a Set sequence is
            // written only after this one has been followed by that wait.
            mainForm.WaitForIdle();
        }

        /// <summary>
        /// Converts a position into a move opcode. Positions with no mapping leave OPCode at 0, and
        /// then nothing is written and no wait happens.
        /// </summary>
        private void MoveTo(Positions pos)
        {
            byte OPCode = 0;
            byte[] bData = new byte[8];
            byte bChecksum = 0;

            bData[0] = 27;
            bData[1] = 4;

            if(pos == Positions.LEFT_BIN)
            {
                OPCode = 141;
            }
            else
            if(pos == Positions.RECORDER)
            {
                OPCode = 143;
            }
            else
            if(pos == Positions.BOT_RECORDER)
            {
                OPCode = 163;
            }
            else
            if(pos == Positions.PRINTER)
            {
                OPCode = 142;
            }
            else
            if(pos == Positions.RIGHT_BIN)
            {
                OPCode = 144;
            }

            // Zero doubles as the "no such move" marker, so no real opcode can be 0.
            if(OPCode != 0)
            {
                bData[2] = OPCode;
                bData[3] = 0;
                bData[4] = 0;
                bData[5] = 0;
                bData[6] = 0;

                for(int i=0;i<7;i++) bChecksum += bData[i];
                bData[7] = bChecksum;

                mainForm.WriteBytesToPrinter(bData,8);
                mainForm.WaitForIdle();
            }

        }

        /// <summary>
        /// Sends the position's enum value in byte 3 and the offset's two's-complement byte in byte
        /// 4. For example, the printer (3) with -2 (254) gives 27 + 4 + 8 + 3 + 254 = 296, which
        /// wraps to a checksum of 40.
        /// </summary>
        private void SetOffset(Positions pos, byte bValue)
        {
            byte[] bData = new byte[8];
            byte bChecksum = 0;

            bData[0] = 27;
            bData[1] = 4;
            bData[2] = 8;
            bData[3] = System.Convert.ToByte(pos);
            bData[4] = bValue;
            bData[5] = 0;
            bData[6] = 0;

            for(int i=0;i<7;i++) bChecksum += bData[i];
            bData[7] = bChecksum;

            mainForm.WriteBytesToPrinter(bData,8);
            mainForm.WaitForIdle();
        }

        /// <summary>
        /// Sent after every MoveTo in the Set handlers, as the last motion of each calibration
        /// check.
        /// </summary>
        private void Hover()
        {
            byte[] bData = new byte[8];
            byte bChecksum = 0;

            bData[0] = 27;
            bData[1] = 4;
            bData[2] = 155;
            bData[3] = 0;
            bData[4] = 0;
            bData[5] = 0;
            bData[6] = 0;

            for(int i=0;i<7;i++) bChecksum += bData[i];
            bData[7] = bChecksum;

            mainForm.WriteBytesToPrinter(bData,8);
            mainForm.WaitForIdle();
        }

        /// <summary>
        /// One opcode serves both picking and dropping; callers choose whether it is sent by
        /// checking PickerHasDisc first.
        /// </summary>
        private void PickDrop()
        {
            byte[] bData = new byte[8];
            byte bChecksum = 0;

            bData[0] = 27;
            bData[1] = 4;
            bData[2] = 146;
            bData[3] = 0;
            bData[4] = 0;
            bData[5] = 0;
            bData[6] = 0;

            for(int i=0;i<7;i++) bChecksum += bData[i];
            bData[7] = bChecksum;

            mainForm.WriteBytesToPrinter(bData,8);
            mainForm.WaitForIdle();
        }

        private void buttonXSetBin_Click(object sender, System.EventArgs e)
        {
            // The wait cursor is restored only when the whole sequence has run through.
            Cursor = Cursors.WaitCursor;
            // If the picker is empty, fetches a disc from the right bin first, so the calibration
            // move is made while holding a disc.
            if(!PickerHasDisc())
            {
                MoveTo(Positions.RIGHT_BIN);
                PickDrop();
            }
            // The label text is parsed as a signed byte (-128 to 127) and then cast unchecked to a
            // byte, so -5 is sent as 251. The arrow clamps keep the value within -32 to 32.
            SetOffset(Positions.RIGHT_BIN,(byte)System.Convert.ToSByte(labelBinValue.Text));
            MoveTo(Positions.RIGHT_BIN);
            Hover();
            Cursor = Cursors.Default;
            // Re-reading shows the value that the device actually stored, rather than the value
            // typed into the label.
            UpdateUI();
        }

        private void buttonXSetPrinter_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if(!PickerHasDisc())
            {
                MoveTo(Positions.RIGHT_BIN);
                PickDrop();
            }
            SetOffset(Positions.PRINTER,(byte)System.Convert.ToSByte(labelPrinterValue.Text));
            // The tray command runs before the arm moves to the printer, and the flag here is
            // true.
            MovePrinterTray(true);
            MoveTo(Positions.PRINTER);
            Hover();
            Cursor = Cursors.Default;
            UpdateUI();
        }

        private void buttonXSetRecorder_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if(!PickerHasDisc())
            {
                MoveTo(Positions.RIGHT_BIN);
                PickDrop();
            }
            SetOffset(Positions.RECORDER,(byte)System.Convert.ToSByte(labelRecorderValue.Text));
            // Opens the top or only drive and sends the tray command with false before moving the
            // arm to the top recorder.
            mainForm.myRobot.OpenCloseDrive(mainForm.hTopOrOnlyDrive,PTRobot.DriveAction.DRIVE_OPEN);
            MovePrinterTray(false);
            MoveTo(Positions.RECORDER);
            Hover();
            Cursor = Cursors.Default;
            UpdateUI();
        }

        private void buttonXPrinterLeft_Click(object sender, System.EventArgs e)
        {
            // The "left" button raises the value by one, and it never goes above 32; a value
            // already at 32 or above is rewritten as "32". For example, 31 becomes 32, and 32
            // stays 32.
            int i = System.Convert.ToInt32(labelPrinterValue.Text);
            if(i>=32)
            {
                labelPrinterValue.Text = "32";
            }
            else
            {
                labelPrinterValue.Text = System.Convert.ToString(i + 1);
            }
        }

        private void buttonXPrinterRight_Click(object sender, System.EventArgs e)
        {
            // The "right" button lowers the value by one, never going below -32; for example, -31
            // becomes -32, and -32 stays -32.
            int i = System.Convert.ToInt32(labelPrinterValue.Text);
            if(i<=-32)
            {
                labelPrinterValue.Text = "-32";
            }
            else
            {
                labelPrinterValue.Text = System.Convert.ToString(i - 1);
            }
        }

        private void buttonXBinLeft_Click(object sender, System.EventArgs e)
        {
            // Applies the same +1 step and 32 ceiling as the printer arrow, but to the right-bin
            // label.
            int i = System.Convert.ToInt32(labelBinValue.Text);
            if(i>=32)
            {
                labelBinValue.Text = "32";
            }
            else
            {
                labelBinValue.Text = System.Convert.ToString(i + 1);
            }
        }

        private void buttonXBinRight_Click(object sender, System.EventArgs e)
        {
            // Applies the same -1 step and -32 floor to the right-bin label.
            int i = System.Convert.ToInt32(labelBinValue.Text);
            if(i<=-32)
            {
                labelBinValue.Text = "-32";
            }
            else
            {
                labelBinValue.Text = System.Convert.ToString(i - 1);
            }
        }

        private void buttonXRecorderLeft_Click(object sender, System.EventArgs e)
        {
            // Applies the +1 step, capped at 32, to the top-recorder label.
            int i = System.Convert.ToInt32(labelRecorderValue.Text);
            if(i>=32)
            {
                labelRecorderValue.Text = "32";
            }
            else
            {
                labelRecorderValue.Text = System.Convert.ToString(i + 1);
            }
        }

        private void buttonXRecorderRight_Click(object sender, System.EventArgs e)
        {
            // Applies the -1 step, floored at -32, to the top-recorder label.
            int i = System.Convert.ToInt32(labelRecorderValue.Text);
            if(i<=-32)
            {
                labelRecorderValue.Text = "-32";
            }
            else
            {
                labelRecorderValue.Text = System.Convert.ToString(i - 1);
            }
        }

        private void buttonXSetLeftBin_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Even when the left bin is being calibrated, an empty picker is filled from the right
            // bin first.
            if(!PickerHasDisc())
            {
                MoveTo(Positions.RIGHT_BIN);
                PickDrop();
            }
            SetOffset(Positions.LEFT_BIN,(byte)System.Convert.ToSByte(labelLeftBinValue.Text));
            // Only the left bin's offset is written, and the arm moves there without any drive or
            // tray commands.
            MoveTo(Positions.LEFT_BIN);
            Hover();
            Cursor = Cursors.Default;
            UpdateUI();
        }

        private void buttonXLeftBinRight_Click(object sender, System.EventArgs e)
        {
            // Applies the -1 step, floored at -32, to the left-bin label.
            int i = System.Convert.ToInt32(labelLeftBinValue.Text);
            if(i <= -32)
            {
                labelLeftBinValue.Text = "-32";
            }
            else
            {
                labelLeftBinValue.Text = System.Convert.ToString(i - 1);
            }
        }

        private void buttonXLeftBinLeft_Click(object sender, System.EventArgs e)
        {
            // Applies the +1 step, capped at 32, to the left-bin label.
            int i = System.Convert.ToInt32(labelLeftBinValue.Text);
            if(i >= 32)
            {
                labelLeftBinValue.Text = "32";
            }
            else
            {
                labelLeftBinValue.Text = System.Convert.ToString(i + 1);
            }
        }

        private void buttonXSetBotRecorder_Click(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if (!PickerHasDisc())
            {
                MoveTo(Positions.RIGHT_BIN);
                PickDrop();
            }
            SetOffset(Positions.BOT_RECORDER, (byte)System.Convert.ToSByte(labelBotRecorderValue.Text));
            // Closes the top drive before opening the bottom one, then sends the tray command with
            // false before moving the arm to the bottom recorder.
            mainForm.myRobot.OpenCloseDrive(mainForm.hTopOrOnlyDrive, PTRobot.DriveAction.DRIVE_CLOSE);
            mainForm.myRobot.OpenCloseDrive(mainForm.hBottomDrive, PTRobot.DriveAction.DRIVE_OPEN);
            MovePrinterTray(false);
            MoveTo(Positions.BOT_RECORDER);
            Hover();
            Cursor = Cursors.Default;
            UpdateUI();
        }

        private void buttonXBotRecorderLeft_Click(object sender, System.EventArgs e)
        {
            // Applies the +1 step, capped at 32, to the bottom-recorder label.
            int i = System.Convert.ToInt32(labelBotRecorderValue.Text);
            if (i >= 32)
            {
                labelBotRecorderValue.Text = "32";
            }
            else
            {
                labelBotRecorderValue.Text = System.Convert.ToString(i + 1);
            }
        }

        private void buttonXBotRecorderRight_Click(object sender, System.EventArgs e)
        {
            // Applies the -1 step, floored at -32, to the bottom-recorder label.
            int i = System.Convert.ToInt32(labelBotRecorderValue.Text);
            if (i <= -32)
            {
                labelBotRecorderValue.Text = "-32";
            }
            else
            {
                labelBotRecorderValue.Text = System.Convert.ToString(i - 1);
            }
        }
    }
}
