/*
 * Saves and loads rule sets through RuleManager files. One test round-trips an ID with its
 * analysis and processing rules. The other writes a file of other types and checks that loading
 * fails and leaves the current rules as they were.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace ChartForms.Tests
{
    public class RuleManagerTests
    {
        [Fact]
        public void SavedRulesLoadBack()
        {
            string file = Path.GetTempFileName();
            var saver = new RuleManager() { FileName = file };
            var item = new RuleManager.RuleItem() { id = 7, name = "温度", ruleMode = RuleManager.RuleItem.RuleMode.Relaxed };
            item.analyRules.Add(new PacketAnalyzer.AnalyRule() { name = "t", byteCnt = 2, bSign = true });
            item.processingRules.Add(new DataProcessingPlant.ProcessingRule() { name = "t/10", isIdx_a = true, a = 0, operType = DataProcessingPlant.OperType.DIV, b = 10 });
            saver.RuleItems = new System.Collections.Generic.List<RuleManager.RuleItem>() { item };
            Assert.True(saver.SerializeData());

            // The loader is a separate manager, so every value checked below comes from the file,
            // not from memory.
            var loader = new RuleManager() { FileName = file };
            Assert.True(loader.DeserializeData());

            var got = loader.GetItem(7);
            Assert.Equal("温度", got.name);
            Assert.Equal(RuleManager.RuleItem.RuleMode.Relaxed, got.ruleMode);
            Assert.Equal(2, got.analyRules[0].byteCnt);
            Assert.True(got.analyRules[0].bSign);
            Assert.Equal(DataProcessingPlant.OperType.DIV, got.processingRules[0].operType);
            Assert.Equal(10, got.processingRules[0].b);
            File.Delete(file);
        }

        [Fact]
        public void BinderRefusesATypeThatIsNotAllowed()
        {
            string file = Path.GetTempFileName();
            using (var fs = new FileStream(file, FileMode.Create))
            {
                var bf = new BinaryFormatter();
                // Writes a bool followed by an ArrayList; the test expects DeserializeData to
                // refuse this content rather than load it.
                bf.Serialize(fs, true);
                bf.Serialize(fs, new ArrayList() { 1 });
            }
            var manager = new RuleManager() { FileName = file };
            var before = manager.RuleItems;

            Assert.False(manager.DeserializeData());
            // The same reference means a refused file leaves the existing RuleItems list in place.
            Assert.Same(before, manager.RuleItems);
            File.Delete(file);
        }
    }
}
