using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Drawing;
using System.Threading;
using System.ComponentModel;

namespace CalibratePublisher
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : DevComponents.DotNetBar.Office2007Form
	{
		public Languages                  CurrentLang;
        public WriteReadPrinter			  myPrinter;
        public PTRobot					  myRobot;
	    public UInt32                     myRobotHandle;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite			barLeftDockSite;
        private DevComponents.DotNetBar.DockSite			barRightDockSite;
        private DevComponents.DotNetBar.DockSite			barTopDockSite;
        private DevComponents.DotNetBar.DockSite			barBottomDockSite;
        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemPosSE;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem1;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemCenterDisc;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel2;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemUtilites;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel3;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemRoboticsTest;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel4;
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        public string sPrinter;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemPosII;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel5;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private SEPositions sePositions1;
        private DPIIPositions dpiiPositions1;
        private Centering centering1;
        private Utilites utilites1;
        private RoboticTest roboticTest1;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemPosPRO;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel6;
        private DPPROPositions dpproPositions2;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItemRecorderSetup;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel7;
        private RecorderSelection recorderSelection1;
        public UInt32[] hDrivesPT;
        public UInt32 dwNumDrivesPT;
        public UInt32[] hDrivesJP;
        public UInt32 dwNumDrivesJP;
        public UInt32[] hRobots;
        public UInt32 dwRobots;
        public bool fSelectDrives;
        public bool fOnlySetupDrives;
        public Bitmap dpIITab;
        public Bitmap dpSETab;
        public Bitmap dpXRTab;
        public Bitmap dpPROTab;
        public Bitmap dpXRPTab;
        public Bitmap dpIIPos;
        public Bitmap dpXRPos;
        public Bitmap dpPROPos;
        public Bitmap dpXRPPos;
        public UInt32 hTopOrOnlyDrive;
        public UInt32 hBottomDrive;            

		public PTRobot.PTRobotInfo  myRobotInfo;

		public ResourceManager		m_ResourceManager = new ResourceManager("CalibratePublisher.CalibratePublisher", Assembly.GetExecutingAssembly());
		public CultureInfo			m_EnglishCulture = new CultureInfo("en-US");
		public CultureInfo			m_SpanishCulture = new CultureInfo("es-ES");
		public CultureInfo			m_GermanCulture = new CultureInfo("de-DE");
		public CultureInfo			m_FrenchCulture = new CultureInfo("fr-FR");
		public CultureInfo			m_PolishCulture = new CultureInfo("pl-PL");
		public CultureInfo			m_ChinsesSimpCulture = new CultureInfo("zh-CHS");
		public CultureInfo			m_ChinsesTradCulture = new CultureInfo("zh-tw");
		public CultureInfo			m_KoreanCulture = new CultureInfo("ko-KR");
		public CultureInfo			m_JapaneseCulture = new CultureInfo("ja-JP");
		public CultureInfo			m_CzechCulture = new CultureInfo("cs-CZ");
		public CultureInfo			m_ItalianCulture = new CultureInfo("it-IT");
		
		public Languages			Language; // Language passed in from command line

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Assembly curAsm = Assembly.GetExecutingAssembly();
			dpIITab = new Bitmap(curAsm.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPII.DPII.png"));
			dpSETab = new Bitmap(curAsm.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPSE.DPSE.png"));
			dpXRTab = new Bitmap(curAsm.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPXR.DPXR.png"));
            dpPROTab = new Bitmap(curAsm.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPPRO.DPPRO.png"));
            dpXRPTab = new Bitmap(curAsm.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPXRP.DPXRP.png"));
            dpIIPos = new Bitmap(curAsm.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPII.DPIIPos.png"));
            dpXRPos = new Bitmap(curAsm.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPXR.DPXRPos.png"));
            dpPROPos = new Bitmap(curAsm.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPPRO.DPPROPos.png"));
            dpXRPPos = new Bitmap(curAsm.GetManifestResourceStream("CalibratePublisher.Bitmaps.DPXRP.DPXRPPos.png"));
            myPrinter = new WriteReadPrinter();
            myRobot = new PTRobot();
            hDrivesPT = new UInt32[10];
            hDrivesJP = new UInt32[10];
            hRobots = new UInt32[10];
            dwNumDrivesPT = 10;
            dwNumDrivesJP = 10;
            dwRobots = 10;
            hDrivesJP[0] = 0;
		}

        public void SetLanguage(Languages lang)
        {
            CurrentLang = lang;
            if (lang == Languages.LANG_FRENCH)
            {
                Thread.CurrentThread.CurrentUICulture = m_FrenchCulture;
            }
            else if (lang == Languages.LANG_GERMAN)
            {
                Thread.CurrentThread.CurrentUICulture = m_GermanCulture;
            }
            else if (lang == Languages.LANG_ITALIAN)
            {
                Thread.CurrentThread.CurrentUICulture = m_ItalianCulture;
            }
            else if (lang == Languages.LANG_SPANISH)
            {
                Thread.CurrentThread.CurrentUICulture = m_SpanishCulture;
            }
            else if (lang == Languages.LANG_POLISH)
            {
                Thread.CurrentThread.CurrentUICulture = m_PolishCulture;
            }
            else if (lang == Languages.LANG_KOREAN)
            {
                Thread.CurrentThread.CurrentUICulture = m_KoreanCulture;
            }
            else if (lang == Languages.LANG_CHINESE_SIMP)
            {
                Thread.CurrentThread.CurrentUICulture = m_ChinsesSimpCulture;
            }
            else if (lang == Languages.LANG_CHINESE_TRAD)
            {
                Thread.CurrentThread.CurrentUICulture = m_ChinsesTradCulture;
            }
            else if (lang == Languages.LANG_JAPANESE)
            {
                Thread.CurrentThread.CurrentUICulture = m_JapaneseCulture;
            }
            else if (lang == Languages.LANG_CZECH)
            {
                Thread.CurrentThread.CurrentUICulture = m_CzechCulture;
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = m_EnglishCulture;
            }

            UpdateStrings();
            sePositions1.SetMainForm(this);
            roboticTest1.SetMainForm(this);
            utilites1.SetMainForm(this);
            centering1.SetMainForm(this);
            dpiiPositions1.SetMainForm(this);
            dpproPositions2.SetMainForm(this);
            recorderSelection1.SetMainForm(this);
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.barBottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.barLeftDockSite = new DevComponents.DotNetBar.DockSite();
            this.barRightDockSite = new DevComponents.DotNetBar.DockSite();
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.barTopDockSite = new DevComponents.DotNetBar.DockSite();
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel5 = new DevComponents.DotNetBar.RibbonPanel();
            this.dpiiPositions1 = new CalibratePublisher.DPIIPositions();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.sePositions1 = new CalibratePublisher.SEPositions();
            this.ribbonPanel7 = new DevComponents.DotNetBar.RibbonPanel();
            this.recorderSelection1 = new CalibratePublisher.RecorderSelection();
            this.ribbonPanel4 = new DevComponents.DotNetBar.RibbonPanel();
            this.roboticTest1 = new CalibratePublisher.RoboticTest();
            this.ribbonPanel3 = new DevComponents.DotNetBar.RibbonPanel();
            this.utilites1 = new CalibratePublisher.Utilites();
            this.ribbonPanel6 = new DevComponents.DotNetBar.RibbonPanel();
            this.dpproPositions2 = new CalibratePublisher.DPPROPositions();
            this.ribbonPanel2 = new DevComponents.DotNetBar.RibbonPanel();
            this.centering1 = new CalibratePublisher.Centering();
            this.ribbonTabItemPosSE = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemPosII = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemPosPRO = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemCenterDisc = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemUtilites = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemRoboticsTest = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabItemRecorderSetup = new DevComponents.DotNetBar.RibbonTabItem();
            this.qatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.ribbonControl1.SuspendLayout();
            this.ribbonPanel5.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.ribbonPanel7.SuspendLayout();
            this.ribbonPanel4.SuspendLayout();
            this.ribbonPanel3.SuspendLayout();
            this.ribbonPanel6.SuspendLayout();
            this.ribbonPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.barBottomDockSite;
            this.dotNetBarManager1.DefinitionName = "";
            this.dotNetBarManager1.EnableFullSizeDock = false;
            this.dotNetBarManager1.LeftDockSite = this.barLeftDockSite;
            this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.barRightDockSite;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite4;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite1;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite2;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite3;
            this.dotNetBarManager1.TopDockSite = this.barTopDockSite;
            // 
            // barBottomDockSite
            // 
            this.barBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barBottomDockSite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBottomDockSite.Location = new System.Drawing.Point(0, 526);
            this.barBottomDockSite.Name = "barBottomDockSite";
            this.barBottomDockSite.Size = new System.Drawing.Size(656, 0);
            this.barBottomDockSite.TabIndex = 3;
            this.barBottomDockSite.TabStop = false;
            // 
            // barLeftDockSite
            // 
            this.barLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barLeftDockSite.Dock = System.Windows.Forms.DockStyle.Left;
            this.barLeftDockSite.Location = new System.Drawing.Point(0, 0);
            this.barLeftDockSite.Name = "barLeftDockSite";
            this.barLeftDockSite.Size = new System.Drawing.Size(0, 526);
            this.barLeftDockSite.TabIndex = 0;
            this.barLeftDockSite.TabStop = false;
            // 
            // barRightDockSite
            // 
            this.barRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barRightDockSite.Dock = System.Windows.Forms.DockStyle.Right;
            this.barRightDockSite.Location = new System.Drawing.Point(656, 0);
            this.barRightDockSite.Name = "barRightDockSite";
            this.barRightDockSite.Size = new System.Drawing.Size(0, 526);
            this.barRightDockSite.TabIndex = 1;
            this.barRightDockSite.TabStop = false;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.Location = new System.Drawing.Point(0, 526);
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Size = new System.Drawing.Size(656, 0);
            this.dockSite4.TabIndex = 8;
            this.dockSite4.TabStop = false;
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.Location = new System.Drawing.Point(0, 0);
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Size = new System.Drawing.Size(0, 526);
            this.dockSite1.TabIndex = 5;
            this.dockSite1.TabStop = false;
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.Location = new System.Drawing.Point(656, 0);
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Size = new System.Drawing.Size(0, 526);
            this.dockSite2.TabIndex = 6;
            this.dockSite2.TabStop = false;
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.Location = new System.Drawing.Point(0, 0);
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.Size = new System.Drawing.Size(656, 0);
            this.dockSite3.TabIndex = 7;
            this.dockSite3.TabStop = false;
            // 
            // barTopDockSite
            // 
            this.barTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barTopDockSite.Dock = System.Windows.Forms.DockStyle.Top;
            this.barTopDockSite.Location = new System.Drawing.Point(0, 0);
            this.barTopDockSite.Name = "barTopDockSite";
            this.barTopDockSite.Size = new System.Drawing.Size(656, 0);
            this.barTopDockSite.TabIndex = 2;
            this.barTopDockSite.TabStop = false;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Controls.Add(this.ribbonPanel3);
            this.ribbonControl1.Controls.Add(this.ribbonPanel5);
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            this.ribbonControl1.Controls.Add(this.ribbonPanel7);
            this.ribbonControl1.Controls.Add(this.ribbonPanel4);
            this.ribbonControl1.Controls.Add(this.ribbonPanel6);
            this.ribbonControl1.Controls.Add(this.ribbonPanel2);
            this.ribbonControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonTabItemPosSE,
            this.ribbonTabItemPosII,
            this.ribbonTabItemPosPRO,
            this.ribbonTabItemCenterDisc,
            this.ribbonTabItemUtilites,
            this.ribbonTabItemRoboticsTest,
            this.ribbonTabItemRecorderSetup});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.ribbonControl1.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.qatCustomizeItem1});
            this.ribbonControl1.Size = new System.Drawing.Size(656, 526);
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonControl1.TabGroupHeight = 14;
            this.ribbonControl1.TabIndex = 4;
            this.ribbonControl1.Text = "Robotics Test";
            // 
            // ribbonPanel5
            // 
            this.ribbonPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel5.Controls.Add(this.dpiiPositions1);
            this.ribbonPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel5.Location = new System.Drawing.Point(0, 74);
            this.ribbonPanel5.Name = "ribbonPanel5";
            this.ribbonPanel5.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel5.Size = new System.Drawing.Size(656, 450);
            this.ribbonPanel5.TabIndex = 5;
            this.ribbonPanel5.Visible = false;
            // 
            // dpiiPositions1
            // 
            this.dpiiPositions1.BackColor = System.Drawing.Color.White;
            this.dpiiPositions1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dpiiPositions1.Location = new System.Drawing.Point(3, 0);
            this.dpiiPositions1.Name = "dpiiPositions1";
            this.dpiiPositions1.Size = new System.Drawing.Size(650, 447);
            this.dpiiPositions1.TabIndex = 0;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel1.Controls.Add(this.sePositions1);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 74);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ribbonPanel1.Size = new System.Drawing.Size(656, 450);
            this.ribbonPanel1.TabIndex = 1;
            this.ribbonPanel1.Visible = false;
            // 
            // sePositions1
            // 
            this.sePositions1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sePositions1.Location = new System.Drawing.Point(0, 0);
            this.sePositions1.Name = "sePositions1";
            this.sePositions1.Size = new System.Drawing.Size(656, 449);
            this.sePositions1.TabIndex = 0;
            // 
            // ribbonPanel7
            // 
            this.ribbonPanel7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel7.Controls.Add(this.recorderSelection1);
            this.ribbonPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel7.Location = new System.Drawing.Point(0, 74);
            this.ribbonPanel7.Name = "ribbonPanel7";
            this.ribbonPanel7.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel7.Size = new System.Drawing.Size(656, 450);
            this.ribbonPanel7.TabIndex = 7;
            this.ribbonPanel7.Visible = false;
            // 
            // recorderSelection1
            // 
            this.recorderSelection1.BackColor = System.Drawing.Color.White;
            this.recorderSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recorderSelection1.Location = new System.Drawing.Point(3, 0);
            this.recorderSelection1.Name = "recorderSelection1";
            this.recorderSelection1.Size = new System.Drawing.Size(650, 447);
            this.recorderSelection1.TabIndex = 0;
            // 
            // ribbonPanel4
            // 
            this.ribbonPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel4.Controls.Add(this.roboticTest1);
            this.ribbonPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel4.Location = new System.Drawing.Point(0, 74);
            this.ribbonPanel4.Name = "ribbonPanel4";
            this.ribbonPanel4.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel4.Size = new System.Drawing.Size(656, 450);
            this.ribbonPanel4.TabIndex = 4;
            this.ribbonPanel4.Visible = false;
            // 
            // roboticTest1
            // 
            this.roboticTest1.BackColor = System.Drawing.Color.White;
            this.roboticTest1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roboticTest1.Location = new System.Drawing.Point(3, 0);
            this.roboticTest1.Name = "roboticTest1";
            this.roboticTest1.Size = new System.Drawing.Size(650, 447);
            this.roboticTest1.TabIndex = 0;
            // 
            // ribbonPanel3
            // 
            this.ribbonPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel3.Controls.Add(this.utilites1);
            this.ribbonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel3.Location = new System.Drawing.Point(0, 74);
            this.ribbonPanel3.Name = "ribbonPanel3";
            this.ribbonPanel3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel3.Size = new System.Drawing.Size(656, 450);
            this.ribbonPanel3.TabIndex = 3;
            // 
            // utilites1
            // 
            this.utilites1.BackColor = System.Drawing.Color.White;
            this.utilites1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utilites1.Location = new System.Drawing.Point(3, 0);
            this.utilites1.Name = "utilites1";
            this.utilites1.Size = new System.Drawing.Size(650, 447);
            this.utilites1.TabIndex = 0;
            // 
            // ribbonPanel6
            // 
            this.ribbonPanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel6.Controls.Add(this.dpproPositions2);
            this.ribbonPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel6.Location = new System.Drawing.Point(0, 74);
            this.ribbonPanel6.Name = "ribbonPanel6";
            this.ribbonPanel6.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel6.Size = new System.Drawing.Size(656, 450);
            this.ribbonPanel6.TabIndex = 6;
            this.ribbonPanel6.Visible = false;
            // 
            // dpproPositions2
            // 
            this.dpproPositions2.BackColor = System.Drawing.Color.White;
            this.dpproPositions2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dpproPositions2.Location = new System.Drawing.Point(3, 0);
            this.dpproPositions2.Name = "dpproPositions2";
            this.dpproPositions2.Size = new System.Drawing.Size(650, 447);
            this.dpproPositions2.TabIndex = 0;
            // 
            // ribbonPanel2
            // 
            this.ribbonPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel2.Controls.Add(this.centering1);
            this.ribbonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel2.Location = new System.Drawing.Point(0, 74);
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel2.Size = new System.Drawing.Size(656, 450);
            this.ribbonPanel2.TabIndex = 2;
            this.ribbonPanel2.Visible = false;
            // 
            // centering1
            // 
            this.centering1.BackColor = System.Drawing.Color.White;
            this.centering1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centering1.Location = new System.Drawing.Point(3, 0);
            this.centering1.Name = "centering1";
            this.centering1.Size = new System.Drawing.Size(650, 447);
            this.centering1.TabIndex = 0;
            // 
            // ribbonTabItemPosSE
            // 
            this.ribbonTabItemPosSE.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItemPosSE.Image = ((System.Drawing.Image)(resources.GetObject("ribbonTabItemPosSE.Image")));
            this.ribbonTabItemPosSE.ImagePaddingHorizontal = 8;
            this.ribbonTabItemPosSE.Name = "ribbonTabItemPosSE";
            this.ribbonTabItemPosSE.Panel = this.ribbonPanel1;
            this.ribbonTabItemPosSE.Text = "Set Offsets";
            this.ribbonTabItemPosSE.Click += new System.EventHandler(this.ribbonTabItemPosSE_Click);
            // 
            // ribbonTabItemPosII
            // 
            this.ribbonTabItemPosII.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItemPosII.Image = ((System.Drawing.Image)(resources.GetObject("ribbonTabItemPosII.Image")));
            this.ribbonTabItemPosII.ImagePaddingHorizontal = 8;
            this.ribbonTabItemPosII.Name = "ribbonTabItemPosII";
            this.ribbonTabItemPosII.Panel = this.ribbonPanel5;
            this.ribbonTabItemPosII.Text = "Set Offsets";
            this.ribbonTabItemPosII.Click += new System.EventHandler(this.ribbonTabItemPosII_Click);
            // 
            // ribbonTabItemPosPRO
            // 
            this.ribbonTabItemPosPRO.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItemPosPRO.Image = ((System.Drawing.Image)(resources.GetObject("ribbonTabItemPosPRO.Image")));
            this.ribbonTabItemPosPRO.ImagePaddingHorizontal = 8;
            this.ribbonTabItemPosPRO.Name = "ribbonTabItemPosPRO";
            this.ribbonTabItemPosPRO.Panel = this.ribbonPanel6;
            this.ribbonTabItemPosPRO.Text = "Set Offsets";
            this.ribbonTabItemPosPRO.Click += new System.EventHandler(this.ribbonTabItemPosPRO_Click);
            // 
            // ribbonTabItemCenterDisc
            // 
            this.ribbonTabItemCenterDisc.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItemCenterDisc.Image = ((System.Drawing.Image)(resources.GetObject("ribbonTabItemCenterDisc.Image")));
            this.ribbonTabItemCenterDisc.ImagePaddingHorizontal = 8;
            this.ribbonTabItemCenterDisc.Name = "ribbonTabItemCenterDisc";
            this.ribbonTabItemCenterDisc.Panel = this.ribbonPanel2;
            this.ribbonTabItemCenterDisc.Text = "Center Disc";
            this.ribbonTabItemCenterDisc.Click += new System.EventHandler(this.ribbonTabItemCenterDisc_Click);
            // 
            // ribbonTabItemUtilites
            // 
            this.ribbonTabItemUtilites.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItemUtilites.Checked = true;
            this.ribbonTabItemUtilites.Image = ((System.Drawing.Image)(resources.GetObject("ribbonTabItemUtilites.Image")));
            this.ribbonTabItemUtilites.ImagePaddingHorizontal = 8;
            this.ribbonTabItemUtilites.Name = "ribbonTabItemUtilites";
            this.ribbonTabItemUtilites.Panel = this.ribbonPanel3;
            this.ribbonTabItemUtilites.Text = "Utilites";
            this.ribbonTabItemUtilites.Click += new System.EventHandler(this.ribbonTabItemUtilites_Click);
            // 
            // ribbonTabItemRoboticsTest
            // 
            this.ribbonTabItemRoboticsTest.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItemRoboticsTest.Image = ((System.Drawing.Image)(resources.GetObject("ribbonTabItemRoboticsTest.Image")));
            this.ribbonTabItemRoboticsTest.ImagePaddingHorizontal = 8;
            this.ribbonTabItemRoboticsTest.Name = "ribbonTabItemRoboticsTest";
            this.ribbonTabItemRoboticsTest.Panel = this.ribbonPanel4;
            this.ribbonTabItemRoboticsTest.Text = "Robotics Test";
            this.ribbonTabItemRoboticsTest.Click += new System.EventHandler(this.ribbonTabItemRoboticsTest_Click);
            // 
            // ribbonTabItemRecorderSetup
            // 
            this.ribbonTabItemRecorderSetup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonTabItemRecorderSetup.Image = ((System.Drawing.Image)(resources.GetObject("ribbonTabItemRecorderSetup.Image")));
            this.ribbonTabItemRecorderSetup.ImagePaddingHorizontal = 8;
            this.ribbonTabItemRecorderSetup.Name = "ribbonTabItemRecorderSetup";
            this.ribbonTabItemRecorderSetup.Panel = this.ribbonPanel7;
            this.ribbonTabItemRecorderSetup.Text = "Set Recorder Positions";
            this.ribbonTabItemRecorderSetup.Click += new System.EventHandler(this.ribbonTabItemRecorderSetup_Click);
            // 
            // qatCustomizeItem1
            // 
            this.qatCustomizeItem1.Name = "qatCustomizeItem1";
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(656, 526);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.barLeftDockSite);
            this.Controls.Add(this.barRightDockSite);
            this.Controls.Add(this.barTopDockSite);
            this.Controls.Add(this.barBottomDockSite);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Calibrate Disc Publisher";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonControl1.PerformLayout();
            this.ribbonPanel5.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonPanel7.ResumeLayout(false);
            this.ribbonPanel4.ResumeLayout(false);
            this.ribbonPanel3.ResumeLayout(false);
            this.ribbonPanel6.ResumeLayout(false);
            this.ribbonPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
		    string[] cmdArgs = Environment.GetCommandLineArgs();
		    var frm = new Form1();
		    if (cmdArgs.Length >=2)
            {
                if (cmdArgs[1] == "SetupDrives")
                {
                    frm.fOnlySetupDrives = true;
                    frm.sPrinter = "";
                }
                else
                {
                    frm.sPrinter = cmdArgs[1];
                    frm.fOnlySetupDrives = false;
                }
                if (cmdArgs.Length >= 3)
                {
                    UInt32 lang;
                    if (UInt32.TryParse(cmdArgs[2], out lang) && lang >= 0 && lang <= 10)
                    {
                        frm.Language = (Languages)lang;
                    }
                    else
                    {
                        frm.Language = Languages.LANG_NONE;
                    }
                    
                }
            }
            else
            {
                frm.sPrinter = "";
                frm.fOnlySetupDrives = false;
            }
            Application.Run(frm);
		}

	    public bool EnumRobots(int nRetries)
         {
             UInt32 hr;
             bool bRet = false;
             bool fSuccess = true;
             fSelectDrives = false;
             while (true)
             {
                 dwRobots = 10;
                 myRobot.EnumRobots(ref hRobots[0], ref dwRobots);
                 if (dwRobots >= 1)
                 {
                     for (int iRobotLoop = 0; iRobotLoop < dwRobots; iRobotLoop++)
                     {
                         myRobot.GetRobotInfo(hRobots[iRobotLoop], ref myRobotInfo);


                         if (sPrinter != null && sPrinter.Length > 0)
                         {
                             if (myRobotInfo.tszRobotDesc == sPrinter)
                             {
                                 hr = myRobot.EnumDrives(hRobots[iRobotLoop], ref hDrivesPT[0], ref dwNumDrivesPT);
                                 if (hr == Convert.ToUInt32(PTRobot.PTRobotErr.PTROBOT_MULTDRIVES))
                                 {
                                     fSelectDrives = true;
                                 }
                                 bRet = true;
                                 myRobotHandle = hRobots[iRobotLoop];
                                 break;
                             }
                         }
                         else
                         {
                             if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XYZ ||
                                 myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
                                 myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII ||
                                 myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO ||
                                 myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP ||
                                 myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI)
                             {
                                 hr = myRobot.EnumDrives(hRobots[iRobotLoop], ref hDrivesPT[0], ref dwNumDrivesPT);
                                 if (hr == Convert.ToUInt32(PTRobot.PTRobotErr.PTROBOT_MULTDRIVES))
                                 {
                                     fSelectDrives = true;
                                 }
                                 bRet = true;
                                 myRobotHandle = hRobots[iRobotLoop];
                                 break;
                             }
                         }
                     }
                 }
                 if (bRet)
                 {
                     if (fSelectDrives)
                     {
                         hr = EnumDrivesJP();
                     }
                     if (!fSelectDrives)
                     {
                         if (myRobotInfo.dwNumDrives > 1)
                         {
                             var diX = new PTRobot.PTDriveInfo();
                             myRobot.GetDriveInfo(hDrivesPT[0], ref diX);
                             if (diX.dwDriveRow == 0)
                             {
                                 hTopOrOnlyDrive = hDrivesPT[0];
                                 hBottomDrive = hDrivesPT[1];
                             }
                             else
                             {
                                 hTopOrOnlyDrive = hDrivesPT[1];
                                 hBottomDrive = hDrivesPT[0];
                             }
                         }
                         else
                         {
                             hTopOrOnlyDrive = hDrivesPT[0];
                         }
                     }

                     centering1.SetRobot();
                     utilites1.SetRobot();
                     if (sPrinter == null || sPrinter.Length == 0)
                     {
                         sPrinter = myRobotInfo.tszRobotDesc;
                     }

                     if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XYZ)
                     {
                         ribbonTabItemPosSE.Visible = true;
                         ribbonTabItemPosII.Visible = false;
                         ribbonTabItemPosPRO.Visible = false;
                         ribbonTabItemRecorderSetup.Visible = true;
                         if (fSelectDrives)
                         {
                             ribbonTabItemRecorderSetup.Select();
                             recorderSelection1.UpdateUI();
                         }
                         else
                         {
                             ribbonTabItemPosSE.Select();
                             sePositions1.UpdateUI();
                         }
                     }
                     else if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
                         myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII)
                     {
                         ribbonTabItemPosSE.Visible = false;
                         ribbonTabItemPosPRO.Visible = false;
                         ribbonTabItemPosII.Visible = true;
                         ribbonTabItemPosII.Select();
                         dpiiPositions1.UpdateUI();
                         ribbonTabItemRecorderSetup.Visible = false;
                         if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII)
                         {
                             ribbonTabItemPosII.Image = dpXRTab;
                             dpiiPositions1.SetAsXR();
                         }
                         else
                         {
                             ribbonTabItemPosII.Image = dpIITab;
                         }
                         if (!fOnlySetupDrives)
                         {
                             DisableHoodSensor();
                         }
                     }
                     else if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO ||
                         myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP ||
                         myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI)
                     {
                         ribbonTabItemPosSE.Visible = false;
                         ribbonTabItemPosII.Visible = false;
                         ribbonTabItemPosPRO.Visible = true;
                         ribbonTabItemRecorderSetup.Visible = true;
                         if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP)
                         {
                             ribbonTabItemPosPRO.Image = dpXRPTab;
                             dpproPositions2.SetRobot(true);
                         }
                         else
                         {
                             ribbonTabItemPosPRO.Image = dpPROTab;
                             dpproPositions2.SetRobot(false);
                         }
                         if (fSelectDrives)
                         {
                             ribbonTabItemRecorderSetup.Select();
                             recorderSelection1.UpdateUI();
                         }
                         else
                         {
                             ribbonTabItemPosPRO.Select();
                             dpproPositions2.UpdateUI();
                         }
                         if (!fOnlySetupDrives)
                         {
                             DisableHoodSensor();
                         }
                     }
                     else
                     {
                         MessageBox.Show(GetString("fMainRobotNotSupported"), GetString("fCommonError"), MessageBoxButtons.OK,
                             MessageBoxIcon.Warning);
                         fSuccess = false;
                     }
                     break;
                 }
                 else if (nRetries-- <= 0)
                 {
                     MessageBox.Show(GetString("fMainUnableToFindRobot"), GetString("fCommonError"), MessageBoxButtons.OK,
                         MessageBoxIcon.Warning);
                     fSuccess = false;
                     break;
                 }
                 System.Threading.Thread.Sleep(1000);
             }

             return fSuccess;
         }

	    private uint EnumDrivesJP()
	    {
	        string sTopDriveSerial = "";
	        string sBottomDriveSerial = "";
	        string sPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\PTPublisher\\Drives.ini";
	        FileInfo iniFile = new System.IO.FileInfo(sPath);
            if (iniFile.Exists)
            {
                sTopDriveSerial = RecorderSelection.INIGetKeyValue(myRobotInfo.tszRobotDesc, "TOP_DRIVE",sPath);
                sBottomDriveSerial = RecorderSelection.INIGetKeyValue(myRobotInfo.tszRobotDesc, "BOTTOM_DRIVE",sPath);
	        }
	        if (hDrivesJP[0] == 0)
	        {
	            try
	            {   
                    RecorderSelection.PTDriveEnum_Init(ref hDrivesJP[0], ref dwNumDrivesJP);
	            }
	            catch (Exception)
	            {

	            }
	        }
	        RecorderSelection.DriveInfo diX = new RecorderSelection.DriveInfo();
	        for (int ii = 0; ii < dwNumDrivesJP; ii++)
	        {
                RecorderSelection.PTDriveEnum_GetDriveInfo(hDrivesJP[ii], ref diX);
                if (sTopDriveSerial.Length > 0 && diX.tszSerialNumDrive.Contains(sTopDriveSerial))
                {
                    PTRobot.PTRobot_SetRoboticDrive(myRobotHandle, (hDrivesJP[ii]&0xFF), 0, 0);
                }
                if (myRobotInfo.dwNumDrives > 1 && sBottomDriveSerial.Length > 0 && diX.tszSerialNumDrive.Contains(sBottomDriveSerial))
                {
                    PTRobot.PTRobot_SetRoboticDrive(myRobotHandle, (hDrivesJP[ii] & 0xFF), 0, 1);
                }
	        }
            UInt32 hr = myRobot.EnumDrives(myRobotHandle, ref hDrivesPT[0], ref dwNumDrivesPT);
            if (hr != Convert.ToUInt32(PTRobot.PTRobotErr.PTROBOT_MULTDRIVES))
            {
                fSelectDrives = false;
            }
            return (hr);
        }

		private void Form1_Load(object sender, System.EventArgs e)
		{
		    if (Language == Languages.LANG_NONE)
		    {
		        if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "es")
		        {
		            SetLanguage(Languages.LANG_SPANISH);
		        }
		        else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de")
		        {
		            SetLanguage(Languages.LANG_GERMAN);
		        }
		        else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
		        {
		            SetLanguage(Languages.LANG_FRENCH);
		        }
		        else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it")
		        {
		            SetLanguage(Languages.LANG_ITALIAN);
		        }
		        else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "pl")
		        {
		            SetLanguage(Languages.LANG_POLISH);
		        }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "cs")
                {
                    SetLanguage(Languages.LANG_CZECH);
                }
		        else
		        {
		            SetLanguage(Languages.LANG_ENGLISH);
		        }
		    }
		    else
		    {
		        SetLanguage(Language);
		    }
            sePositions1.SetMainForm(this);
            roboticTest1.SetMainForm(this);
            utilites1.SetMainForm(this);
            centering1.SetMainForm(this);
            dpiiPositions1.SetMainForm(this);
            dpproPositions2.SetMainForm(this);
            recorderSelection1.SetMainForm(this);
            UpdateStrings();
		    string logDir = Path.GetTempPath();
		    myRobot.SetupDebugging(logDir + "PTP_RobotLogD.dbg", 4, logDir + "PTP_RobotLogT.dbg");
		    myRobot.Initialize();
		    if (EnumRobots(1) == false)
		    {
		        this.Close();
		    }
		}

       void UpdateStrings()
       {
           ribbonTabItemCenterDisc.Text = GetString("fCenterTitle");
           ribbonTabItemPosSE.Text = GetString("fOffsetsTitle");
           ribbonTabItemPosII.Text = GetString("fOffsetsTitle");
           ribbonTabItemPosPRO.Text = GetString("fOffsetsTitle");
           ribbonTabItemRoboticsTest.Text = GetString("fRoboticsTitle");
           ribbonTabItemUtilites.Text = GetString("fUtilitesTitle");
           ribbonTabItemRecorderSetup.Text = GetString("fRecSelTabTitle");

           superTooltip1.SetSuperTooltip(ribbonTabItemCenterDisc, new DevComponents.DotNetBar.SuperTooltipInfo(ribbonTabItemCenterDisc.Text,"", GetString("fCenterTitleTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
           superTooltip1.SetSuperTooltip(ribbonTabItemPosSE, new DevComponents.DotNetBar.SuperTooltipInfo(ribbonTabItemPosSE.Text, "", GetString("fOffsetsTitleTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
           superTooltip1.SetSuperTooltip(ribbonTabItemRoboticsTest, new DevComponents.DotNetBar.SuperTooltipInfo(ribbonTabItemRoboticsTest.Text, "", GetString("fRoboticsTitleTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
           superTooltip1.SetSuperTooltip(ribbonTabItemUtilites, new DevComponents.DotNetBar.SuperTooltipInfo(ribbonTabItemUtilites.Text, "", GetString("fUtilitesTitleTT"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
       }
		public string GetString(string sID)
		{
			string s = "unknown";
			try
			{
				s = m_ResourceManager.GetString(sID);
			}
			catch(Exception ex)
			{
                string sExMessage = ex.Message;
			    s = "Unknown";
			}
			return (s);
		}

	    private void ribbonTabItemPosSE_Click(object sender, EventArgs e)
	    {
	        sePositions1.UpdateUI();
	    }
       

        private void ribbonTabItemCenterDisc_Click(object sender, EventArgs e)
        {
	        if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
	            myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII)
	        {
	            dpiiPositions1.ClearPicker();
	        }
	        else if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XYZ)
	        {
	            sePositions1.ClearPicker();
	        }
	        else
	        {
	            dpproPositions2.ClearPicker();
	        }
            centering1.ShowSetValues(false,true);            
        }

        public void WaitForIdle()
        {
            byte[] cleanBuff = new byte[100];
            int nOffset;
            if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
                myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII)
            {
                nOffset = 70;
            }
            else if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO ||
                myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP ||
                myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI)
            {
                nOffset = 65;
            }
            else
            {
                nOffset = 50;
            }
            Thread.Sleep(300);
            while (true)
            {
                myPrinter.ReadBytesFromPrinter(sPrinter, cleanBuff, 100);
                if (cleanBuff[nOffset] == 0x49)
                {
                    break;
                }
                else
                {
                    Thread.Sleep(100);
                }

            }  
        }
        public bool WriteBytesToPrinter(byte[] bytes, int dwCount)
        {
            bool fSuccess=myPrinter.WriteBytesToPrinter(sPrinter, bytes, dwCount);
            return(fSuccess);
        }
        public void DisableHoodSensor()
        {
            byte[] bytes = new byte[8];
            byte checkSum=0;
            // Disable_HoodSensor
            bytes[0] = 0x1B;
            bytes[1] = 0x04;
            bytes[2] = 0x0C;
            bytes[3] = 0x00;
            bytes[4] = 0x00;
            bytes[5] = 0x00;
            bytes[6] = 0x00;
            for (int ii = 0; ii < 7; ii++)
            {
                checkSum += bytes[ii];
            }
            bytes[7] = checkSum;
            WriteBytesToPrinter(bytes, 8);   
        }

        public bool ReadBytesFromPrinter(byte[] bytes, int dwCount)
        {
            bool fSuccess = myPrinter.ReadBytesFromPrinter(sPrinter, bytes, dwCount);
            return (fSuccess);
        }

        private void ribbonTabItemPosII_Click(object sender, EventArgs e)
        {
            dpiiPositions1.UpdateUI();
        }

        private void ribbonTabItemPosPRO_Click(object sender, EventArgs e)
        {
            dpproPositions2.UpdateUI();
        }

        private void Form1_Closing(object sender, CancelEventArgs e)
        {
            byte[] bytes = new byte[8];
            byte checkSum = 0;
            if (!fOnlySetupDrives)
            {
                if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
                    myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII ||
                    myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO ||
                    myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XRP ||
                    myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERPRO_XI)
                {
                    // Enable_HoodSensor
                    bytes[0] = 0x1B;
                    bytes[1] = 0x04;
                    bytes[2] = 0x05;
                    bytes[3] = 0x00;
                    bytes[4] = 0x00;
                    bytes[5] = 0x00;
                    bytes[6] = 0x00;
                    for (int ii = 0; ii < 7; ii++)
                    {
                        checkSum += bytes[ii];
                    }
                    bytes[7] = checkSum;
                    WriteBytesToPrinter(bytes, 8);
                }
            }
        }

        private void ribbonTabItemUtilites_Click(object sender, EventArgs e)
        {
            if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
                myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII)
            {
                dpiiPositions1.ClearPicker();
            }
            else if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XYZ)
            {
                sePositions1.ClearPicker();
            }
            else
            {
                dpproPositions2.ClearPicker();
            }
        }

        private void ribbonTabItemRoboticsTest_Click(object sender, EventArgs e)
        {
            if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHERII ||
                myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_RACKMOUNT_DPII)
            {
                dpiiPositions1.ClearPicker();
            }
            else if (myRobotInfo.dwRobotType == (uint)PTRobot.PTRobotType.ROBOT_DISCPUBLISHER_XYZ)
            {
                sePositions1.ClearPicker();
            }
            else
            {
                dpproPositions2.ClearPicker();
            }

        }

        private void ribbonTabItemRecorderSetup_Click(object sender, EventArgs e)
        {
            recorderSelection1.UpdateUI();
        }
	}
}
