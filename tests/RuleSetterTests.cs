using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms has one X connection: forms of two test classes must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChartForms.Tests
{
    public class RuleSetterTests
    {
        [Fact]
        public void TwoIdsKeepTheirOwnRules_AfterAddSelectAndSave()
        {
            string file = Path.GetTempFileName();
            File.Delete(file);
            var manager = new RuleManager() { FileName = file };
            using (var form = new FrmRuleSetter(manager))
            using (var closer = new Timer() { Interval = 50 })
            {
                // MessageBox.Show would wait for a click; close every dialog but the form itself.
                closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) f.Close(); };
                closer.Start();
                form.Show();
                T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];
                void AddId(string id, bool strict, int fieldType, string chart)
                {
                    Find<TextBox>("txtID").Text = id;
                    Find<TextBox>("txtIDName").Text = "n" + id;
                    Find<CheckBox>("ckbStrictRecvPack").Checked = strict;
                    Find<Button>("btnAddID").PerformClick();
                    Find<ComboBox>("cboSrcType").SelectedIndex = fieldType;
                    Find<Button>("btnAddSrc").PerformClick();
                    Find<TextBox>("txtDstName").Text = chart;
                    Find<CheckBox>("ckbDstAIdx").Checked = true;
                    Find<TextBox>("txtDstA").Text = "0";
                    Find<TextBox>("txtDstB").Text = "1";
                    Find<Button>("btnAddDst").PerformClick();
                }
                AddId("5", true, 0, "c");
                AddId("6", false, 1, "d");
                // A chart operand that is not a number gives a message and adds no row.
                Find<TextBox>("txtDstB").Text = "";
                Find<Button>("btnAddDst").PerformClick();

                // Selecting the strict ID after the relaxed one shows its mode, so 修改 keeps it.
                Find<MyListView>("lvwID").Items[0].Selected = true;
                Assert.True(Find<CheckBox>("ckbStrictRecvPack").Checked);
                Find<Button>("btnModID").PerformClick();
                Find<Button>("btnSave").PerformClick();
            }

            var loaded = new RuleManager() { FileName = file };
            Assert.True(loaded.DeserializeData());
            var five = loaded.GetItem(5);
            var six = loaded.GetItem(6);
            Assert.Equal(RuleManager.RuleItem.RuleMode.Strict, five.ruleMode);
            Assert.Equal(RuleManager.RuleItem.RuleMode.Relaxed, six.ruleMode);
            Assert.Equal(1, five.analyRules.Single().byteCnt);
            Assert.Equal(2, six.analyRules.Single().byteCnt);
            Assert.Equal("c", five.processingRules.Single().name);
            Assert.Equal("d", six.processingRules.Single().name);
            File.Delete(file);
        }
    }
}
