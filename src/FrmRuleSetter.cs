/*
 * Edits the rule items held by a RuleManager: each item has an ID, a name, a receive mode, a list
 * of received fields and a list of chart expressions. Every list view row keeps its object in Tag.
 * Selecting a row in the ID list loads that item's fields and expressions into the Src and Dst
 * views. Edits made there live only in those rows until lvwID_Update copies them back into the
 * item, which happens when the row is deselected or just before saving. Saving checks every item,
 * then hands the list to the manager's SerializeData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static ChartForms.DataProcessingPlant;

namespace ChartForms
{
    public partial class FrmRuleSetter : Form
    {
        /// <summary>
        /// Shared with the caller: its RuleItems is read once in the constructor and replaced by
        /// btnSave_Click only after every item passes its checks.
        /// </summary>
        private RuleManager _ruleManager;

        public FrmRuleSetter(RuleManager ruleManager)
        {
            InitializeComponent();

            // Each view gets a zero-width first column, so visible text goes in SubItems[1] and
            // later. Width -2 sizes a column to its header, which for the last column fills the
            // rest of the view.
            lvwID.Columns.Add("", 0);
            lvwID.Columns.Add("ID", 50, HorizontalAlignment.Center);
            lvwID.Columns.Add("名称", -2, HorizontalAlignment.Center);

            lvwSrc.Columns.Add("", 0);
            lvwSrc.Columns.Add("表达式", -2, HorizontalAlignment.Center);

            lvwDst.Columns.Add("", 0);
            lvwDst.Columns.Add("表达式", -2, HorizontalAlignment.Center);

            // 操作符
            List<MicFunc.ItemIntValue> items = new List<MicFunc.ItemIntValue>();
            // The values are OperType's, cast straight to OperType when saving and back to int when
            // selecting.
            items.Add(new MicFunc.ItemIntValue("A + B", (int)OperType.ADD));
            items.Add(new MicFunc.ItemIntValue("A - B", (int)OperType.SUB));
            items.Add(new MicFunc.ItemIntValue("A * B", (int)OperType.MUL));
            items.Add(new MicFunc.ItemIntValue("A / B", (int)OperType.DIV));
            cboDstOper.DisplayMember = "Text";
            cboDstOper.ValueMember = "Value";
            cboDstOper.DataSource = items;

            // 解析类型
            items = new List<MicFunc.ItemIntValue>();
            // Type codes keep the byte count in the low 7 bits and set 0x80 for signed. For
            // example, s16 is 0x82: signed, 2 bytes. lvwSrc_Save splits a code with these masks
            // and lvwSrc_SelectedIndexChanged rebuilds it.
            items.Add(new MicFunc.ItemIntValue("u8", 0x01));
            items.Add(new MicFunc.ItemIntValue("u16", 0x02));
            items.Add(new MicFunc.ItemIntValue("u32", 0x04));
            items.Add(new MicFunc.ItemIntValue("s8", 0x81));
            items.Add(new MicFunc.ItemIntValue("s16", 0x82));
            items.Add(new MicFunc.ItemIntValue("s32", 0x84));
            cboSrcType.DisplayMember = "Text";
            cboSrcType.ValueMember = "Value";
            cboSrcType.DataSource = items;

            _ruleManager = ruleManager;

            lvwID_Load(ruleManager.RuleItems); // 加载通信格式项目
        }

        #region 通信格式区

        // 更新ID
        private void lvwID_Update(ListViewItem lvi)
        {
            // Only the two lists are replaced, with the lists built from the Tags of the Src and
            // Dst rows. The ID, name and mode stay as they are.
            RuleManager.RuleItem ri = (RuleManager.RuleItem)lvi.Tag;
            ri.analyRules = lvwSrc.ToList<PacketAnalyzer.AnalyRule>();
            ri.processingRules = lvwDst.ToList<ProcessingRule>();
        }

        //新建项目
        private void lvwID_Load(List<RuleManager.RuleItem> ruleItems)
        {
            lvwID.BeginUpdate();
            lvwID.Items.Clear();
            foreach (RuleManager.RuleItem ri in ruleItems)
            {
                ListViewItem lvi = lvwID.AddEmptyRow(ri);
                lvwID_Show(lvi);
            }
            lvwID.EndUpdate();
        }

        private void lvwID_Show(ListViewItem lvi)
        {
            RuleManager.RuleItem ri = (RuleManager.RuleItem)lvi.Tag;
            lvi.SubItems[1].Text = ri.id.ToString();
            lvi.SubItems[2].Text = ri.name.ToString();
            // The checkbox follows whichever row was shown last, so after lvwID_Load it reflects
            // the last item loaded.
            ckbStrictRecvPack.Checked = ri.ruleMode == RuleManager.RuleItem.RuleMode.Strict;
        }

        private RuleManager.RuleItem lvwID_Save(ListViewItem editing)
        {
            int ID;
            // The ID must be 0 to 127. The row being edited is skipped in the duplicate check, so
            // keeping its own ID passes. Callers that add a row pass null, so every existing row
            // is compared.
            if (!int.TryParse(txtID.Text, out ID) || ID < 0 || ID > 127)
            {
                MessageBox.Show("请输入数字0~127");
                return null;
            }

            foreach (ListViewItem lvi in lvwID.Items)
            {
                if (lvi != editing && ((RuleManager.RuleItem)lvi.Tag).id == ID)
                {
                    MessageBox.Show("不能有相同的ID");
                    return null;
                }
            }

            // The new object is filled only with name, ID and mode. Its field and chart lists come
            // from lvwID_Update, which writes the Src and Dst rows into the row's Tag.
            RuleManager.RuleItem obj = new RuleManager.RuleItem();
            obj.name = txtIDName.Text;
            obj.id = ID;
            if (ckbStrictRecvPack.Checked)
                obj.ruleMode = RuleManager.RuleItem.RuleMode.Strict;
            else
                obj.ruleMode = RuleManager.RuleItem.RuleMode.Relaxed;

            return obj;
        }

        private void lvwID_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lvw = (ListView)sender;
            // Moving from one row to another first fires this event with nothing selected. The
            // previous row's edits are written back before the Src and Dst views are cleared, so
            // this order must be kept.
            if (lvw.SelectedItems.Count == 0)
            {
                if (lvwID.LastFocusedItem != null)
                    lvwID_Update(lvwID.LastFocusedItem);
                lvwSrc.Items.Clear();
                lvwDst.Items.Clear();
                return;
            }

            // The row whose lists are shown is the one they are written back to.
            lvwID.LastFocusedItem = lvw.SelectedItems[0];
            RuleManager.RuleItem ri = (RuleManager.RuleItem)lvw.SelectedItems[0].Tag;
            lvwSrc_Load(ri.analyRules);
            lvwDst_Load(ri.processingRules);
            txtID.Text = ri.id.ToString();
            txtIDName.Text = ri.name.ToString();
            ckbStrictRecvPack.Checked = ri.ruleMode == RuleManager.RuleItem.RuleMode.Strict;
        }

        //新建项目
        private void lvwSrc_Load(List<PacketAnalyzer.AnalyRule> ruleItems)
        {
            lvwSrc.BeginUpdate();
            lvwSrc.Items.Clear();
            foreach (PacketAnalyzer.AnalyRule ri in ruleItems)
            {
                ListViewItem lvi = lvwSrc.AddEmptyRow(ri);
                lvwSrc_Show(lvi);
            }
            lvwSrc.EndUpdate();
        }

        private void lvwSrc_Show(ListViewItem lvi)
        {
            // The field index is the row's position, and the bit width is byteCnt * 8. For
            // example, a signed 2-byte field in the third row shows "s16 src[2]".
            PacketAnalyzer.AnalyRule ar = (PacketAnalyzer.AnalyRule)lvi.Tag;
            if (ar.bSign)
                lvi.SubItems[1].Text = string.Format("s{1} src[{0}]", lvi.Index, ar.byteCnt * 8);
            else
                lvi.SubItems[1].Text = string.Format("u{1} src[{0}]", lvi.Index, ar.byteCnt * 8);
        }

        private PacketAnalyzer.AnalyRule lvwSrc_Save()
        {
            // Example: code 0x84 gives bSign = true (0x84 & 0x80) and byteCnt = 4 (0x84 & 0x7F).
            PacketAnalyzer.AnalyRule obj = new PacketAnalyzer.AnalyRule
            {
                bSign = ((int)cboSrcType.SelectedValue & 0x80) != 0,
                byteCnt = ((int)cboSrcType.SelectedValue & 0x7F)
            };
            return obj;
        }

        private void lvwSrc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lvw = (ListView)sender;
            if (lvw.SelectedItems.Count == 0)
                return;
            PacketAnalyzer.AnalyRule ar = (PacketAnalyzer.AnalyRule)lvw.SelectedItems[0].Tag;
            // Rebuilds the combo's type code from the field, so selecting a row shows its type.
            if (ar.bSign)
                cboSrcType.SelectedValue = ar.byteCnt | 0x80;
            else
                cboSrcType.SelectedValue = ar.byteCnt;
        }

        #endregion

        #region 数据显示及相关设置

        //新建项目
        private void lvwDst_Load(List<ProcessingRule> ruleItems)
        {
            lvwDst.BeginUpdate();
            lvwDst.Items.Clear();
            foreach (ProcessingRule ri in ruleItems)
            {
                ListViewItem lvi = lvwDst.AddEmptyRow(ri);
                lvwDst_Show(lvi);
            }
            lvwDst.EndUpdate();
        }

        private void lvwDst_Show(ListViewItem lvi)
        {
            ProcessingRule pr = (ProcessingRule)lvi.Tag;
            string strA;
            // An operand flagged as an index is shown as src[n]; otherwise it is shown as a plain
            // number. For example, with name V, a = 0 as an index, b = 10 as a number and MUL, the
            // row shows "V = src[0] <MUL description> 10".
            if (pr.isIdx_a)
                strA = string.Format("src[{0}]", pr.a);
            else
                strA = string.Format("{0}", pr.a);

            string strB;
            if (pr.isIdx_b)
                strB = string.Format("src[{0}]", pr.b);
            else
                strB = string.Format("{0}", pr.b);

            lvi.SubItems[1].Text = string.Format("{0} = {1} {2} {3}", pr.name, strA, MicFunc.GetDescription(pr.operType), strB);
        }

        private ProcessingRule lvwDst_Save()
        {
            ProcessingRule obj = new ProcessingRule();
            obj.name = txtDstName.Text;
            // Text that is not a number gives a message and null, which the callers check for.
            if (!double.TryParse(txtDstA.Text, out obj.a) || !double.TryParse(txtDstB.Text, out obj.b))
            {
                MessageBox.Show("A和B请输入数字");
                return null;
            }
            obj.isIdx_a = ckbDstAIdx.Checked;
            // An index operand is truncated toward zero, so 2.9 becomes 2. Whether it is in range
            // is checked only in btnSave_Click.
            if (obj.isIdx_a)
                obj.a = (int)obj.a;
            obj.operType = (OperType)cboDstOper.SelectedValue;
            obj.isIdx_b = ckbDstBIdx.Checked;
            if (obj.isIdx_b)
                obj.b = (int)obj.b;

            return obj;
        }

        private void lvwDst_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lvw = (ListView)sender;
            if (lvw.SelectedItems.Count == 0)
                return;
            ProcessingRule pr = (ProcessingRule)lvw.SelectedItems[0].Tag;
            txtDstName.Text = pr.name;
            ckbDstAIdx.Checked = pr.isIdx_a;
            // double.ToString and double.TryParse both use the current culture, so the value shown
            // here parses back unchanged.
            txtDstA.Text = pr.a.ToString();
            // The combo's values are ints, so the enum is cast back to int for the match to
            // succeed.
            cboDstOper.SelectedValue = (int)pr.operType;
            ckbDstBIdx.Checked = pr.isIdx_b;
            txtDstB.Text = pr.b.ToString();
        }

        #endregion

        private void FrmRuleSetter_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether or not the changes were saved.
            _ruleManager.DeserializeData();
        }

        private void btnAddID_Click(object sender, EventArgs e)
        {
            RuleManager.RuleItem rim = lvwID_Save(null);
            if (rim == null)
                return;

            ListViewItem lvi = lvwID.AddEmptyRow(rim);
            lvwID_Show(lvi);
            // Selecting the new row fires lvwID_SelectedIndexChanged, which loads its lists and
            // values into the views and edit boxes.
            lvi.Selected = true;
        }

        private void btnDelID_Click(object sender, EventArgs e)
        {
            if (lvwID.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选中你要修改的项目");
                return;
            }

            // The Src and Dst views showed the removed item, so they are emptied as well.
            lvwID.Items.Remove(lvwID.SelectedItems[0]);
            lvwDst.Items.Clear();
            lvwSrc.Items.Clear();
        }

        private void btnModID_Click(object sender, EventArgs e)
        {
            if (lvwID.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选中你要修改的项目");
                return;
            }

            ListViewItem lvi = lvwID.SelectedItems[0];
            RuleManager.RuleItem rim = lvwID_Save(lvi);
            if (rim == null)
                return;
            // The new object replaces the item in Tag, and the row's text is then redrawn from it.
            lvi.Tag = rim;
            lvwID_Show(lvi);
        }

        private void btnAddSrc_Click(object sender, EventArgs e)
        {
            // Fields belong to the selected ID, so one can be added only while an ID row is
            // selected.
            if (lvwID.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选中ID列表项目");
                return;
            }

            PacketAnalyzer.AnalyRule ar = lvwSrc_Save();
            if (ar == null)
                return;
            ListViewItem lvi = lvwSrc.AddEmptyRow(ar);
            lvwSrc_Show(lvi);
        }

        private void btnDelSrc_Click(object sender, EventArgs e)
        {
            if (lvwSrc.SelectedItems.Count == 0)
                return;

            // Chart operands refer to fields by position, so removing a row shifts the index of
            // every field after it; the rows left are shown with their new index.
            lvwSrc.Items.Remove(lvwSrc.SelectedItems[0]);
            foreach (ListViewItem lvi in lvwSrc.Items)
                lvwSrc_Show(lvi);
        }

        private void btnModSrc_Click(object sender, EventArgs e)
        {
            if (lvwSrc.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选中你要修改的项目");
                return;
            }

            PacketAnalyzer.AnalyRule ar = lvwSrc_Save();
            if (ar == null)
                return;
            ListViewItem lvi = lvwSrc.SelectedItems[0];
            // The row keeps its position, so its field index and the chart operands that refer to
            // it are unchanged.
            lvi.Tag = ar;
            lvwSrc_Show(lvi);
        }

        private void btnAddDst_Click(object sender, EventArgs e)
        {
            // Chart expressions belong to the selected ID, so one can be added only while an ID
            // row is selected.
            if (lvwID.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选中ID列表项目");
                return;
            }

            ProcessingRule pr = lvwDst_Save();
            if (pr == null)
                return;
            ListViewItem lvi = lvwDst.AddEmptyRow(pr);
            lvwDst_Show(lvi);
        }

        private void btnDelDst_Click(object sender, EventArgs e)
        {
            if (lvwDst.SelectedItems.Count == 0)
                return;

            // Chart rows are not referred to by index, so the remaining rows need no redraw.
            lvwDst.Items.Remove(lvwDst.SelectedItems[0]);
        }

        private void btnModDst_Click(object sender, EventArgs e)
        {
            if (lvwDst.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选中你要修改的项目");
                return;
            }

            ProcessingRule pr = lvwDst_Save();
            if (pr == null)
                return;
            ListViewItem lvi = lvwDst.SelectedItems[0];
            lvi.Tag = pr;
            lvwDst_Show(lvi);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The views may hold edits to the selected item that are not yet in its object, so
            // they are copied back before the list is read.
            if (lvwID.SelectedItems.Count > 0)
                lvwID_Update(lvwID.SelectedItems[0]);
            // Items are checked in list order. The first failure selects the offending row, which
            // loads its lists for correction, and returns without saving anything.
            List<RuleManager.RuleItem> ruleItems = lvwID.ToList<RuleManager.RuleItem>();
            int idx = 0;
            foreach (RuleManager.RuleItem ri in ruleItems)
            {
                if (ri.analyRules.Count == 0)
                {
                    lvwID.Items[idx].Selected = true;
                    MessageBox.Show("接收的结构体定义不能为空");
                    return;
                }
                if (ri.processingRules.Count == 0)
                {
                    lvwID.Items[idx].Selected = true;
                    MessageBox.Show("图表显示设置不能为空");
                    return;
                }

                foreach (ProcessingRule pr in ri.processingRules)
                {
                    if (pr.isIdx_a)
                    {
                        // Indices must lie between 0 and the field count minus one. For example,
                        // an item with 3 fields accepts 0 to 2, so a = 3 is rejected.
                        if (pr.a >= ri.analyRules.Count || pr.a < 0)
                        {
                            lvwID.Items[idx].Selected = true;
                            MessageBox.Show("A的索引越界");
                            return;
                        }
                    }
                    if (pr.isIdx_b)
                    {
                        if (pr.b >= ri.analyRules.Count || pr.b < 0)
                        {
                            lvwID.Items[idx].Selected = true;
                            MessageBox.Show("B的索引越界");
                            return;
                        }
                    }
                }

                idx++;
            }

            // The manager's list is replaced before writing. SerializeData's result decides the
            // message, and the manager's FileName is shown on failure.
            _ruleManager.RuleItems = ruleItems;
            if (_ruleManager.SerializeData())
                MessageBox.Show("保存成功");
            else
                MessageBox.Show("保存失败,路径：" + _ruleManager.FileName);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which runs FrmRuleSetter_FormClosed.
            this.Close();
        }
    }
}
