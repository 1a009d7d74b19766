using System.ComponentModel;
using System.Windows.Forms;

namespace TEMPerV21
{
    partial class TEMPer2
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TEMPer2));
            menuStrip1 = new MenuStrip();
            menuWindows = new ToolStripMenuItem();
            menuMSN = new ToolStripMenuItem();
            menuCurve = new ToolStripMenuItem();
            menuDataCurve = new ToolStripMenuItem();
            menuRemote = new ToolStripMenuItem();
            menuSettings = new ToolStripMenuItem();
            menuLanguage = new ToolStripMenuItem();
            menuEnglish = new ToolStripMenuItem();
            menuChinese = new ToolStripMenuItem();
            menuUnit = new ToolStripMenuItem();
            menuCelsius = new ToolStripMenuItem();
            menuFahrenheit = new ToolStripMenuItem();
            menuHelp = new ToolStripMenuItem();
            menuInstructions = new ToolStripMenuItem();
            menuAbout = new ToolStripMenuItem();
            lblStatus = new Label();
            lblName1 = new Label();
            lblValue1 = new Label();
            lblName2 = new Label();
            lblValue2 = new Label();
            timer1 = new Timer(components);
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { menuWindows, menuSettings, menuHelp });
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Name = "menuStrip1";
            // 
            // menuWindows
            // 
            menuWindows.DropDownItems.AddRange(new ToolStripItem[] { menuMSN, menuCurve, menuDataCurve, menuRemote });
            menuWindows.Name = "menuWindows";
            resources.ApplyResources(menuWindows, "menuWindows");
            // 
            // menuMSN
            // 
            menuMSN.Name = "menuMSN";
            resources.ApplyResources(menuMSN, "menuMSN");
            menuMSN.Click += new System.EventHandler(menuMSN_Click);
            // 
            // menuCurve
            // 
            menuCurve.Name = "menuCurve";
            resources.ApplyResources(menuCurve, "menuCurve");
            menuCurve.Click += new System.EventHandler(menuCurve_Click);
            // 
            // menuDataCurve
            // 
            menuDataCurve.Name = "menuDataCurve";
            resources.ApplyResources(menuDataCurve, "menuDataCurve");
            menuDataCurve.Click += new System.EventHandler(menuDataCurve_Click);
            // 
            // menuRemote
            // 
            menuRemote.Name = "menuRemote";
            resources.ApplyResources(menuRemote, "menuRemote");
            menuRemote.Click += new System.EventHandler(menuRemote_Click);
            // 
            // menuSettings
            // 
            menuSettings.DropDownItems.AddRange(new ToolStripItem[] { menuLanguage, menuUnit });
            menuSettings.Name = "menuSettings";
            resources.ApplyResources(menuSettings, "menuSettings");
            // 
            // menuLanguage
            // 
            menuLanguage.DropDownItems.AddRange(new ToolStripItem[] { menuEnglish, menuChinese });
            menuLanguage.Name = "menuLanguage";
            resources.ApplyResources(menuLanguage, "menuLanguage");
            // 
            // menuEnglish
            // 
            menuEnglish.Name = "menuEnglish";
            resources.ApplyResources(menuEnglish, "menuEnglish");
            menuEnglish.Click += new System.EventHandler(menuEnglish_Click);
            // 
            // menuChinese
            // 
            menuChinese.Name = "menuChinese";
            resources.ApplyResources(menuChinese, "menuChinese");
            menuChinese.Click += new System.EventHandler(menuChinese_Click);
            // 
            // menuUnit
            // 
            menuUnit.DropDownItems.AddRange(new ToolStripItem[] { menuCelsius, menuFahrenheit });
            menuUnit.Name = "menuUnit";
            resources.ApplyResources(menuUnit, "menuUnit");
            // 
            // menuCelsius
            // 
            menuCelsius.Name = "menuCelsius";
            resources.ApplyResources(menuCelsius, "menuCelsius");
            menuCelsius.Click += new System.EventHandler(menuCelsius_Click);
            // 
            // menuFahrenheit
            // 
            menuFahrenheit.Name = "menuFahrenheit";
            resources.ApplyResources(menuFahrenheit, "menuFahrenheit");
            menuFahrenheit.Click += new System.EventHandler(menuFahrenheit_Click);
            // 
            // menuHelp
            // 
            menuHelp.DropDownItems.AddRange(new ToolStripItem[] { menuInstructions, menuAbout });
            menuHelp.Name = "menuHelp";
            resources.ApplyResources(menuHelp, "menuHelp");
            // 
            // menuInstructions
            // 
            menuInstructions.Name = "menuInstructions";
            resources.ApplyResources(menuInstructions, "menuInstructions");
            menuInstructions.Click += new System.EventHandler(menuInstructions_Click);
            // 
            // menuAbout
            // 
            menuAbout.Name = "menuAbout";
            resources.ApplyResources(menuAbout, "menuAbout");
            menuAbout.Click += new System.EventHandler(menuAbout_Click);
            // 
            // lblStatus
            // 
            resources.ApplyResources(lblStatus, "lblStatus");
            lblStatus.Name = "lblStatus";
            // 
            // lblName1
            // 
            resources.ApplyResources(lblName1, "lblName1");
            lblName1.Name = "lblName1";
            // 
            // lblValue1
            // 
            resources.ApplyResources(lblValue1, "lblValue1");
            lblValue1.Name = "lblValue1";
            // 
            // lblName2
            // 
            resources.ApplyResources(lblName2, "lblName2");
            lblName2.Name = "lblName2";
            // 
            // lblValue2
            // 
            resources.ApplyResources(lblValue2, "lblValue2");
            lblValue2.Name = "lblValue2";
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Interval = 1000;
            timer1.Tick += new System.EventHandler(timer1_Tick);
            // 
            // TEMPer2
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblStatus);
            Controls.Add(lblName1);
            Controls.Add(lblValue1);
            Controls.Add(lblName2);
            Controls.Add(lblValue2);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            MaximizeBox = false;
            Name = "TEMPer2";
            FormClosing += new FormClosingEventHandler(TEMPer2_FormClosing);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuWindows;
        private ToolStripMenuItem menuMSN;
        private ToolStripMenuItem menuCurve;
        private ToolStripMenuItem menuDataCurve;
        private ToolStripMenuItem menuRemote;
        private ToolStripMenuItem menuSettings;
        private ToolStripMenuItem menuLanguage;
        private ToolStripMenuItem menuEnglish;
        private ToolStripMenuItem menuChinese;
        private ToolStripMenuItem menuUnit;
        private ToolStripMenuItem menuCelsius;
        private ToolStripMenuItem menuFahrenheit;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuInstructions;
        private ToolStripMenuItem menuAbout;
        private Label lblStatus;
        private Label lblName1;
        private Label lblValue1;
        private Label lblName2;
        private Label lblValue2;
        private Timer timer1;
    }
}
