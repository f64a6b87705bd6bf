using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace CalibratePublisher
{
    public class FormDiscSwitchOffset : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelValue;
        private DevComponents.DotNetBar.ButtonX buttonXUp;
        private DevComponents.DotNetBar.ButtonX buttonXDown;
        private System.Windows.Forms.Label labelTitle;
        private DevComponents.DotNetBar.ButtonX buttonXSet;
        private Form1 mainForm;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Label labelMsg;
        private DevComponents.DotNetBar.ButtonX buttonXTest;
        private DevComponents.DotNetBar.PanelEx panelExPict;
        private DevComponents.DotNetBar.ButtonX buttonXClose;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FormDiscSwitchOffset()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormDiscSwitchOffset));
            this.labelValue = new System.Windows.Forms.Label();
            this.buttonXUp = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDown = new DevComponents.DotNetBar.ButtonX();
            this.labelMsg = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonXSet = new DevComponents.DotNetBar.ButtonX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.buttonXTest = new DevComponents.DotNetBar.ButtonX();
            this.panelExPict = new DevComponents.DotNetBar.PanelEx();
            this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelValue
            // 
            this.labelValue.BackColor = System.Drawing.Color.Transparent;
            this.labelValue.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValue.Location = new System.Drawing.Point(284, 120);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(40, 24);
            this.labelValue.TabIndex = 52;
            this.labelValue.Text = "0";
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonXUp
            // 
            this.buttonXUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXUp.ColorScheme.DockSiteBackColorGradientAngle = 0;
            this.buttonXUp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXUp.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonXUp.Image")));
            this.buttonXUp.Location = new System.Drawing.Point(284, 88);
            this.buttonXUp.Name = "buttonXUp";
            this.buttonXUp.Size = new System.Drawing.Size(40, 27);
            this.buttonXUp.TabIndex = 51;
            this.buttonXUp.Click += new System.EventHandler(this.buttonXUp_Click);
            // 
            // buttonXDown
            // 
            this.buttonXDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDown.ColorScheme.DockSiteBackColorGradientAngle = 0;
            this.buttonXDown.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXDown.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonXDown.Image")));
            this.buttonXDown.Location = new System.Drawing.Point(284, 144);
            this.buttonXDown.Name = "buttonXDown";
            this.buttonXDown.Size = new System.Drawing.Size(40, 27);
            this.buttonXDown.TabIndex = 50;
            this.buttonXDown.Click += new System.EventHandler(this.buttonXDown_Click);
            // 
            // labelMsg
            // 
            this.labelMsg.BackColor = System.Drawing.Color.Transparent;
            this.labelMsg.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMsg.Location = new System.Drawing.Point(8, 216);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(488, 120);
            this.labelMsg.TabIndex = 49;
            this.labelMsg.Text = "The disc switch offset is the distance that the arm travels from when the switch " +
    "is triggered until the disc is picked.";
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(24, 16);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(392, 24);
            this.labelTitle.TabIndex = 53;
            this.labelTitle.Text = "Setting the Disc Switch Offset";
            // 
            // buttonXSet
            // 
            this.buttonXSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSet.ColorScheme.DockSiteBackColorGradientAngle = 0;
            this.buttonXSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSet.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSet.Location = new System.Drawing.Point(340, 88);
            this.buttonXSet.Name = "buttonXSet";
            this.buttonXSet.Size = new System.Drawing.Size(72, 27);
            this.buttonXSet.TabIndex = 54;
            this.buttonXSet.Text = "Set";
            this.buttonXSet.Click += new System.EventHandler(this.buttonXSet_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX";
            // 
            // buttonXTest
            // 
            this.buttonXTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXTest.ColorScheme.DockSiteBackColorGradientAngle = 0;
            this.buttonXTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXTest.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXTest.Location = new System.Drawing.Point(340, 144);
            this.buttonXTest.Name = "buttonXTest";
            this.buttonXTest.Size = new System.Drawing.Size(72, 27);
            this.buttonXTest.TabIndex = 55;
            this.buttonXTest.Text = "Test";
            this.buttonXTest.Click += new System.EventHandler(this.buttonXTest_Click);
            // 
            // panelExPict
            // 
            this.panelExPict.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExPict.Location = new System.Drawing.Point(92, 72);
            this.panelExPict.Name = "panelExPict";
            this.panelExPict.Size = new System.Drawing.Size(176, 120);
            this.panelExPict.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExPict.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExPict.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelExPict.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExPict.Style.BackgroundImage")));
            this.panelExPict.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelExPict.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExPict.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExPict.Style.GradientAngle = 90;
            this.panelExPict.TabIndex = 56;
            // 
            // buttonXClose
            // 
            this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClose.ColorScheme.DockSiteBackColorGradientAngle = 0;
            this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXClose.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXClose.Location = new System.Drawing.Point(216, 360);
            this.buttonXClose.Name = "buttonXClose";
            this.buttonXClose.Size = new System.Drawing.Size(72, 32);
            this.buttonXClose.TabIndex = 57;
            this.buttonXClose.Text = "Close";
            this.buttonXClose.Click += new System.EventHandler(this.buttonXClose_Click);
            // 
            // FormDiscSwitchOffset
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(504, 398);
            this.Controls.Add(this.buttonXClose);
            this.Controls.Add(this.panelExPict);
            this.Controls.Add(this.buttonXTest);
            this.Controls.Add(this.buttonXSet);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.buttonXUp);
            this.Controls.Add(this.buttonXDown);
            this.Controls.Add(this.labelMsg);
            this.Name = "FormDiscSwitchOffset";
            this.Text = "FormDiscSwitchOffset";
            this.Load += new System.EventHandler(this.FormDiscSwitchOffset_Load);
            this.ResumeLayout(false);

        }
        #endregion

        public void UpdateUI()
        {
            string strLabel;

            // update disc switch offset
            strLabel = GetOffset().ToString();
            labelValue.Text = strLabel;
        }
        public void UpdateStrings()
        {
            this.Text = mainForm.GetString("fDSTitle");
            labelTitle.Text = mainForm.GetString("fDSTitle");
            labelMsg.Text = mainForm.GetString("fDSMsg");
            buttonXSet.Text = mainForm.GetString("fCommonSet");
            buttonXTest.Text = mainForm.GetString("fCommonTest");
            superTooltip1.SetSuperTooltip(buttonXDown, new SuperTooltipInfo(mainForm.GetString("fDSDown"), "", mainForm.GetString("fDSDownTT"), null, null, eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXUp, new SuperTooltipInfo(mainForm.GetString("fDSUp"), "", mainForm.GetString("fDSUpTT"), null, null, eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXSet, new SuperTooltipInfo(buttonXSet.Text, "", mainForm.GetString("fDSSetTT"), null, null, eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(buttonXTest, new SuperTooltipInfo(buttonXTest.Text, "", mainForm.GetString("fDSTestTT"), null, null, eTooltipColor.Lemon));
        }

        public void SetMainForm(Form1 myForm)
        {
            // remember main form
            mainForm = myForm;
            UpdateStrings();
        }

        public byte GetOffset()
        {
            // if type is XRP, use bytes
            if (mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP) ||
                mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO) ||
                mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI))
            {
                byte[] myReadBytes = new byte[100];
                mainForm.ReadBytesFromPrinter(myReadBytes, 100);
                return myReadBytes[76];
            }
            // if type is DPII, use bytes
            else if (mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII) ||
                     mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII))
            {
                byte[] myReadBytes = new byte[100];
                mainForm.ReadBytesFromPrinter(myReadBytes, 100);
                return myReadBytes[80];
            }
            // assume that it's a Falcon
            else
            {
                byte[] myReadBytes = new byte[100];
                mainForm.ReadBytesFromPrinter(myReadBytes, 100);
                return myReadBytes[59];
            }
        }

        private void SetOffset(int nPosition, byte bValue)
        {
            // setup offset command packet [ESC][4][8][position][value][0][0][checksum]
            byte[] myWriteBytes = new byte[8];
            byte CheckSum = 0;

            myWriteBytes[0] = Convert.ToByte(0x1b); //ESC
            myWriteBytes[1] = Convert.ToByte(0x04);
            myWriteBytes[2] = Convert.ToByte(0x08); //Command
            myWriteBytes[3] = Convert.ToByte(nPosition); //Parameter
            myWriteBytes[4] = Convert.ToByte(bValue); //Parameter
            myWriteBytes[5] = Convert.ToByte(0x00); //Parameter
            myWriteBytes[6] = Convert.ToByte(0x00); //Always has to be 0
            for (int i = 0; i <= myWriteBytes.Length - 2; i++)
            {
                CheckSum += myWriteBytes[i];
            }

            myWriteBytes[7] = CheckSum;

            mainForm.WriteBytesToPrinter(myWriteBytes, 8);
            mainForm.WaitForIdle();
        }

        private void buttonXDown_Click(object sender, System.EventArgs e)
        {
            int nValue;

            nValue = System.Convert.ToInt32(labelValue.Text);
            if (nValue >= 255)
            {
                labelValue.Text = "255";
                return;
            }
            labelValue.Text = System.Convert.ToString(++nValue);
        }

        private void buttonXUp_Click(object sender, System.EventArgs e)
        {
            int nValue;

            nValue = System.Convert.ToInt32(labelValue.Text);
            if (nValue <= 0)
            {
                labelValue.Text = "0";
                return;
            }
            labelValue.Text = System.Convert.ToString(--nValue);
        }

        private void buttonXSet_Click(object sender, System.EventArgs e)
        {
            // if type is XRP, use bytes
            if (mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP) ||
                mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO) ||
                mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI))
            {
                SetOffset(7, Convert.ToByte(labelValue.Text));
            }
            // if type is DPII, use bytes
            else if (mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII) ||
                     mainForm.myRobotInfo.dwRobotType == System.Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII))
            {
                SetOffset(6, Convert.ToByte(labelValue.Text));
            }
            else
            {
                SetOffset(6, Convert.ToByte(labelValue.Text));
            }

            UpdateUI();
        }

        private void buttonXTest_Click(object sender, System.EventArgs e)
        {
            MoveToBin();
            PickDrop();
            PickDrop();
        }

        private void MoveToBin()
        {
            byte[] myWriteBytes = new byte[8];
            byte CheckSum = 0;

            myWriteBytes[0] = Convert.ToByte(0x1b); //ESC
            myWriteBytes[1] = Convert.ToByte(0x04);
            myWriteBytes[2] = Convert.ToByte(0x90); //Command
            myWriteBytes[3] = Convert.ToByte(0x00); //Parameter
            myWriteBytes[4] = Convert.ToByte(0x00); //Parameter
            myWriteBytes[5] = Convert.ToByte(0x00); //Parameter
            myWriteBytes[6] = Convert.ToByte(0x00); //Always has to be 0
            for (int i = 0; i <= myWriteBytes.Length - 2; i++)
            {
                CheckSum += myWriteBytes[i];
            }

            myWriteBytes[7] = CheckSum;

            mainForm.WriteBytesToPrinter(myWriteBytes, 8);
            mainForm.WaitForIdle();
        }

        private void PickDrop()
        {
            byte[] myWriteBytes = new byte[8];
            byte CheckSum = 0;

            myWriteBytes[0] = Convert.ToByte(0x1b); //ESC
            myWriteBytes[1] = Convert.ToByte(0x04);
            myWriteBytes[2] = Convert.ToByte(0x92); //Command
            myWriteBytes[3] = Convert.ToByte(0x00); //Parameter
            myWriteBytes[4] = Convert.ToByte(0x00); //Parameter
            myWriteBytes[5] = Convert.ToByte(0x00); //Parameter
            myWriteBytes[6] = Convert.ToByte(0x00); //Always has to be 0
            for (int i = 0; i <= myWriteBytes.Length - 2; i++)
            {
                CheckSum += myWriteBytes[i];
            }

            myWriteBytes[7] = CheckSum;

            mainForm.WriteBytesToPrinter(myWriteBytes, 8);
            mainForm.WaitForIdle();
        }

        private void FormDiscSwitchOffset_Load(object sender, System.EventArgs e)
        {
            // update UI
            UpdateUI();
        }

        private void buttonXClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
