namespace ChartForms
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using RealChartEx;

    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.miPlugDev = new System.Windows.Forms.ToolStripMenuItem();
            this.miChartShow = new System.Windows.Forms.ToolStripMenuItem();
            this.线段显示LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowAllLine = new System.Windows.Forms.ToolStripMenuItem();
            this.miHideAllLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.右击列表可显示隐藏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miData = new System.Windows.Forms.ToolStripMenuItem();
            this.miSetAxisXLen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miExportData = new System.Windows.Forms.ToolStripMenuItem();
            this.miImportData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.miClearData = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miRuleSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripBot = new System.Windows.Forms.StatusStrip();
            this.tsslInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTimeTick = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslErrCnt = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSpeed = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelPlug = new System.Windows.Forms.Panel();
            this.arrayUserChart = new ChartMixtureArray();
            this.miSetListViewWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain.SuspendLayout();
            this.statusStripBot.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPlugDev,
            this.miChartShow,
            this.线段显示LToolStripMenuItem,
            this.miData,
            this.miHelp});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(767, 25);
            this.menuMain.TabIndex = 1;
            this.menuMain.Text = "menuStrip1";
            // 
            // miPlugDev
            // 
            this.miPlugDev.Name = "miPlugDev";
            this.miPlugDev.Size = new System.Drawing.Size(83, 21);
            this.miPlugDev.Text = "设备插件(&P)";
            // 
            // miChartShow
            // 
            this.miChartShow.Name = "miChartShow";
            this.miChartShow.Size = new System.Drawing.Size(84, 21);
            this.miChartShow.Text = "图表显示(&C)";
            // 
            // 线段显示LToolStripMenuItem
            // 
            this.线段显示LToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShowAllLine,
            this.miHideAllLine,
            this.toolStripMenuItem1,
            this.右击列表可显示隐藏ToolStripMenuItem});
            this.线段显示LToolStripMenuItem.Name = "线段显示LToolStripMenuItem";
            this.线段显示LToolStripMenuItem.Size = new System.Drawing.Size(82, 21);
            this.线段显示LToolStripMenuItem.Text = "线段显示(&L)";
            // 
            // miShowAllLine
            // 
            this.miShowAllLine.Name = "miShowAllLine";
            this.miShowAllLine.Size = new System.Drawing.Size(220, 22);
            this.miShowAllLine.Text = "显示所有线段";
            this.miShowAllLine.Click += new System.EventHandler(this.miShowAllLine_Click);
            // 
            // miHideAllLine
            // 
            this.miHideAllLine.Name = "miHideAllLine";
            this.miHideAllLine.Size = new System.Drawing.Size(220, 22);
            this.miHideAllLine.Text = "隐藏所有线段";
            this.miHideAllLine.Click += new System.EventHandler(this.miHideAllLine_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(217, 6);
            // 
            // 右击列表可显示隐藏ToolStripMenuItem
            // 
            this.右击列表可显示隐藏ToolStripMenuItem.Name = "右击列表可显示隐藏ToolStripMenuItem";
            this.右击列表可显示隐藏ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.右击列表可显示隐藏ToolStripMenuItem.Text = "右击列表框项目可单独设置";
            // 
            // miData
            // 
            this.miData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSetAxisXLen,
            this.miSetListViewWidth,
            this.toolStripMenuItem3,
            this.miExportData,
            this.miImportData,
            this.toolStripMenuItem4,
            this.miClearData});
            this.miData.Name = "miData";
            this.miData.Size = new System.Drawing.Size(85, 21);
            this.miData.Text = "数据显示(&D)";
            // 
            // miSetAxisXLen
            // 
            this.miSetAxisXLen.Name = "miSetAxisXLen";
            this.miSetAxisXLen.Size = new System.Drawing.Size(180, 22);
            this.miSetAxisXLen.Text = "设置X轴长度";
            this.miSetAxisXLen.Click += new System.EventHandler(this.miSetAxisXLen_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(177, 6);
            // 
            // miExportData
            // 
            this.miExportData.Name = "miExportData";
            this.miExportData.Size = new System.Drawing.Size(180, 22);
            this.miExportData.Text = "保存数据";
            this.miExportData.Click += new System.EventHandler(this.miExportData_Click);
            // 
            // miImportData
            // 
            this.miImportData.Name = "miImportData";
            this.miImportData.Size = new System.Drawing.Size(180, 22);
            this.miImportData.Text = "导入数据";
            this.miImportData.Click += new System.EventHandler(this.miImportData_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(177, 6);
            // 
            // miClearData
            // 
            this.miClearData.Name = "miClearData";
            this.miClearData.Size = new System.Drawing.Size(180, 22);
            this.miClearData.Text = "清空数据";
            this.miClearData.Click += new System.EventHandler(this.miClearData_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRuleSet,
            this.toolStripMenuItem2,
            this.miAbout});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(61, 21);
            this.miHelp.Text = "帮助(&H)";
            // 
            // miRuleSet
            // 
            this.miRuleSet.Name = "miRuleSet";
            this.miRuleSet.Size = new System.Drawing.Size(136, 22);
            this.miRuleSet.Text = "自定义规则";
            this.miRuleSet.Click += new System.EventHandler(this.miRuleSet_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new System.Drawing.Size(136, 22);
            this.miAbout.Text = "关于软件";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // statusStripBot
            // 
            this.statusStripBot.AutoSize = false;
            this.statusStripBot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslInfo,
            this.tsslTimeTick,
            this.tsslErrCnt,
            this.tsslSpeed});
            this.statusStripBot.Location = new System.Drawing.Point(0, 435);
            this.statusStripBot.Name = "statusStripBot";
            this.statusStripBot.Size = new System.Drawing.Size(767, 22);
            this.statusStripBot.TabIndex = 2;
            this.statusStripBot.Text = "statusStrip1";
            // 
            // tsslInfo
            // 
            this.tsslInfo.AutoSize = false;
            this.tsslInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslInfo.Name = "tsslInfo";
            this.tsslInfo.Size = new System.Drawing.Size(214, 17);
            this.tsslInfo.Text = "数据索引（0） ||  加入时间（00:00:00）";
            this.tsslInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsslTimeTick
            // 
            this.tsslTimeTick.AutoSize = false;
            this.tsslTimeTick.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslTimeTick.Name = "tsslTimeTick";
            this.tsslTimeTick.Size = new System.Drawing.Size(150, 17);
            this.tsslTimeTick.Text = "时间计数：00:00:00";
            this.tsslTimeTick.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsslErrCnt
            // 
            this.tsslErrCnt.AutoSize = false;
            this.tsslErrCnt.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsslErrCnt.Name = "tsslErrCnt";
            this.tsslErrCnt.Size = new System.Drawing.Size(75, 17);
            this.tsslErrCnt.Text = "错误计数：0";
            this.tsslErrCnt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsslSpeed
            // 
            this.tsslSpeed.AutoSize = false;
            this.tsslSpeed.Name = "tsslSpeed";
            this.tsslSpeed.Size = new System.Drawing.Size(282, 17);
            this.tsslSpeed.Text = "发送速度：0ms";
            this.tsslSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelPlug
            // 
            this.panelPlug.AutoScroll = true;
            this.panelPlug.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelPlug.Location = new System.Drawing.Point(0, 25);
            this.panelPlug.Name = "panelPlug";
            this.panelPlug.Size = new System.Drawing.Size(156, 410);
            this.panelPlug.TabIndex = 4;
            // 
            // arrayUserChart
            // 
            this.arrayUserChart.Clearance = 1;
            this.arrayUserChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arrayUserChart.Location = new System.Drawing.Point(156, 25);
            this.arrayUserChart.Name = "arrayUserChart";
            this.arrayUserChart.Size = new System.Drawing.Size(611, 410);
            this.arrayUserChart.TabIndex = 5;
            // 
            // miSetListViewWidth
            // 
            this.miSetListViewWidth.Name = "miSetListViewWidth";
            this.miSetListViewWidth.Size = new System.Drawing.Size(180, 22);
            this.miSetListViewWidth.Text = "设置列表框宽度";
            this.miSetListViewWidth.Click += new System.EventHandler(this.miSetListViewWidth_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 457);
            this.Controls.Add(this.arrayUserChart);
            this.Controls.Add(this.panelPlug);
            this.Controls.Add(this.statusStripBot);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "实时曲线观察";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.SizeChanged += new System.EventHandler(this.FrmMain_SizeChanged);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusStripBot.ResumeLayout(false);
            this.statusStripBot.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private MenuStrip menuMain;
        private ToolStripMenuItem miChartShow;
        private ToolStripMenuItem miHelp;
        private ToolStripMenuItem miAbout;

        private ToolStripMenuItem miData;
        private ToolStripMenuItem miExportData;
        private ToolStripMenuItem miImportData;

        private ToolStripMenuItem miPlugDev;

        private StatusStrip statusStripBot;
        private ToolStripStatusLabel tsslInfo;
        private ToolStripStatusLabel tsslTimeTick;
        private ToolStripStatusLabel tsslErrCnt;
        private ToolStripStatusLabel tsslSpeed;
        private Panel panelPlug;
        private ToolStripMenuItem miRuleSet;

        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem 线段显示LToolStripMenuItem;
        private ToolStripMenuItem 右击列表可显示隐藏ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miShowAllLine;
        private ToolStripMenuItem miHideAllLine;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem miClearData;
        private ToolStripMenuItem miSetAxisXLen;
        private ToolStripSeparator toolStripMenuItem4;

        private ChartMixtureArray arrayUserChart;
        private ToolStripMenuItem miSetListViewWidth;

    }
}
