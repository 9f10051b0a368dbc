namespace ChartForms
{
    partial class FrmRuleSetter
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckbStrictRecvPack = new System.Windows.Forms.CheckBox();
            this.btnAddID = new System.Windows.Forms.Button();
            this.btnDelID = new System.Windows.Forms.Button();
            this.btnModID = new System.Windows.Forms.Button();
            this.txtIDName = new System.Windows.Forms.TextBox();
            this.txtID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lvwID = new ChartForms.MyListView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnAddSrc = new System.Windows.Forms.Button();
            this.btnDelSrc = new System.Windows.Forms.Button();
            this.cboSrcType = new System.Windows.Forms.ComboBox();
            this.btnModSrc = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lvwSrc = new ChartForms.MyListView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnAddDst = new System.Windows.Forms.Button();
            this.btnDelDst = new System.Windows.Forms.Button();
            this.btnModDst = new System.Windows.Forms.Button();
            this.txtDstB = new System.Windows.Forms.TextBox();
            this.txtDstA = new System.Windows.Forms.TextBox();
            this.txtDstName = new System.Windows.Forms.TextBox();
            this.cboDstOper = new System.Windows.Forms.ComboBox();
            this.ckbDstBIdx = new System.Windows.Forms.CheckBox();
            this.ckbDstAIdx = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lvwDst = new ChartForms.MyListView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckbStrictRecvPack);
            this.groupBox1.Controls.Add(this.btnAddID);
            this.groupBox1.Controls.Add(this.btnDelID);
            this.groupBox1.Controls.Add(this.btnModID);
            this.groupBox1.Controls.Add(this.txtIDName);
            this.groupBox1.Controls.Add(this.txtID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lvwID);
            this.groupBox1.Location = new System.Drawing.Point(9, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(194, 453);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ID列表";
            // 
            // ckbStrictRecvPack
            // 
            this.ckbStrictRecvPack.AutoSize = true;
            this.ckbStrictRecvPack.Location = new System.Drawing.Point(7, 272);
            this.ckbStrictRecvPack.Name = "ckbStrictRecvPack";
            this.ckbStrictRecvPack.Size = new System.Drawing.Size(144, 16);
            this.ckbStrictRecvPack.TabIndex = 6;
            this.ckbStrictRecvPack.Text = "严格模式，不允许丢包";
            this.ckbStrictRecvPack.UseVisualStyleBackColor = true;
            // 
            // btnAddID
            // 
            this.btnAddID.Location = new System.Drawing.Point(6, 364);
            this.btnAddID.Name = "btnAddID";
            this.btnAddID.Size = new System.Drawing.Size(177, 23);
            this.btnAddID.TabIndex = 14;
            this.btnAddID.Text = "添 加";
            this.btnAddID.UseVisualStyleBackColor = true;
            this.btnAddID.Click += new System.EventHandler(this.btnAddID_Click);
            // 
            // btnDelID
            // 
            this.btnDelID.Location = new System.Drawing.Point(6, 393);
            this.btnDelID.Name = "btnDelID";
            this.btnDelID.Size = new System.Drawing.Size(177, 23);
            this.btnDelID.TabIndex = 13;
            this.btnDelID.Text = "删 除";
            this.btnDelID.UseVisualStyleBackColor = true;
            this.btnDelID.Click += new System.EventHandler(this.btnDelID_Click);
            // 
            // btnModID
            // 
            this.btnModID.Location = new System.Drawing.Point(6, 422);
            this.btnModID.Name = "btnModID";
            this.btnModID.Size = new System.Drawing.Size(177, 23);
            this.btnModID.TabIndex = 12;
            this.btnModID.Text = "修 改";
            this.btnModID.UseVisualStyleBackColor = true;
            this.btnModID.Click += new System.EventHandler(this.btnModID_Click);
            // 
            // txtIDName
            // 
            this.txtIDName.Location = new System.Drawing.Point(63, 330);
            this.txtIDName.Name = "txtIDName";
            this.txtIDName.Size = new System.Drawing.Size(119, 21);
            this.txtIDName.TabIndex = 2;
            this.txtIDName.Text = "测试";
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(63, 300);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(119, 21);
            this.txtID.TabIndex = 2;
            this.txtID.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 336);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "数据名称：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 303);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "数据ID：";
            // 
            // lvwID
            // 
            this.lvwID.FullRowSelect = true;
            this.lvwID.GridLines = true;
            this.lvwID.HideSelection = false;
            this.lvwID.Location = new System.Drawing.Point(7, 21);
            this.lvwID.MultiSelect = false;
            this.lvwID.Name = "lvwID";
            this.lvwID.Size = new System.Drawing.Size(177, 245);
            this.lvwID.TabIndex = 0;
            this.lvwID.UseCompatibleStateImageBehavior = false;
            this.lvwID.View = System.Windows.Forms.View.Details;
            this.lvwID.SelectedIndexChanged += new System.EventHandler(this.lvwID_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnAddSrc);
            this.groupBox2.Controls.Add(this.btnDelSrc);
            this.groupBox2.Controls.Add(this.cboSrcType);
            this.groupBox2.Controls.Add(this.btnModSrc);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.lvwSrc);
            this.groupBox2.Location = new System.Drawing.Point(223, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(373, 146);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "接收结构体定义";
            // 
            // btnAddSrc
            // 
            this.btnAddSrc.Location = new System.Drawing.Point(190, 55);
            this.btnAddSrc.Name = "btnAddSrc";
            this.btnAddSrc.Size = new System.Drawing.Size(177, 23);
            this.btnAddSrc.TabIndex = 11;
            this.btnAddSrc.Text = "添 加";
            this.btnAddSrc.UseVisualStyleBackColor = true;
            this.btnAddSrc.Click += new System.EventHandler(this.btnAddSrc_Click);
            // 
            // btnDelSrc
            // 
            this.btnDelSrc.Location = new System.Drawing.Point(190, 84);
            this.btnDelSrc.Name = "btnDelSrc";
            this.btnDelSrc.Size = new System.Drawing.Size(177, 23);
            this.btnDelSrc.TabIndex = 10;
            this.btnDelSrc.Text = "删 除";
            this.btnDelSrc.UseVisualStyleBackColor = true;
            this.btnDelSrc.Click += new System.EventHandler(this.btnDelSrc_Click);
            // 
            // cboSrcType
            // 
            this.cboSrcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSrcType.FormattingEnabled = true;
            this.cboSrcType.Location = new System.Drawing.Point(248, 21);
            this.cboSrcType.Name = "cboSrcType";
            this.cboSrcType.Size = new System.Drawing.Size(114, 20);
            this.cboSrcType.TabIndex = 9;
            // 
            // btnModSrc
            // 
            this.btnModSrc.Location = new System.Drawing.Point(190, 113);
            this.btnModSrc.Name = "btnModSrc";
            this.btnModSrc.Size = new System.Drawing.Size(177, 23);
            this.btnModSrc.TabIndex = 8;
            this.btnModSrc.Text = "修 改";
            this.btnModSrc.UseVisualStyleBackColor = true;
            this.btnModSrc.Click += new System.EventHandler(this.btnModSrc_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(185, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "数据类型：";
            // 
            // lvwSrc
            // 
            this.lvwSrc.FullRowSelect = true;
            this.lvwSrc.GridLines = true;
            this.lvwSrc.HideSelection = false;
            this.lvwSrc.Location = new System.Drawing.Point(6, 21);
            this.lvwSrc.MultiSelect = false;
            this.lvwSrc.Name = "lvwSrc";
            this.lvwSrc.Size = new System.Drawing.Size(177, 115);
            this.lvwSrc.TabIndex = 1;
            this.lvwSrc.UseCompatibleStateImageBehavior = false;
            this.lvwSrc.View = System.Windows.Forms.View.Details;
            this.lvwSrc.SelectedIndexChanged += new System.EventHandler(this.lvwSrc_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnAddDst);
            this.groupBox3.Controls.Add(this.btnDelDst);
            this.groupBox3.Controls.Add(this.btnModDst);
            this.groupBox3.Controls.Add(this.txtDstB);
            this.groupBox3.Controls.Add(this.txtDstA);
            this.groupBox3.Controls.Add(this.txtDstName);
            this.groupBox3.Controls.Add(this.cboDstOper);
            this.groupBox3.Controls.Add(this.ckbDstBIdx);
            this.groupBox3.Controls.Add(this.ckbDstAIdx);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.lvwDst);
            this.groupBox3.Location = new System.Drawing.Point(223, 164);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(373, 301);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "图表显示设置";
            // 
            // btnAddDst
            // 
            this.btnAddDst.Location = new System.Drawing.Point(187, 212);
            this.btnAddDst.Name = "btnAddDst";
            this.btnAddDst.Size = new System.Drawing.Size(177, 23);
            this.btnAddDst.TabIndex = 27;
            this.btnAddDst.Text = "添 加";
            this.btnAddDst.UseVisualStyleBackColor = true;
            this.btnAddDst.Click += new System.EventHandler(this.btnAddDst_Click);
            // 
            // btnDelDst
            // 
            this.btnDelDst.Location = new System.Drawing.Point(187, 241);
            this.btnDelDst.Name = "btnDelDst";
            this.btnDelDst.Size = new System.Drawing.Size(177, 23);
            this.btnDelDst.TabIndex = 26;
            this.btnDelDst.Text = "删 除";
            this.btnDelDst.UseVisualStyleBackColor = true;
            this.btnDelDst.Click += new System.EventHandler(this.btnDelDst_Click);
            // 
            // btnModDst
            // 
            this.btnModDst.Location = new System.Drawing.Point(187, 270);
            this.btnModDst.Name = "btnModDst";
            this.btnModDst.Size = new System.Drawing.Size(177, 23);
            this.btnModDst.TabIndex = 25;
            this.btnModDst.Text = "修 改";
            this.btnModDst.UseVisualStyleBackColor = true;
            this.btnModDst.Click += new System.EventHandler(this.btnModDst_Click);
            // 
            // txtDstB
            // 
            this.txtDstB.Location = new System.Drawing.Point(254, 181);
            this.txtDstB.Name = "txtDstB";
            this.txtDstB.Size = new System.Drawing.Size(113, 21);
            this.txtDstB.TabIndex = 22;
            this.txtDstB.Text = "0";
            // 
            // txtDstA
            // 
            this.txtDstA.Location = new System.Drawing.Point(254, 113);
            this.txtDstA.Name = "txtDstA";
            this.txtDstA.Size = new System.Drawing.Size(113, 21);
            this.txtDstA.TabIndex = 23;
            this.txtDstA.Text = "0";
            // 
            // txtDstName
            // 
            this.txtDstName.Location = new System.Drawing.Point(254, 83);
            this.txtDstName.Name = "txtDstName";
            this.txtDstName.Size = new System.Drawing.Size(113, 21);
            this.txtDstName.TabIndex = 24;
            this.txtDstName.Text = "图表标题";
            // 
            // cboDstOper
            // 
            this.cboDstOper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDstOper.FormattingEnabled = true;
            this.cboDstOper.Location = new System.Drawing.Point(254, 148);
            this.cboDstOper.Name = "cboDstOper";
            this.cboDstOper.Size = new System.Drawing.Size(113, 20);
            this.cboDstOper.TabIndex = 21;
            // 
            // ckbDstBIdx
            // 
            this.ckbDstBIdx.AutoSize = true;
            this.ckbDstBIdx.Location = new System.Drawing.Point(190, 186);
            this.ckbDstBIdx.Name = "ckbDstBIdx";
            this.ckbDstBIdx.Size = new System.Drawing.Size(66, 16);
            this.ckbDstBIdx.TabIndex = 10;
            this.ckbDstBIdx.Text = "B是索引";
            this.ckbDstBIdx.UseVisualStyleBackColor = true;
            // 
            // ckbDstAIdx
            // 
            this.ckbDstAIdx.AutoSize = true;
            this.ckbDstAIdx.Checked = true;
            this.ckbDstAIdx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDstAIdx.Location = new System.Drawing.Point(190, 118);
            this.ckbDstAIdx.Name = "ckbDstAIdx";
            this.ckbDstAIdx.Size = new System.Drawing.Size(66, 16);
            this.ckbDstAIdx.TabIndex = 10;
            this.ckbDstAIdx.Text = "A是索引";
            this.ckbDstAIdx.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(190, 86);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "数据名称：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(190, 151);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "操作类型：";
            // 
            // lvwDst
            // 
            this.lvwDst.FullRowSelect = true;
            this.lvwDst.GridLines = true;
            this.lvwDst.HideSelection = false;
            this.lvwDst.Location = new System.Drawing.Point(6, 20);
            this.lvwDst.MultiSelect = false;
            this.lvwDst.Name = "lvwDst";
            this.lvwDst.Size = new System.Drawing.Size(177, 275);
            this.lvwDst.TabIndex = 1;
            this.lvwDst.UseCompatibleStateImageBehavior = false;
            this.lvwDst.View = System.Windows.Forms.View.Details;
            this.lvwDst.SelectedIndexChanged += new System.EventHandler(this.lvwDst_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(100, 471);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(177, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(343, 471);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(177, 23);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // FrmRuleSetter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 500);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRuleSetter";
            this.Text = "FrmRuleSetter";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmRuleSetter_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private MyListView lvwID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIDName;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnModSrc;
        private System.Windows.Forms.Label label4;
        private MyListView lvwSrc;
        private System.Windows.Forms.ComboBox cboSrcType;
        private System.Windows.Forms.Label label5;
        private MyListView lvwDst;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox ckbDstBIdx;
        private System.Windows.Forms.CheckBox ckbDstAIdx;
        private System.Windows.Forms.TextBox txtDstB;
        private System.Windows.Forms.TextBox txtDstA;
        private System.Windows.Forms.TextBox txtDstName;
        private System.Windows.Forms.ComboBox cboDstOper;
        private System.Windows.Forms.CheckBox ckbStrictRecvPack;
        private System.Windows.Forms.Button btnAddID;
        private System.Windows.Forms.Button btnDelID;
        private System.Windows.Forms.Button btnModID;
        private System.Windows.Forms.Button btnAddSrc;
        private System.Windows.Forms.Button btnDelSrc;
        private System.Windows.Forms.Button btnAddDst;
        private System.Windows.Forms.Button btnDelDst;
        private System.Windows.Forms.Button btnModDst;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnExit;
    }
}
