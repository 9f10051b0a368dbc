namespace ChartForms.RealChartEx
{
  partial class ChartMixture
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.splitContainer = new System.Windows.Forms.SplitContainer();
      this.chartCtrl = new ChartForms.RealChart.ChartCtrl();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.cboYMode = new System.Windows.Forms.ComboBox();
      this.txtYLen = new DelayTextBox();
      this.txtYMin = new DelayTextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.listView = new ListViewNF();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitContainer
      // 
      this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitContainer.Location = new System.Drawing.Point(0, 0);
      this.splitContainer.Name = "splitContainer";
      this.splitContainer.Panel1.Controls.Add(this.chartCtrl);
      this.splitContainer.Panel2.Controls.Add(this.groupBox1);
      this.splitContainer.Panel2.Controls.Add(this.listView);
      this.splitContainer.Panel2MinSize = 0;
      this.splitContainer.Size = new System.Drawing.Size(610, 392);
      this.splitContainer.SplitterDistance = 473;
      this.splitContainer.TabIndex = 2;
      this.splitContainer.Resize += new System.EventHandler(this.listView_Resize);
      // 
      // chartCtrl
      // 
      this.chartCtrl.BackColor = System.Drawing.Color.FromArgb(37, 37, 37);
      this.chartCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chartCtrl.Location = new System.Drawing.Point(0, 0);
      this.chartCtrl.Name = "chartCtrl";
      this.chartCtrl.Size = new System.Drawing.Size(473, 392);
      this.chartCtrl.TabIndex = 0;
      this.chartCtrl.Text = "chartCtrl1";
      this.chartCtrl.Resize += new System.EventHandler(this.listView_Resize);
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.cboYMode);
      this.groupBox1.Controls.Add(this.txtYLen);
      this.groupBox1.Controls.Add(this.txtYMin);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Location = new System.Drawing.Point(4, 299);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(127, 93);
      this.groupBox1.TabIndex = 34;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Y轴设置";
      this.groupBox1.Resize += new System.EventHandler(this.listView_Resize);
      // 
      // cboYMode
      // 
      this.cboYMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.cboYMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboYMode.FormattingEnabled = true;
      this.cboYMode.Location = new System.Drawing.Point(50, 14);
      this.cboYMode.Name = "cboYMode";
      this.cboYMode.Size = new System.Drawing.Size(73, 20);
      this.cboYMode.TabIndex = 38;
      // 
      // txtYLen
      // 
      this.txtYLen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.txtYLen.DelayTime = 2000;
      this.txtYLen.Location = new System.Drawing.Point(50, 67);
      this.txtYLen.Name = "txtYLen";
      this.txtYLen.Size = new System.Drawing.Size(73, 21);
      this.txtYLen.TabIndex = 36;
      this.txtYLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // txtYMin
      // 
      this.txtYMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.txtYMin.DelayTime = 2000;
      this.txtYMin.Location = new System.Drawing.Point(50, 40);
      this.txtYMin.Name = "txtYMin";
      this.txtYMin.Size = new System.Drawing.Size(73, 21);
      this.txtYMin.TabIndex = 37;
      this.txtYMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // label2
      // 
      this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(3, 22);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(41, 12);
      this.label2.TabIndex = 33;
      this.label2.Text = "模式：";
      // 
      // label4
      // 
      this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(3, 76);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(53, 12);
      this.label4.TabIndex = 34;
      this.label4.Text = "轴长度：";
      // 
      // label3
      // 
      this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(3, 49);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(53, 12);
      this.label3.TabIndex = 35;
      this.label3.Text = "最小值：";
      // 
      // listView
      // 
      this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.listView.HideSelection = false;
      this.listView.Location = new System.Drawing.Point(4, 0);
      this.listView.Name = "listView";
      this.listView.Size = new System.Drawing.Size(127, 292);
      this.listView.TabIndex = 33;
      this.listView.UseCompatibleStateImageBehavior = false;
      this.listView.Resize += new System.EventHandler(this.listView_Resize);
      // 
      // ChartMixture
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainer);
      this.Name = "ChartMixture";
      this.Size = new System.Drawing.Size(610, 392);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
      this.splitContainer.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    public System.Windows.Forms.SplitContainer splitContainer;
    public ChartForms.RealChart.ChartCtrl chartCtrl;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.ComboBox cboYMode;
    private DelayTextBox txtYLen;
    private DelayTextBox txtYMin;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    public ListViewNF listView;
  }
}
