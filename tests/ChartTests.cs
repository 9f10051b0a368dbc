/*
 * Exercises the chart controls through their public calls. Data goes into a ChartMixtureArray on a
 * shown form or into a bare ChartCtrl. The tests then assert what the controls report: titles,
 * points, ticks, axis limits and the scrollbar position.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ChartForms.RealChart;
using ChartForms.RealChartEx;
using Xunit;

namespace ChartForms.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Showing the form creates the control handles, so the layout and drawing calls in the
        /// tests act on a real window.
        /// </summary>
        static ChartMixtureArray ShownArray(Form form)
        {
            var array = new ChartMixtureArray() { Dock = DockStyle.Fill };
            form.Controls.Add(array);
            form.Show();
            return array;
        }

        [Fact]
        public void SavedDataLoadsBack_AsFrmMainSavesAndLoadsIt()
        {
            string file = Path.GetTempFileName();
            var rule = new RuleManager.RuleItem() { id = 9, name = "r" };
            using (var form = new Form())
            {
                var array = ShownArray(form);
                array.Create(new List<string>() { "速度", "位置" }, 2);
                array.PutData(new double[,] { { 1, 10 }, { 2, 20 } }, 0);
                // The second argument is the point's tick; point 1 later reports tick 5.
                array.PutData(new double[,] { { 3, 30 }, { 4, 40 } }, 5);
                using (var fs = new FileStream(file, FileMode.Create))
                {
                    // The rule and the charts share one stream and one formatter, so they must be
                    // read back in the same order, rule first.
                    var f = new BinaryFormatter();
                    f.Serialize(fs, rule);
                    array.Serialize(fs, f);
                }
            }

            using (var form = new Form())
            {
                var array = ShownArray(form);
                using (var fs = new FileStream(file, FileMode.Open))
                {
                    var f = new BinaryFormatter() { Binder = new RuleManager.RuleBinder() };
                    Assert.Equal(9, ((RuleManager.RuleItem)f.Deserialize(fs)).id);
                    array.Deserialize(fs, f);
                }

                Assert.Equal(2, array.Length);
                Assert.Equal("速度", array[0].chartCtrl.chartTitle.Text);
                Assert.Equal("位置", array[1].chartCtrl.chartTitle.Text);
                Assert.Equal(2, array[1].chartCtrl.GetLineSeriesCount());
                Assert.Equal(2u, array[1].GetPointCount());
                Assert.Equal(3, array[0].chartCtrl.GetLineSeries(0).GetPoint(1));
                Assert.Equal(40, array[1].chartCtrl.GetLineSeries(1).GetPoint(1));
                uint tick;
                array.GetTickValue(1, out tick);
                Assert.Equal(5u, tick);
            }
            File.Delete(file);
        }

        [Fact]
        public void XScrollBar_ShowsPastTheLastPoint_ThumbAtTheEnd()
        {
            using (var form = new Form())
            {
                var array = ShownArray(form);
                array.Create(new List<string>() { "和" }, 1);
                // Adds 300 points with ticks 0 to 299.
                for (uint i = 0; i < 300; i++)
                    array.PutData(new double[,] { { i } }, i);
                // The view from 400 to 500 lies wholly past the last tick, so the thumb is
                // expected at its maximum.
                array.SetAxisXMinMax(400, 500);
                var ctrl = array[0].chartCtrl;
                Rectangle plot = ctrl.chartPlot.GetRect();

                // A mouse move just inside the bottom-left of the plot goes to the scrollbar
                // before the visible HScrollBar is looked up.
                ctrl.BottomAxis.chartScrollBar.OnMouseMove(ctrl, new MouseEventArgs(MouseButtons.None, 0, plot.Left + 5, plot.Bottom - 2, 0));

                var bar = ctrl.Controls.OfType<HScrollBar>().Single(b => b.Visible);
                Assert.Equal(bar.Maximum, bar.Value);
            }
        }

        [Fact]
        public void RedrawBeforeLayout_WaitsForASize()
        {
            // The redraw held back since the constructor runs here, on a control without a width.
            var ctrl = new ChartCtrl() { Size = new Size(0, 300) };
            // The test passes when this call returns without throwing.
            ctrl.EnableRefresh(true);
        }

        [Fact]
        public void ScreenAutomatic_FitsThePointsInView_FullAutomaticAllPoints()
        {
            var ctrl = new ChartCtrl();
            var line = ctrl.AddLineSeries(Color.Red, false);
            // Adds the values 0 to 99, one per point.
            for (int i = 0; i < 100; i++)
                line.AddPoint(i);
            ctrl.BottomAxis.SetAutoMode(ChartAxis.EAxisAutoModes.NotAutomatic);
            // Fixing X to 10 to 20 puts only points 10 to 20 in view.
            ctrl.BottomAxis.SetMinMax(10, 20);
            double min = 0, max = 0;

            // Screen mode fits only the points in view, 10 to 20, and the assert expects a margin
            // of 1 on each side, giving 9 to 21.
            ctrl.LeftAxis.SetAutoMode(ChartAxis.EAxisAutoModes.ScreenAutomatic);
            ctrl.LeftAxis.Recalculate(false);
            ctrl.LeftAxis.GetMinMax(ref min, ref max);
            Assert.Equal(new[] { 9.0, 21.0 }, new[] { min, max });

            // Full mode fits all 100 values, 0 to 99, and the assert expects a margin of 12,
            // giving -12 to 111.
            ctrl.LeftAxis.SetAutoMode(ChartAxis.EAxisAutoModes.FullAutomatic);
            ctrl.LeftAxis.Recalculate(false);
            ctrl.LeftAxis.GetMinMax(ref min, ref max);
            Assert.Equal(new[] { -12.0, 111.0 }, new[] { min, max });
        }
    }
}
