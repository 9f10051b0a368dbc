/*
 * Hosts the main window that receives device data through a plug-in, decodes it by user rules and
 * plots it on live charts. A plug-in listed by PlugLoader is embedded in the left panel and pushes
 * raw bytes through WriteBuffer into PacketManager. The worker thread Thread_Work takes whole
 * packets out and matches the first one to a rule from RuleManager. It then builds the charts, and
 * for every later packet runs PacketAnalyzer and DataProcessingPlant before passing the numbers to
 * arrayUserChart. The one-second UI timer and the Start/Clear methods share the tick counters
 * under _lockTick, and the ILoader methods move _workState between Halt, Work and Suspend.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Threading;
using System.IO;
using System.Linq;
using ChartForms.RealChartEx;
using PlugInterface;
using PlugInterface.PacketageCore;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.VisualBasic;

namespace ChartForms
{
    public partial  class FrmMain : Form, ILoader
    {
        /// <summary>
        /// Holds incoming bytes until whole packets can be taken out; it also keeps the right and
        /// error counts shown in the status bar.
        /// </summary>
        PacketManager _packetManager;
        PacketAnalyzer _packetAnalyzer;
        DataProcessingPlant _dataPlant;
        RuleManager _ruleManager;
        MyThread _threadWork;
        PlugLoader _plugLoader;
        IPlug _curLoadPlug;
        /// <summary>
        /// Read by the worker thread on each packet: only Work lets non-user packets reach the
        /// charts, and Halt makes WriteBuffer refuse data.
        /// </summary>
        WorkState _workState;
        
        /// <summary>
        /// Guards _secondTick, _lastRight and the PacketManager counters between the UI timer,
        /// StartWork and ClearData.
        /// </summary>
        readonly Object _lockTick;//锁
        /// <summary>
        /// Seconds since work started or data was cleared; Thread_Work also stamps each data row
        /// with it as the chart's time value.
        /// </summary>
        uint _secondTick;//每1秒一个单位
        /// <summary>
        /// Value of PacketManager.RightCnt at the previous tick, so the difference gives packets
        /// received in the last second.
        /// </summary>
        uint _lastRight;//最近读取的单位
        System.Windows.Forms.Timer _timerSecond;//1秒定时，统计速度，刷新时间

        /// <summary>
        /// Rule that the current charts were built for; set on first match in Thread_Work or
        /// restored on import, and written out on export.
        /// </summary>
        RuleManager.RuleItem ruleItemUsed;
        public FrmMain()
        {
            InitializeComponent();

            _packetManager = new PacketManager();
            _packetAnalyzer = new PacketAnalyzer();
            _dataPlant = new DataProcessingPlant();
            _ruleManager = new RuleManager();
            _threadWork = new MyThread();

            _plugLoader = new PlugLoader();
            // The form cannot work without a plug-in, so an empty list stops construction here
            // before the timer is created.
            if (_plugLoader.Items.Length == 0) 
            {
                MessageBox.Show("缺少通讯插件");
                this.Close();
                return;
            }

            if (MessageBox.Show("本软件仅供个人使用，且不对软件BUG等对你造成任何损失负责。请问你是否能接受以上条件？\r\n"
                                , "提示"
                                , MessageBoxButtons.YesNo)
                              != System.Windows.Forms.DialogResult.Yes)
            {
                Close();
                return;
            }


            _timerSecond = new System.Windows.Forms.Timer();
            _timerSecond.Interval = 1000;
            // The handler only runs once UpdateWorkView enables the timer, by which point
            // _lockTick has been assigned further down.
            _timerSecond.Tick += (sender, e) =>
            {
                String strTimeTick, strSpeed, strErrCnt;
                lock (_lockTick)
                {
                    _secondTick++;

                    // The strings are built inside the lock and assigned to the labels after it,
                    // so the lock is not held during UI updates.
                    strTimeTick = String.Format("时间计数：{0}", FormatTimeTick(_secondTick));

                    var curRight = _packetManager.RightCnt;
                    uint speed = 0;
                    if (curRight != _lastRight)
                    {
                        // Gives tenths of a millisecond per packet: 50 packets in one second gives
                        // 10000 / 50 = 200, shown as 20.0ms. With no new packets speed stays 0,
                        // and more than 10000 packets in a second also give 0 by integer division.
                        speed = 10000 / (curRight - _lastRight);
                    }
                    _lastRight = curRight;
                    strSpeed = String.Format("发送速度：{0:f1}ms", speed / 10.0);

                    strErrCnt = String.Format("错误计数：{0}", _packetManager.ErrorCnt);
                }

                tsslTimeTick.Text = strTimeTick;
                tsslSpeed.Text = strSpeed;
                tsslErrCnt.Text = strErrCnt;
            };
            _lockTick = new object();
            _secondTick = 0;

            _curLoadPlug = null;
            _workState = WorkState.Halt;
        }

        /// <summary>
        /// 创建图表，并添加菜单
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            List<String> chartName = new List<string>() { "demo" };
            // Starts with one placeholder chart of five lines; Thread_Work rebuilds the charts
            // once a rule matches the incoming data.
            CreateUserCharts(chartName,5);

            #region 添加菜单
            int idx = 0;
            foreach (var plug in _plugLoader.Items)
            {
                var info = plug.PlugInfo;
                String name = info.Name;
                // Index is the item's position in the plug-in menu; miPlugDev_Click uses it to
                // uncheck the old plug-in's item when switching.
                info.Index = idx;

                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Name = name;
                tsmi.Checked = false;
                tsmi.Text = name;
                tsmi.Click += new EventHandler(miPlugDev_Click);
                tsmi.Tag = plug;
                miPlugDev.DropDownItems.Add(tsmi);
                idx++;
            }
            // Loads the first plug-in at startup, as if the user had clicked it; the event
            // arguments are not used.
            miPlugDev_Click(miPlugDev.DropDownItems[0], null);
            #endregion

            RefreshStatusStrip();
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
                return;

            RefreshStatusStrip();
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("是否真的要退出？"
                , "提示"
                , MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            // The worker thread is stopped before the plug-in is unloaded, because Thread_Work
            // calls into _curLoadPlug.Worker.
            _threadWork.Stop();

            if (_curLoadPlug != null)
            {
                _curLoadPlug.UnLoad();
                _curLoadPlug = null;
            }
        }

        /// <summary>
        /// Every window message goes to the loaded plug-in's worker first, then to the normal form
        /// handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (_curLoadPlug != null)
                _curLoadPlug.Worker.ParentWinProc(ref m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// 主要用作宽度的调整（划分）
        /// </summary>
        private void RefreshStatusStrip()
        {
            // Splits the strip's width, less 30 pixels, into five shares: the info label gets two
            // shares and the other three labels get one each. With a 767-pixel strip this gives
            // 294, 147, 147 and 147. A share is never below 15 pixels.
            int w = (statusStripBot.ClientSize.Width - 30) / 5;
            if (w < 15)
                w = 15;
            statusStripBot.SuspendLayout();
            statusStripBot.Items[0].Width = w * 2;
            statusStripBot.Items[1].Width = w;
            statusStripBot.Items[2].Width = w;
            statusStripBot.Items[3].Width = w;
            statusStripBot.ResumeLayout(true);
        }

        /// <summary>
        /// 格式化
        /// </summary>
        /// <param name="sec"></param>
        /// <returns></returns>
        private string FormatTimeTick(UInt32 sec)
        {
            // Turns seconds into hh:mm:ss; for 3725 this gives hour 1, min 2 and sec2 5, so
            // "01:02:05". Hours past 99 print with more digits.
            uint hour = sec / 3600;
            uint min = (sec % 3600) / 60;
            uint sec2 = sec - (hour * 3600 + min * 60);
            return string.Format("{0:d2}:{1:d2}:{2:d2}", hour, min, sec2);
        }

        /// <summary>
        /// Called when the first chart moves its position marker; shows the data index and the time
        /// tick stored for that point.
        /// </summary>
        private void OnChartUpdated(object sender, double markIdx)
        {
            UInt32 sec = 0;
            this.arrayUserChart.GetTickValue(markIdx, out sec);

            tsslInfo.Text = String.Format("数据索引：{0} ||  加入时间:{1}"
                                                   , markIdx
                                                   , this.FormatTimeTick(sec));
        }

        /// <summary>
        /// 创建图表，图表数和线段数根据参数来产生
        /// </summary>
        /// <param name="lineCount"></param>
        private void CreateUserCharts(List<String> listTitle, int lineCount)
        {
            // Builds one chart per title, each with lineCount lines, and syncs them; the menu code
            // below relies on chart i matching title i.
            arrayUserChart.Create(listTitle, lineCount);
            arrayUserChart.Sync();

            // Only the first chart reports marker moves to the form, so the status bar follows
            // that one chart.
            var first = arrayUserChart[0];
            first.ChartUpdated +=
                     new ChartMixture.ChartUpdatedHandler(OnChartUpdated);

            //第一个图表负责对外传递数据的位置信息
            this.Invoke(new EventHandler((a, b) =>
            {
                menuMain.SuspendLayout();

                miChartShow.DropDownItems.Clear();
                int cnt = 0;
                foreach (var name in listTitle)
                {
                    ToolStripMenuItem tsmi = new ToolStripMenuItem();
                    tsmi.Name = name;
                    tsmi.Checked = true;
                    tsmi.Text = name;
                    tsmi.Click += new EventHandler(miChartShow_Click);
                    tsmi.Tag = arrayUserChart[cnt];
                    miChartShow.DropDownItems.Add(tsmi);
                    cnt++;
                }

                menuMain.ResumeLayout(true);
            }));
        }

        /// <summary>
        /// 创建图表，图表数量和线段数量根据文件反序列化得到
        /// </summary>
        /// <param name="fileName"></param>
        private void CreateUserCharts(string fileName)
        {
            // Reads the file in the same order miExportData_Click writes it: first the rule item,
            // then the chart data from the same formatter and stream.
            using (FileStream FS = new FileStream(fileName, FileMode.Open))
            {
                BinaryFormatter f = new BinaryFormatter();
                // The binder limits which types the formatter will build to the rule and chart
                // data types.
                f.Binder = new RuleManager.RuleBinder();//只还原规则和图表数据的类型
                this.ruleItemUsed = (RuleManager.RuleItem)f.Deserialize(FS);
                this.arrayUserChart.Deserialize(FS, f);
            }
            arrayUserChart.Sync();
            var first = arrayUserChart[0];
            first.ChartUpdated +=
                     new ChartMixture.ChartUpdatedHandler(OnChartUpdated);
            this.Invoke(new EventHandler((a, b) =>
            {
                menuMain.SuspendLayout();

                miChartShow.DropDownItems.Clear();
                // Chart count and names come from the loaded file, so the menu uses each chart's
                // own title instead of a passed list.
                for (int i = 0; i < this.arrayUserChart.Length; i++)
                {
                    string name = this.arrayUserChart[i].chartCtrl.chartTitle.Text;
                    ToolStripMenuItem tsmi = new ToolStripMenuItem();
                    tsmi.Name = name;
                    tsmi.Checked = true;
                    tsmi.Text = name;
                    tsmi.Click += new EventHandler(miChartShow_Click);
                    tsmi.Tag = arrayUserChart[i];
                    miChartShow.DropDownItems.Add(tsmi);
                }

                menuMain.ResumeLayout(true);
            }));
        }


        /// <summary>
        /// 处理线程
        /// </summary>
        private void Thread_Work()
        {
            // Packets that are read but not yet used are kept in extPool between calls to
            // GetFullPacketage.
            List<PacketManager.PacketageEx> extPool = new List<PacketManager.PacketageEx>();
            PacketManager.Packetage[] packetArr = null;
            double[,] analyResult = null, processResult = null;
            // Local to each run of the thread, so every StartWork matches a rule again on the
            // first packet.
            bool lineSetFlag = false;
            int yLen = 0,xLen=0;
            bool refreshFlag = false;



            int loop = 0;
            int noMeetCnt = 0;
            // Starts lenient until a rule is matched; after that the matched rule's mode decides.
            _packetManager.Strict = false;

            while (_threadWork.CyclicFlag)
            {
                // Blocks while the thread's event is reset, and goes on once it is set.
                _threadWork.ManualResetEvent.WaitOne();

                // Takes out every whole packet that is ready; a null result means none is left and
                // the thread goes back to the refresh and sleep steps.
                while (_threadWork.CyclicFlag)
                {
                    packetArr = _packetManager.GetFullPacketage(extPool);
                    if (packetArr == null)
                    {
                        break;
                    }
                    else
                    {
                        // Packets flagged as user packets bypass the rules and go straight back to
                        // the plug-in.
                        if (packetArr[0].Header.User)
                        {
                            _curLoadPlug.Worker.WriteUserPacketage(packetArr);
                        }
                        else
                        {
                            // In Suspend, packets are still taken out and dropped, so the buffer
                            // does not grow while nothing is plotted.
                            if (_workState == WorkState.Work)
                            {
                                if (lineSetFlag == false)
                                {
                                    // The first packet's header ID picks the rule from
                                    // RuleManager.
                                    int specID = packetArr[0].Header.ID;
                                    var item = _ruleManager.GetItem(specID);
                                    if (item == null)
                                    {
                                        noMeetCnt++;
                                        // The count is shared by both failure cases and is checked
                                        // for equality, so the message shows once, on the tenth
                                        // failure.
                                        if (noMeetCnt == 10)
                                        {
                                            MessageBox.Show(String.Format("加载失败，原因：不存在ID为{0}的规则，"
                                                                         , specID));
                                        }
                                    }
                                    else
                                    {
                                        _packetAnalyzer.SetRules(item.analyRules);
                                        if (_packetAnalyzer.Analy(packetArr, 0, ref analyResult))//分析数据
                                        {
                                            _dataPlant.SetRules(item.processingRules);
                                            _dataPlant.Processing(analyResult, ref processResult);//数据过滤
                                            // Rows of the processed result are the lines and
                                            // columns are the values per line; these sizes are
                                            // kept to check later packets.
                                            xLen = processResult.GetLength(0);
                                            yLen = processResult.GetLength(1);

                                            // With a new rule, the charts are rebuilt, one chart
                                            // per processing rule; with the same rule, only the
                                            // line count changes.
                                            if (this.ruleItemUsed != item)//判断规则是否发生了变化
                                            {
                                                this.ruleItemUsed = item;
                                                List<string> listTitle = new List<string>();
                                                foreach (var rule in item.processingRules)
                                                {
                                                    listTitle.Add(rule.name);
                                                }
                                                CreateUserCharts(listTitle, xLen);
                                            }
                                            else
                                            {
                                                arrayUserChart.ResetLineCount(xLen);
                                            }
                                            lineSetFlag = true;

                                            _packetManager.Strict = item.ruleMode == RuleManager.RuleItem.RuleMode.Strict;

                                            // UI changes go through BeginInvoke because this runs
                                            // on the worker thread; this call starts the
                                            // one-second timer.
                                            this.BeginInvoke(new EventHandler((a, b) =>
                                            {
                                                UpdateWorkView(true);
                                            }));
                                        }
                                        else
                                        {
                                            noMeetCnt++;
                                            if (noMeetCnt == 10)
                                            {
                                                MessageBox.Show(String.Format("加载失败，原因：接收到的数据不符合ID为{0}的规则"
                                                                             , specID));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //判断数据包是否已经改变
                                    if (ruleItemUsed.id != packetArr[0].Header.ID)
                                    {
                                        // Packets with another ID than the matched rule are
                                        // skipped.
                                        continue;
                                    }

                                    if (_packetAnalyzer.Analy(packetArr, 0, ref analyResult))//分析数据
                                    {
                                        _dataPlant.Processing(analyResult, ref processResult);//数据过滤
                                        // Data is plotted only when its shape matches the shape
                                        // found at setup and the plug-in's WriteChartPointData
                                        // returns false.
                                        if (processResult.GetLength(1) == yLen //判断解析后的数据索引是否和规则要求的匹配
                                            && processResult.GetLength(0) == xLen
                                            && (_curLoadPlug.Worker.WriteChartPointData(packetArr, processResult) == false))
                                        {

                                            arrayUserChart.PutData(processResult, _secondTick);
                                            refreshFlag = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }


                loop++;
                // The outer loop sleeps 10 ms per pass, so 20 passes give a chart redraw about
                // every 0.2 s, and only when new data arrived.
                if (loop >= 20)//0.2秒刷新一次
                {
                    loop = 0;
                    if (refreshFlag)
                    {
                        refreshFlag = false;
                        arrayUserChart.RefreshCharts();
                    }
                }
                Thread.Sleep(10);
            }


            //刷新一下数据
            if (refreshFlag)
            {
                refreshFlag = false;
                arrayUserChart.RefreshCharts();
            }
        }

        private void miRuleSet_Click(object sender, EventArgs e)
        {
            // The rule editor gets the shared RuleManager, so rules changed there are used from
            // the next rule match.
            FrmRuleSetter FRSetter = new FrmRuleSetter(_ruleManager);
            FRSetter.StartPosition = FormStartPosition.CenterParent;
            FRSetter.ShowDialog();
            FRSetter.Dispose();
        }

        private void miChartShow_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            ChartMixture cm = (ChartMixture)tsmi.Tag;
            // Flips the item's check mark and the chart's visibility together, so the two stay in
            // step.
            bool bVisible = !tsmi.Checked;
            tsmi.Checked = bVisible;
            cm.Visible = bVisible;
        }


        private void miPlugDev_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            IPlug plug = (IPlug)tsmi.Tag;
            // Clicking another plug-in swaps it in; clicking the loaded one only shows or hides
            // the plug-in panel.
            if (plug != _curLoadPlug)
            {
                if (null != _curLoadPlug)
                {
                    // The old plug-in's form is taken out of the panel and its menu item
                    // unchecked, using PlugInfo.Index, before it is unloaded.
                    panelPlug.Controls.Remove(_curLoadPlug.Worker.Form);
                    ((ToolStripMenuItem)this.miPlugDev.DropDownItems[_curLoadPlug.PlugInfo.Index]).Checked = false;
                    _curLoadPlug.UnLoad();
                }

                _curLoadPlug = plug;
                tsmi.Checked = true;
                _curLoadPlug.Parent = this;
                _curLoadPlug.Load();

                Form f = _curLoadPlug.Worker.Form;
                // The plug-in's form is made a child control without a border so it can sit inside
                // panelPlug.
                f.TopLevel = false;
                f.Parent = this;
                f.FormBorderStyle = FormBorderStyle.None;
                panelPlug.Controls.Add(f);
                int vsWidth = 0;

                // When the form is taller than the panel a vertical scroll bar appears, so its
                // width is added to keep the form uncovered.
                if (panelPlug.Height < f.Height)//滚动条出现
                {
                   vsWidth = SystemInformation.VerticalScrollBarWidth;
                }
                panelPlug.Width = f.Width + vsWidth;
                f.Visible = true;
            }
            else
            {
                panelPlug.Visible = !panelPlug.Visible;
            }
        }

        private void miImportData_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "备份文件（*.data）|*.data";
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // Rebuilds the charts and their menu from the file and restores the rule item stored
            // with it.
            CreateUserCharts(dlg.FileName);

            MessageBox.Show("导入数据完毕");
        }
        private void miExportData_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "备份文件（*.data）|*.data";
            dlg.FileName = String.Format("图表数据文件({0})", DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss"));
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            using (FileStream FS = new FileStream(dlg.FileName, FileMode.Create))
            {
                BinaryFormatter f = new BinaryFormatter();
                //还未工作过时没有规则，写入一个空规则，导入时照样读回
                f.Serialize(FS, this.ruleItemUsed ?? new RuleManager.RuleItem());
                this.arrayUserChart.Serialize(FS, f);
            }
            MessageBox.Show("保存数据完毕\r\n温馨提示：文件压缩后会显著变小");
        }

        private void miShowAllLine_Click(object sender, EventArgs e)
        {
            this.arrayUserChart.SetAllLineVisible(true);
        }

        private void miHideAllLine_Click(object sender, EventArgs e)
        {
            this.arrayUserChart.SetAllLineVisible(false);
        }

        private void miClearData_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否确定清空数据？"
                               , "提示"
                               , MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                ClearData();
            }
        }

        private void miSetAxisXLen_Click(object sender, EventArgs e)
        {
            double min = 0, max = 0;
            // The current X range is taken from the last chart and offered as the default length.
            this.arrayUserChart.Last().GetAxisXMinMax(ref min, ref max);
            int xbase = (int)(max - min);
            string str = Interaction.InputBox("请输入X轴显示长度，其中-1表示以当前数据个数", "设置X轴长度", xbase.ToString());
            // An empty string, as from a cancelled input box, leaves the axis unchanged, as does
            // text that is not a whole number.
            if (str != "")
            {
                if (int.TryParse(str, out xbase))
                {
                    // A negative length shows all points, from 0 to count - 1; with no points the
                    // range becomes 0 to 10.
                    if (xbase < 0)
                    {
                        min = 0;
                        max = this.arrayUserChart.Last().GetPointCount();
                        if (max == 0)
                            max = 10;
                        else
                            max -= 1;
                    }
                    else
                    {
                        // A length keeps the right edge fixed: max 500 with length 100 gives 400
                        // to 500.
                        min = max - xbase;
                    }
                    this.arrayUserChart.SetAxisXMinMax(min, max);
                }
            }
        }

        /// <summary>
        /// Starts with 140 as the suggested width; empty or non-numeric input changes nothing.
        /// </summary>
        private void miSetListViewWidth_Click(object sender, EventArgs e)
        {
            int width=140;
            string str = Interaction.InputBox("请输入列表框显示长度", "提示", width.ToString());
            if (str != "")
            {
                if (int.TryParse(str, out width))
                {
                    this.arrayUserChart.SetListViewWidth(width);
                }
            }
        }

        private void miAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show("code by 张三,\r\n邮箱：author@mail.example,\r\n欢迎反馈你的修改意见.",
                        "提示");
        }

        /// <summary>
        /// While working, the plug-in and rule menus and data import and export are disabled, the
        /// chart scroll bars are hidden and the one-second timer runs; not working reverses all of
        /// it.
        /// </summary>
        private void UpdateWorkView(bool bWork)
        {
            arrayUserChart.ShowScrollBar(!bWork);
            miPlugDev.Enabled = !bWork;
            miRuleSet.Enabled = !bWork;
            miExportData.Enabled = !bWork;
            miImportData.Enabled = !bWork;
            _timerSecond.Enabled = bWork;
        }


        #region 基本接口实现

        public WorkState WorkState
        {
            get { return _workState; }
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            // Counters and the packet buffer are reset under the lock so the timer does not
            // compute a speed from half-reset values.
            lock (_lockTick)
            {
                _secondTick = 0;
                _lastRight = 0;
                _packetManager.Clear();
            }

            arrayUserChart.ClearData();
        }

        /// <summary>
        /// Resets counters and the buffer, then starts Thread_Work; the view is switched to work
        /// mode only once a rule matches.
        /// </summary>
        public void StartWork()
        {
            lock (_lockTick)
            {
                _secondTick = 0;
                _lastRight = 0;

                _packetManager.Clear();
            }

            _threadWork.Start(new ThreadStart(Thread_Work));
            _workState = WorkState.Work;
        }

        public void StopWork()
        {
            // Stops the worker thread, so the next ResumeWork goes through StartWork and matches a
            // rule again.
            _threadWork.Stop();
            _workState = WorkState.Halt;
            UpdateWorkView(false);
        }

        /// <summary>
        /// 继续工作
        /// </summary>
        public void ResumeWork()
        {
            // From Halt a full start is needed; from Suspend the thread is still running, so only
            // the state and view change.
            if (_workState == WorkState.Halt)
            {
                StartWork();
            }
            else
            {
                _workState = WorkState.Work;
                UpdateWorkView(true);
            }
        }

        /// <summary>
        /// The worker thread keeps running but drops non-user packets until ResumeWork sets Work
        /// again.
        /// </summary>
        public void SuspendWork()
        {
            _workState = WorkState.Suspend;
            UpdateWorkView(false);
        }

        /// <summary>
        /// Called by the plug-in with received bytes; returns false in Halt, otherwise the
        /// PacketManager.Put result.
        /// </summary>
        public bool WriteBuffer(byte[] buffer, int len)
        {
            if (_workState == WorkState.Halt)
                return false;

            return _packetManager.Put(buffer, len);
        }

        #endregion

        private void FrmMain_SizeChanged(object sender, EventArgs e)
        {
            int vsWidth = 0;

            // Keeps the panel as wide as the plug-in's form, plus the scroll bar width when the
            // panel shows one.
            if (panelPlug.VerticalScroll.Visible && _curLoadPlug != null)//滚动条出现
            {
                vsWidth = SystemInformation.VerticalScrollBarWidth;
            }
            if (_curLoadPlug != null)
                panelPlug.Width = _curLoadPlug.Worker.Form.Width + vsWidth;
        }
    }
}
