/*
 * 设备插件的替身（stand-in）：真正的设备插件（串口等）是另外的程序，这里没有。
 * 它把用户选择的文件内容像设备一样发给主程序：每10ms最多64字节。
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PlugInterface;
using PlugInterface.PacketageCore;

namespace FilePlug
{
    public class FilePlug : IPlug, IWorker
    {
        const int CHUNK = 64;
        const int INTERVAL = 10;

        readonly PlugInfo _plugInfo = new PlugInfo() { Name = "文件模拟设备" };
        Form _form;
        TextBox _txtPath;
        TextBox _txtUser;
        Thread _thread;
        volatile bool _stop;

        public PlugInfo PlugInfo { get { return _plugInfo; } }
        public IWorker Worker { get { return this; } }
        public ILoader Parent { get; set; }
        public Form Form { get { return _form; } }

        public void Load()
        {
            _form = new Form() { Width = 150, Height = 400, Text = _plugInfo.Name };
            _txtPath = new TextBox() { Left = 2, Top = 4, Width = 110 };
            _txtUser = new TextBox() { Left = 2, Top = 138, Width = 140, Height = 250, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            _form.Controls.Add(_txtPath);
            _form.Controls.Add(_txtUser);
            AddButton("...", 114, 2, 28, OnBrowse);
            AddButton("开始", 2, 32, 140, OnStart);
            AddButton("暂停/继续", 2, 58, 140, OnPause);
            AddButton("停止", 2, 84, 140, (s, e) => Parent.StopWork());
            AddButton("清空", 2, 110, 140, (s, e) => Parent.ClearData());
        }

        void AddButton(string text, int left, int top, int width, EventHandler click)
        {
            Button btn = new Button() { Text = text, Left = left, Top = top, Width = width, Height = 24 };
            btn.Click += click;
            _form.Controls.Add(btn);
        }

        public void UnLoad()
        {
            StopSend();
            _form.Dispose();
        }

        void OnBrowse(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                    _txtPath.Text = dlg.FileName;
            }
        }

        void OnStart(object sender, EventArgs e)
        {
            if (!File.Exists(_txtPath.Text))
            {
                MessageBox.Show("文件不存在：" + _txtPath.Text);
                return;
            }
            byte[] data = File.ReadAllBytes(_txtPath.Text);
            StopSend();
            Parent.StartWork();
            _stop = false;
            _thread = new Thread(() => Send(data)) { IsBackground = true };
            _thread.Start();
        }

        void OnPause(object sender, EventArgs e)
        {
            if (Parent.WorkState == WorkState.Work)
                Parent.SuspendWork();
            else
                Parent.ResumeWork();
        }

        void Send(byte[] data)
        {
            byte[] chunk = new byte[CHUNK];
            int offset = 0;
            while (!_stop && offset < data.Length)
            {
                int n = Math.Min(CHUNK, data.Length - offset);
                Array.Copy(data, offset, chunk, 0, n);
                if (Parent.WriteBuffer(chunk, n))
                    offset += n;
                else if (Parent.WorkState == WorkState.Halt)
                    break;
                Thread.Sleep(INTERVAL);
            }
        }

        void StopSend()
        {
            _stop = true;
            if (_thread != null)
                _thread.Join();
            _thread = null;
        }

        public void ParentWinProc(ref Message m)
        {
        }

        public void WriteUserPacketage(PacketManager.Packetage[] arr)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var p in arr)
                sb.AppendFormat("ID {0}: {1}\r\n", p.Header.ID, BitConverter.ToString(p.PayLoad).Replace('-', ' '));
            _form.BeginInvoke(new Action(() => _txtUser.AppendText(sb.ToString())));
        }

        public bool WriteChartPointData(PacketManager.Packetage[] arr, double[,] data)
        {
            return false;
        }
    }
}
