/*
 * Runs a continuous disc-handling loop on a background thread while a UI timer shows its progress.
 * The start click resets the count, picks the alternating two-drive loop or the single-drive loop
 * by robot type, starts the worker thread and the timer, and swaps which button is enabled. Each
 * pass loads a disc into a drive, moves it to the printer, unloads the printer and raises the
 * count. The worker publishes its current step through sStatus and nDiscsComplete, which each
 * timer tick reads to redraw the status label. The stop click only sets fStopTest; the worker
 * notices it, clears system errors, shows idle, and has the UI thread stop the timer and restore
 * the buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace CalibratePublisher
{
	/// <summary>
	/// Summary description for RoboticTest.
	/// </summary>
	public class RoboticTest : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelRoboticsStatus;
		private DevComponents.DotNetBar.ButtonX buttonXRoboticsStopTest;
		private DevComponents.DotNetBar.ButtonX buttonXRoboticsStartTest;
		/// <summary>
		/// Text of the step the worker is on, written by the worker thread and read by timer1_Tick;
		/// null until the first start click.
		/// </summary>
		private string sStatus = null;
		/// <summary>
		/// Counts full drive-to-printer-to-out passes since the last start click; raised only after
		/// the unload wait succeeds.
		/// </summary>
		private int nDiscsComplete;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set by the stop click, cleared by the start click, and polled by whichever worker loop
		/// is running.
		/// </summary>
		private bool fStopTest;
		private System.Threading.Thread m_WorkerThread;
		private System.Windows.Forms.Label labelTestStatus;
		private System.Windows.Forms.Label labelTestOptions;
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		private Form1 mainForm;

		public RoboticTest()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// turn on start test button
			buttonXRoboticsStartTest.Enabled = true;

			// turn off stop test button
			buttonXRoboticsStopTest.Enabled = false;

		}

		/// <summary>
		/// Must be called before the control is used, since every other method reaches the robot
		/// and the localized strings through mainForm.
		/// </summary>
		public void SetMainForm(Form1 myForm)
		{
			mainForm = myForm;
			UpdateStrings();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// runs the robotics test on publishers that may have two drives
		/// </summary>
		void RunRoboticsTestPRO()
		{
			
			//
			// load and unload disc repeatdly until stop test is pressed
			//
			

			// set the thread name for debugging
			System.Threading.Thread.CurrentThread.Name = "RoboTestPRO";

			// Starts on the top or only drive; on single-drive robots it stays false, so every
			// pass uses that drive.
			bool fBottomDrive = false;

			while (true)
			{
				// if stop button was pressed then stop and return		
				if (fStopTest == true)
				{
					break;
				}
					
				// load disc in drive
				if (fBottomDrive) 
				{
					mainForm.myRobot.LoadDrive(mainForm.myRobotHandle, mainForm.hBottomDrive, PTRobot.PTRobotLocation.LOCATION_AUTO, 0);
					sStatus = mainForm.GetString("fRoboticsLoadingRecBottom");
				}
				else
				{
					mainForm.myRobot.LoadDrive(mainForm.myRobotHandle, mainForm.hTopOrOnlyDrive, PTRobot.PTRobotLocation.LOCATION_AUTO, 0);
					sStatus = mainForm.GetString("fRoboticsLoadingRecTop");
				}
				
				// wait for load drive to finish
				if (mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle) == false)
				{
					// A failed wait ends the test at once; the cleanup after the loop still runs.
					break;
				}
					
				// load disc in ptr
                sStatus = mainForm.GetString("fRoboticsLoadingPtr");
				if (fBottomDrive)
				{
					// The printer is fed from the drive that was just loaded, so this branch must
					// match the one used for LoadDrive.
					mainForm.myRobot.LoadPrinterFromDrive(mainForm.myRobotHandle, mainForm.hBottomDrive);
				}
				else
				{
					mainForm.myRobot.LoadPrinterFromDrive(mainForm.myRobotHandle, mainForm.hTopOrOnlyDrive);
				}
				
				
				// wait for printer to finish loading
				if (mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle) == false)
				{
					break;
				}
					
				// unload disc from ptr
				sStatus = mainForm.GetString("fRoboticsUnloadingPtr");
				
				mainForm.myRobot.UnLoadPrinter(mainForm.myRobotHandle, PTRobot.PTRobotLocation.LOCATION_AUTO);
				

				// wait for printer to finish unloading
				if (mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle) == false ||
					fStopTest == true)
				{
					// Checking fStopTest here as well as at the top ends the run once the disc has
					// left the printer, before another load starts; a pass stopped here is not
					// counted.
					break;
				}

				//count number of iterations completed
				nDiscsComplete++;

				// Alternates only when more than one drive is reported: with two drives the passes
				// go top, bottom, top and so on; with one drive every pass uses the top drive.
				if (mainForm.myRobotInfo.dwNumDrives > 1)
				{
					// toggle top and bottom drive
					fBottomDrive = !fBottomDrive;
				}
			}

			// clear any system error
			mainForm.myRobot.KillSystemError(mainForm.myRobotHandle, 0);

			// set status
			sStatus = mainForm.GetString("fRoboticsIdle");
			// While the worker sleeps, the still-running timer can tick and show the idle status
			// before it is stopped.
			System.Threading.Thread.Sleep(200);

			// The timer and the buttons belong to the UI thread, so they are changed there.
			this.BeginInvoke((MethodInvoker)delegate
			{
				//stop timer 
				timer1.Stop();


				// turn on start test button
				buttonXRoboticsStartTest.Enabled = true;


				// turn off stop test button
				buttonXRoboticsStopTest.Enabled = false;
			});

		}

		/// <summary>
		/// runs the robotics test using the top or only drive
		/// </summary>
		void RunRoboticsTest()
		{
			
			//
			// load and unload disc repeatdly until stop test is pressed
			//
			

			// set the thread name for debugging
			System.Threading.Thread.CurrentThread.Name = "RoboTest";

			// Same pass as the two-drive loop, but always on the top or only drive and with one
			// loading status text.
			while (true)
			{
				// if stop button was pressed then stop and return		
				if (fStopTest == true)
				{
					break;
				}
					
				// load disc in drive
				sStatus = mainForm.GetString("fRoboticsLoadingRec");
				
				mainForm.myRobot.LoadDrive(mainForm.myRobotHandle, mainForm.hTopOrOnlyDrive, PTRobot.PTRobotLocation.LOCATION_AUTO, 0);

				// wait for load drive to finish
				if (mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle) == false)
				{
					break;
				}
					
				// load disc in ptr
				sStatus = mainForm.GetString("fRoboticsLoadingPtr");
				
				mainForm.myRobot.LoadPrinterFromDrive(mainForm.myRobotHandle, mainForm.hTopOrOnlyDrive);
				
				// wait for printer to finish loading
				if (mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle) == false)
				{
					break;
				}
					
				// unload disc from ptr
				sStatus = mainForm.GetString("fRoboticsUnloadingPtr");
				
				mainForm.myRobot.UnLoadPrinter(mainForm.myRobotHandle, PTRobot.PTRobotLocation.LOCATION_AUTO);
				
				// wait for printer to finish unloading
				if (mainForm.myRobot.WaitForCommand(mainForm.myRobotHandle) == false ||
					fStopTest == true)
				{
					// As in the two-drive loop, a stop seen after the unload ends the run before
					// the count is raised.
					break;
				}

				//count number of iterations completed
				nDiscsComplete++;
			}

			// clear any system error
			mainForm.myRobot.KillSystemError(mainForm.myRobotHandle, 0);

			// set status
			sStatus = mainForm.GetString("fRoboticsIdle");
			System.Threading.Thread.Sleep(200);

			this.BeginInvoke((MethodInvoker)delegate
			{
				//stop timer 
				timer1.Stop();


				// turn on start test button
				buttonXRoboticsStartTest.Enabled = true;


				// turn off stop test button
				buttonXRoboticsStopTest.Enabled = false;
			});

		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelRoboticsStatus = new System.Windows.Forms.Label();
			this.labelTestStatus = new System.Windows.Forms.Label();
			this.buttonXRoboticsStopTest = new DevComponents.DotNetBar.ButtonX();
			this.labelTestOptions = new System.Windows.Forms.Label();
			this.buttonXRoboticsStartTest = new DevComponents.DotNetBar.ButtonX();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			this.SuspendLayout();
			// 
			// labelRoboticsStatus
			// 
			this.labelRoboticsStatus.BackColor = System.Drawing.Color.Transparent;
			this.labelRoboticsStatus.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRoboticsStatus.Location = new System.Drawing.Point(80, 208);
			this.labelRoboticsStatus.Name = "labelRoboticsStatus";
			this.labelRoboticsStatus.Size = new System.Drawing.Size(280, 96);
			this.labelRoboticsStatus.TabIndex = 39;
			this.labelRoboticsStatus.Text = "Not Running...";
			// 
			// labelTestStatus
			// 
			this.labelTestStatus.BackColor = System.Drawing.Color.Transparent;
			this.labelTestStatus.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTestStatus.Location = new System.Drawing.Point(24, 168);
			this.labelTestStatus.Name = "labelTestStatus";
			this.labelTestStatus.Size = new System.Drawing.Size(280, 24);
			this.labelTestStatus.TabIndex = 38;
			this.labelTestStatus.Text = "Test Status";
			// 
			// buttonXRoboticsStopTest
			// 
			this.buttonXRoboticsStopTest.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXRoboticsStopTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXRoboticsStopTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXRoboticsStopTest.Location = new System.Drawing.Point(304, 72);
			this.buttonXRoboticsStopTest.Name = "buttonXRoboticsStopTest";
			this.buttonXRoboticsStopTest.Size = new System.Drawing.Size(208, 40);
			this.buttonXRoboticsStopTest.TabIndex = 37;
			this.buttonXRoboticsStopTest.Text = "Stop Test";
			this.buttonXRoboticsStopTest.Click += new System.EventHandler(this.buttonXRoboticsStopTest_Click);
			// 
			// labelTestOptions
			// 
			this.labelTestOptions.BackColor = System.Drawing.Color.Transparent;
			this.labelTestOptions.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTestOptions.Location = new System.Drawing.Point(24, 24);
			this.labelTestOptions.Name = "labelTestOptions";
			this.labelTestOptions.Size = new System.Drawing.Size(280, 24);
			this.labelTestOptions.TabIndex = 36;
			this.labelTestOptions.Text = "Test Options";
			// 
			// buttonXRoboticsStartTest
			// 
			this.buttonXRoboticsStartTest.ColorScheme.DockSiteBackColorGradientAngle = 0;
			this.buttonXRoboticsStartTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonXRoboticsStartTest.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonXRoboticsStartTest.Location = new System.Drawing.Point(64, 72);
			this.buttonXRoboticsStartTest.Name = "buttonXRoboticsStartTest";
			this.buttonXRoboticsStartTest.Size = new System.Drawing.Size(208, 40);
			this.buttonXRoboticsStartTest.TabIndex = 32;
			this.buttonXRoboticsStartTest.Text = "Start Test";
			this.buttonXRoboticsStartTest.Click += new System.EventHandler(this.buttonXRoboticsStartTest_Click);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// superTooltip1
			// 
			this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.superTooltip1.LicenseKey = "<DOTNETBAR_LICENSE_KEY>";
			this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
			// 
			// RoboticTest
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.labelRoboticsStatus);
			this.Controls.Add(this.labelTestStatus);
			this.Controls.Add(this.buttonXRoboticsStopTest);
			this.Controls.Add(this.labelTestOptions);
			this.Controls.Add(this.buttonXRoboticsStartTest);
			this.Name = "RoboticTest";
			this.Size = new System.Drawing.Size(616, 449);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Resets the count before the worker starts, so each run counts from zero.
		/// </summary>
		private void buttonXRoboticsStartTest_Click(object sender, System.EventArgs e)
		{
			//reset discs
			nDiscsComplete = 0;
		
			//set status
			sStatus = mainForm.GetString("fRoboticsStartingTest");
			// Cleared before the thread starts, so a stop left over from the previous run does not
			// end the new one at once.
			fStopTest = false;


			// allocate and launch the test as a worker thread

			if ((mainForm.myRobotInfo.dwRobotType == Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP)) || 
				(mainForm.myRobotInfo.dwRobotType == Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO)) || 
				(mainForm.myRobotInfo.dwRobotType == Convert.ToUInt32(PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI)))
			{
				// Robot types matched above get the alternating two-drive loop; all others get the
				// single-drive loop.
				m_WorkerThread = new System.Threading.Thread(new System.Threading.ThreadStart(RunRoboticsTestPRO));
			}
			else
			{
				m_WorkerThread = new System.Threading.Thread(new System.Threading.ThreadStart(RunRoboticsTest));
			}

			// A background thread, so closing the program ends the test instead of keeping it alive.
			m_WorkerThread.IsBackground = true;
			m_WorkerThread.Start();

			//start timer to update screen
			timer1.Start();

			// turn off start test button
			buttonXRoboticsStartTest.Enabled = false;

			// turn on stop test button
			buttonXRoboticsStopTest.Enabled = true;

		}


		/// <summary>
		/// Only raises the flag; the worker finishes its current command before it notices, and the
		/// worker, not this handler, re-enables the start button.
		/// </summary>
		private void buttonXRoboticsStopTest_Click(object sender, System.EventArgs e)
		{
			//disable the button
			buttonXRoboticsStopTest.Enabled = false;

			//stop the test
			fStopTest = true;
		}


		/// <summary>
		/// Runs on the UI thread; builds the label from the worker's current step, a blank line,
		/// then the count and the localized completion text, and Update repaints it at once.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			labelRoboticsStatus.Text = sStatus + "\n\n    " + nDiscsComplete.ToString() + " " + mainForm.GetString("fRoboticsDiscComplete");
			this.Update();
		}


		/// <summary>
		/// Rereads every caption and tooltip from mainForm; each tooltip title reuses the button
		/// text just set, so the text must be set before its tooltip.
		/// </summary>
		public void UpdateStrings()
		{
			buttonXRoboticsStartTest.Text = mainForm.GetString("fRoboticsStart");
			superTooltip1.SetSuperTooltip(buttonXRoboticsStartTest, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXRoboticsStartTest.Text, "",
				mainForm.GetString("fRoboticsStartTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));

			buttonXRoboticsStopTest.Text = mainForm.GetString("fRoboticsStop");
			superTooltip1.SetSuperTooltip(buttonXRoboticsStopTest, new DevComponents.DotNetBar.SuperTooltipInfo(buttonXRoboticsStopTest.Text, "",
				mainForm.GetString("fRoboticsStopTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Office2003));

			labelTestStatus.Text = mainForm.GetString("fRoboticsTestStatus");
			labelTestOptions.Text = mainForm.GetString("fRoboticsTestActions");
		}
	}
}
