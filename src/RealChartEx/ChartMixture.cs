/*
 * A user control that pairs a line chart with a list showing one row per line, where each row
 * holds the line's colour swatch and the value under the cross mark. The constructor builds the
 * axes, the list and the Y-mode selector through CreateView, and ResetLineCount creates the lines.
 * Data arrives one sample per line through PutPoints. Every chart refresh runs OnChartUpdated,
 * which fills the list from the mark position. Serialize and Deserialize write and read the title,
 * the line count and each line's data, in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChartForms.RealChart;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace ChartForms.RealChartEx
{
  public partial class ChartMixture : UserControl
  {
    #region MemberDefine
    readonly Color INVISIBLE_BACK_COLOR = Color.FromArgb(128, 128, 128);
    readonly Color VISIBLE_BACK_COLOR = Color.White;
    readonly Color[] m_colorArray = new Color[]
	  {
			Color.FromArgb(255, 128, 0),
			Color.FromArgb(255, 0, 0),
			Color.FromArgb(0, 255, 0),
			Color.FromArgb(255, 0, 255),
			Color.FromArgb(0, 255, 255),
			Color.FromArgb(255, 255, 0),
			Color.FromArgb(128, 0, 0),
			Color.FromArgb(0, 128, 0),
			Color.FromArgb(50, 0, 200),
			Color.FromArgb(158, 0, 158),
			Color.FromArgb(158, 158, 0),
			Color.FromArgb(0, 158, 158),
            Color.FromArgb(181, 106, 255),
            Color.FromArgb(106, 255, 181),
            Color.FromArgb(255, 181, 106),
            Color.FromArgb(0, 0, 255),
		};

    /// <summary>
    /// The index is the line position in m_arrLineSeries, which is also the row in listView;
    /// ChartMixtureArray treats a negative index as all lines.
    /// </summary>
    public delegate void LineVisibleHandler(object sender, int i, bool bVisible);
    public event LineVisibleHandler LineVisibleChanged;

    ChartLine[] m_arrLineSeries;
    ChartAxis m_chartAxisY, m_chartAxisX;
    #endregion

    #region Constructor
    public ChartMixture(string title, int lineCount)
    {
      InitializeComponent();
      CreateView(title, lineCount);
    }
    #endregion

    #region Function
    /// <summary>
    /// With the same count the lines are only emptied and keep their colours and visibility.
    /// Otherwise every line and row is rebuilt.
    /// </summary>
    public void ResetLineCount(int lineCount)
    {
        // 不修改当前的曲线条数
        if (lineCount == chartCtrl.GetLineSeriesCount())
        {
            ClearPoints();
            return;
        }

        // Refresh is held off while lines are removed and added, so the chart is not redrawn
        // part-way through the rebuild.
        chartCtrl.EnableRefresh(false);

        listView.BeginUpdate();

        chartCtrl.RemoveAllLineSeries();
        listView.Items.Clear();
        List<ChartLine> temp = new List<ChartLine>();

        for (int i = 0; i < lineCount; i++)
        {
            Color color = m_colorArray[i % m_colorArray.Length];
            ChartLine chartLine = chartCtrl.AddLineSeries(color, false);
            temp.Add(chartLine);
            // Columns are an empty zero-width lead column, then the index, then the value; the
            // value starts as "0" until the first chart update.
            ListViewItem item = new ListViewItem();
            item.SubItems.Add(Convert.ToString(i));
            item.SubItems.Add("0");

            // 每个item各自的颜色
            item.UseItemStyleForSubItems = false;

            // 序号一栏颜色
            ListViewItem.ListViewSubItem subItem = item.SubItems[1];
            subItem.BackColor = color;
            subItem.ForeColor = Color.White;

            // 数值一栏颜色
            item.SubItems[2].BackColor = VISIBLE_BACK_COLOR;
            listView.Items.Add(item);
        }
        m_arrLineSeries = temp.ToArray();
        listView.EndUpdate();

        chartCtrl.EnableRefresh(true);
    }

    /// <summary>
    /// The order is title, line count, then each line's data, and Deserialize reads in exactly this
    /// order.
    /// </summary>
    public void Serialize(FileStream fileStream, BinaryFormatter bf)
    {
      bf.Serialize(fileStream, chartCtrl.chartTitle.Text);
      bf.Serialize(fileStream, m_arrLineSeries.Length);

      foreach (var cl in m_arrLineSeries)
        cl.Data.Serialize(fileStream, bf);
    }

    public static ChartMixture Deserialize(FileStream fileStream, BinaryFormatter bf)
    {
      string title = (string)bf.Deserialize(fileStream);
      int lineCount = (int)bf.Deserialize(fileStream);
      // The constructor creates lineCount empty lines, so the per-line reads below fill them in
      // the order they were written.
      ChartMixture m = new ChartMixture(title, lineCount);

      foreach (var cl in m.m_arrLineSeries)
        cl.Data.Deserialize(fileStream, bf);

      return m;
    }

    private void CreateView(string title, int lineCount)
    {
      chartCtrl.chartTitle.Text = title;
      // The cross mark starts near the right edge of the plot.
      chartCtrl.chartCrossMark.SetMarkScale(0.98f, -1);
      chartCtrl.RightAxis.Visible = false;
      chartCtrl.TopAxis.Visible = false;
      m_chartAxisY = chartCtrl.LeftAxis;
      m_chartAxisY.chartTitle.Visible = false;
      m_chartAxisY.chartScrollBar.Visible = false;
      m_chartAxisY.chartScrollBar.AutoHide = false;
      m_chartAxisY.SetAutoMode(ChartAxis.EAxisAutoModes.ScreenAutomatic);
      m_chartAxisY.SetLargestLabelSize(new Size(60, 20));
      m_chartAxisX = chartCtrl.BottomAxis;
      m_chartAxisX.chartTitle.Visible = false;
      m_chartAxisX.chartGrid.Visible = false;
      m_chartAxisX.chartTick.Visible = false;
      m_chartAxisX.SetAutoMode(ChartAxis.EAxisAutoModes.NotAutomatic);

      // The lines are created before ChartUpdated is hooked, so OnChartUpdated never runs against
      // an unset m_arrLineSeries.
      ResetLineCount(lineCount);
      chartCtrl.ChartUpdated += OnChartUpdated;

      listView.BeginUpdate();
      listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
      listView.View = View.Details;
      listView.FullRowSelect = true;
      listView.GridLines = true;
      // Column widths of 0 hide the lead column and, at first, the value column; listView_Resize
      // later widens the value column.
      listView.Columns.Add("", 0, HorizontalAlignment.Center);
      listView.Columns.Add("", 30, HorizontalAlignment.Center);
      listView.Columns.Add("数值", 0, HorizontalAlignment.Center);

      listView.MouseClick += OnListMouseClick;
      listView.EndUpdate();

      // 设置Y轴模式
      List<ItemInt> items = new List<ItemInt>();
      // The items must stay in the enum's numeric order, because SelectedIndex below is set from
      // the mode's integer value.
      items.Add(new ItemInt() { Value = (int)ChartAxis.EAxisAutoModes.NotAutomatic, Name = "手动设置" });
      items.Add(new ItemInt() { Value = (int)ChartAxis.EAxisAutoModes.FullAutomatic, Name = "全段自动" });
      items.Add(new ItemInt() { Value = (int)ChartAxis.EAxisAutoModes.ScreenAutomatic, Name = "屏幕自动" });
      cboYMode.ValueMember = "Value";
      cboYMode.DisplayMember = "Name";
      cboYMode.DataSource = items;
      cboYMode.SelectedIndex = (int)m_chartAxisY.GetAutoMode();
      // Runs before the SelectedIndexChanged handler is attached, so the first setup only fills
      // the text boxes and does not call SetAutoMode again.
      RefreshYMode();
      cboYMode.SelectedIndexChanged += cboYMode_SelectedIndexChanged;
      chartCtrl.EnableRefresh(true);
    }


    private void RefreshYMode()
    {
      // In manual mode the boxes show the axis's current range as a minimum and a length, for
      // example min 0 and max 100 show as 0 and 100. The TextChanged handlers are attached only
      // after the texts are set, so filling the boxes does not push a range back to the axis.
      if ((ChartAxis.EAxisAutoModes)cboYMode.SelectedValue == ChartAxis.EAxisAutoModes.NotAutomatic)
      {
        double min = 0; double max = 0;
        m_chartAxisY.GetMinMax(ref min, ref max);

        txtYMin.Text = min.ToString();
        txtYLen.Text = (max - min).ToString();


        txtYMin.Enabled = true;
        txtYLen.Enabled = true;
        txtYMin.BackColor = Color.White;
        txtYLen.BackColor = Color.White;
        txtYLen.TextChanged += OnTextChanged;
        txtYMin.TextChanged += OnTextChanged;
      }
      else
      {
        txtYMin.Enabled = false;
        txtYLen.Enabled = false;
        txtYLen.TextChanged -= OnTextChanged;
        txtYMin.TextChanged -= OnTextChanged;

        txtYLen.Text = "-";
        txtYMin.Text = "-";
      }
    }


    private void listView_Resize(object sender, EventArgs e)
    {
      // Resize can fire during InitializeComponent, before CreateView adds the three columns.
      if (listView.Columns.Count < 3)
        return;
      // The value column takes the width left after the index column, for example a client width
      // of 127 minus 30 gives 97.
      listView.Columns[2].Width = listView.ClientSize.Width - listView.Columns[1].Width;
    }

    private void cboYMode_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The boxes are refreshed before the mode changes, so switching to manual shows the range
      // the axis had under the previous automatic mode.
      RefreshYMode();
      m_chartAxisY.SetAutoMode((ChartAxis.EAxisAutoModes)cboYMode.SelectedValue);
    }

    /// <summary>
    /// 更新Y轴范围
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnTextChanged(object sender, EventArgs e)
    {
      DelayTextBox txt = (DelayTextBox)sender;
      try
      {
        double dValue = double.Parse(txt.Text);
        // Lengths under 10 are rejected the same way as unparsable text, by turning the box red.
        if (txt == txtYLen &&  dValue < 10)
          throw new Exception();

                txt.BackColor = Color.White;

        // A white background marks a box as holding a valid value. The axis is set only when both
        // boxes are valid, for example min 5 and length 20 give the range 5 to 25.
        if (txtYLen.BackColor == Color.White && txtYMin.BackColor == Color.White)
        {
          double min = double.Parse(txtYMin.Text);
          double max = min + double.Parse(txtYLen.Text);
          m_chartAxisY.SetMinMax(min, max);
        }
      }
      catch
      {
        txt.BackColor = Color.Red;
      }
    }

    public delegate void ChartUpdatedHandler(object sender, double markIdx);
    public event ChartUpdatedHandler ChartUpdated;

    internal void OnChartUpdated(object sender, EventArgs e)
    {
      listView.BeginUpdate();
      double idx = 0;
      chartCtrl.chartCrossMark.GetMarkValue(chartCtrl.BottomAxis, out idx);
      // The mark position is floored to a point index, so 12.7 reads point 12; with only 12 points
      // stored (indices 0 to 11) every row shows "??".
      idx = Math.Floor(idx);
      if (idx >= GetPointCount() || idx < 0)
      {
        for (int i = 0; i < listView.Items.Count; i++)
          listView.Items[i].SubItems[2].Text = "??";
      }
      else
      {
        for (int i = 0; i < listView.Items.Count; i++)
        {
          double value = m_arrLineSeries[i].GetPoint(idx);
          listView.Items[i].SubItems[2].Text = Convert.ToString(value);
        }
      }
      listView.EndUpdate();

      // Listeners get the floored index even when it is out of range.
      if (ChartUpdated != null)
        ChartUpdated(this, idx);
    }

    private void OnListMouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right && listView.SelectedItems.Count > 0)
      {
        int firstSelectIdx = listView.SelectedItems[0].Index;
        // A right click toggles the first selected line. Clearing the selection afterwards means
        // the next right click needs a fresh selection.
        bool bVisible = !(m_arrLineSeries[firstSelectIdx].Visible);
        SetLineVisible(firstSelectIdx, bVisible);
        listView.SelectedItems[0].Selected = false;
        if (LineVisibleChanged != null)
          LineVisibleChanged(this, firstSelectIdx, bVisible);
      }
    }

    public void SetLineVisible(int i, bool bVisible)
    {
      // Indexes at or past the line count are ignored, so a shared index from another chart with
      // fewer lines does nothing.
      if (i >= m_arrLineSeries.Length)
        return;

      m_arrLineSeries[i].Visible = bVisible;
      // A hidden line is marked by greying its value cell.
      listView.Items[i].SubItems[2].BackColor = bVisible ? VISIBLE_BACK_COLOR : INVISIBLE_BACK_COLOR;
    }
    public void SetAllLineVisible(bool bVisible)
    {
      listView.BeginUpdate();
      chartCtrl.EnableRefresh(false);
      foreach (var line in m_arrLineSeries)
        line.Visible = bVisible;

      var color = (bVisible ? VISIBLE_BACK_COLOR : INVISIBLE_BACK_COLOR);
      foreach (ListViewItem item in listView.Items)
      {
        item.SubItems[2].BackColor = color;
      }

      listView.EndUpdate();
      chartCtrl.EnableRefresh(true);
    }

    /// <summary>
    /// Expects one value per line in line order; data must have at least as many entries as there
    /// are lines.
    /// </summary>
    public void PutPoints(double[] data)
    {
      int index = 0;
      foreach (var chartLine in m_arrLineSeries)
      {
        chartLine.AddPoint(data[index++]);
      }
    }

    public void ClearPoints()
    {
      chartCtrl.EnableRefresh(false);

      foreach (var chartLine in m_arrLineSeries)
      {
        chartLine.ClearPoints();
      }

      chartCtrl.EnableRefresh(true);
    }

    public uint GetPointCount()
    {
      // PutPoints adds one point to every line, so the last line's count stands for all of them.
      return m_arrLineSeries.Length == 0 ? 0 : m_arrLineSeries.Last().GetPointCount();
    }

    public void SetAxisXMinMax(double min, double max)
    {
      chartCtrl.BottomAxis.SetMinMax(min, max);
    }
    public void GetAxisXMinMax(ref double min, ref double max)
    {
      chartCtrl.BottomAxis.GetMinMax(ref min, ref max);
    }
    #endregion

    #region ClassDefinition
    class ItemInt
    {
      public int Value { get; set; }
      public string Name { get; set; }
    }
    #endregion
  }



/// <summary>
/// A list view that paints through an off-screen buffer and receives notify messages so that one
/// message can be held back from the base handler.
/// </summary>
public class ListViewNF : System.Windows.Forms.ListView
{

  //Constructor. Turn on Double Buffering
  public ListViewNF()
  {
    base.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer |
        System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
    this.SetStyle(System.Windows.Forms.ControlStyles.EnableNotifyMessage, true);
  }

  protected override void OnNotifyMessage(System.Windows.Forms.Message m)
  {
    //Filter out the WM_ERASEBKGND message
    if (m.Msg != 0x14)
    {
      base.OnNotifyMessage(m);
    }
  }

}
}
