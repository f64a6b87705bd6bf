/*
 * Shows a prompt window with a message label, a picture panel and a Continue button that only
 * closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalibratePublisher
{
	/// <summary>
	/// Summary description for CenteringMsg.
	/// </summary>
	public class CenteringMsg : System.Windows.Forms.Form
	{
		private DevComponents.DotNetBar.PanelEx panelExPict;
		private DevComponents.DotNetBar.ButtonX buttonXContinue;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Title and message are set after InitializeComponent because that call assigns the
		/// designer's default text, which would otherwise overwrite them.
		/// </summary>
		public CenteringMsg(string sTitle, string sMessage)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = sTitle;
			label1.Text = sMessage;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CenteringMsg));
			this.panelExPict = new DevComponents.DotNetBar.PanelEx();
			this.buttonXContinue = new DevComponents.DotNetBar.ButtonX();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// panelExPict
			//
			this.panelExPict.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelExPict.Location = new System.Drawing.Point(160, 88);
			this.panelExPict.Name = "panelExPict";
			this.panelExPict.Size = new System.Drawing.Size(256, 200);
			this.panelExPict.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelExPict.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelExPict.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelExPict.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExPict.Style.BackgroundImage")));
			this.panelExPict.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelExPict.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelExPict.Style.GradientAngle = 90;
			this.panelExPict.TabIndex = 0;
			//
			// buttonXContinue
			//
			this.buttonXContinue.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXContinue.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXContinue.Location = new System.Drawing.Point(188, 304);
			this.buttonXContinue.Name = "buttonXContinue";
			this.buttonXContinue.Size = new System.Drawing.Size(200, 48);
			this.buttonXContinue.TabIndex = 1;
			this.buttonXContinue.Text = "Continue";
			this.buttonXContinue.Click += new System.EventHandler(this.buttonXContinue_Click);
			//
			// label1
			//
			this.label1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(544, 64);
			this.label1.TabIndex = 2;
			this.label1.Text = "After the disc is printed place it back in the input tray with the arrows pointing to the back of the printer (see photo).  Then click Continue.";
			//
			// CenteringMsg
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(576, 358);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonXContinue);
			this.Controls.Add(this.panelExPict);
			this.Name = "CenteringMsg";
			this.Text = "Centering Calibration";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonXContinue_Click(object sender, System.EventArgs e)
		{
			// No DialogResult is set here, so a caller learns only that the form has closed.
			this.Close();
		}

	}
}
