/*
 * Checks PacketManager using frames built by Frame. Each test puts bytes with Put and pulls groups
 * with GetFullPacketage and a pool of open groups. It then asserts the packets returned, the pool
 * left behind and the RightCnt and ErrorCnt counters. One test also passes the groups through
 * PacketAnalyzer and DataProcessingPlant to get chart values.
 */
using System.Collections.Generic;
using System.Linq;
using ChartForms;
using PlugInterface.PacketageCore;
using Xunit;

namespace ChartForms.Tests
{
    public class PacketTests
    {
        /// <summary>
        /// 按README的帧格式组一帧
        /// </summary>
        internal static byte[] Frame(int id, bool user, int index, bool last, params byte[] payload)
        {
            // Builds the head, the ID byte with bit 7 as User, the index byte with bit 7 as last,
            // then the length. For example, Frame(2, false, 0, true, 7) gives AA 02 80 01 07 8A.
            var frame = new List<byte> { 0xAA, (byte)(id | (user ? 0x80 : 0)), (byte)(index | (last ? 0x80 : 0)), (byte)payload.Length };
            frame.AddRange(payload);
            // The checksum is the low 8 bits of the sum of every byte after the head: 2 + 0x80 + 1
            // + 7 = 138 = 0x8A.
            frame.Add((byte)frame.Skip(1).Sum(b => b));
            return frame.ToArray();
        }

        static PacketManager.Packetage[] Feed(PacketManager manager, List<PacketManager.PacketageEx> pool, params byte[][] frames)
        {
            byte[] bytes = frames.SelectMany(f => f).ToArray();
            Assert.True(manager.Put(bytes, bytes.Length));
            // Returns only the first completed group; tests call again to get any later one.
            return manager.GetFullPacketage(pool);
        }

        [Fact]
        public void BytesToChartValues_AsThreadWorkJoinsThem()
        {
            // 字段：u8, s16；图表：src[0] + src[1]，src[1] * 2
            var item = new RuleManager.RuleItem() { id = 3, name = "t" };
            // Each row is 3 bytes, a u8 then an s16. The expected values read the s16 low byte
            // first, so 0x10 0x00 is 16 and 0xFF 0xFF is -1.
            item.analyRules.Add(new PacketAnalyzer.AnalyRule() { name = "a", byteCnt = 1, bSign = false });
            item.analyRules.Add(new PacketAnalyzer.AnalyRule() { name = "b", byteCnt = 2, bSign = true });
            item.processingRules.Add(new DataProcessingPlant.ProcessingRule() { name = "sum", isIdx_a = true, a = 0, operType = DataProcessingPlant.OperType.ADD, isIdx_b = true, b = 1 });
            item.processingRules.Add(new DataProcessingPlant.ProcessingRule() { name = "dbl", isIdx_a = true, a = 1, operType = DataProcessingPlant.OperType.MUL, isIdx_b = false, b = 2 });

            // 第一组两包，每包两行；第二组一包两行
            byte[] bytes = Frame(3, false, 0, false, 1, 0x10, 0x00, 2, 0xFF, 0xFF)
                .Concat(Frame(3, false, 1, true, 3, 0x00, 0x01, 4, 0x05, 0x00))
                .Concat(Frame(3, false, 0, true, 200, 0x9C, 0xFF, 0, 0, 0)).ToArray();

            var manager = new PacketManager();
            var pool = new List<PacketManager.PacketageEx>();
            var analyzer = new PacketAnalyzer();
            var plant = new DataProcessingPlant();
            double[,] analyResult = null, processResult = null;
            var results = new List<double[,]>();
            // 像插件一样分块写入，每块之后取完整的组
            for (int pos = 0; pos < bytes.Length; pos += 7)
            {
                // Each frame is 11 bytes, so 7-byte chunks split frames and most calls see only
                // part of one; the 33 bytes arrive as chunks of 7, 7, 7, 7 and 5.
                byte[] chunk = bytes.Skip(pos).Take(7).ToArray();
                Assert.True(manager.Put(chunk, chunk.Length));
                PacketManager.Packetage[] arr;
                // Loops until null, since one call returns at most one group.
                while ((arr = manager.GetFullPacketage(pool)) != null)
                {
                    Assert.Equal(item.id, arr[0].Header.ID);
                    analyzer.SetRules(item.analyRules);
                    Assert.True(analyzer.Analy(arr, 0, ref analyResult));
                    plant.SetRules(item.processingRules);
                    plant.Processing(analyResult, ref processResult);
                    // Keeps a copy, because processResult is passed by ref into the next
                    // Processing call.
                    results.Add((double[,])processResult.Clone());
                }
            }

            Assert.Equal(2, results.Count);
            // Group 1 holds rows from packet 0 and then packet 1. Inputs 3 and 256 give 259 and
            // 512; inputs 4 and 5 give 9 and 10.
            Assert.Equal(new double[,] { { 17, 32 }, { 1, -2 }, { 259, 512 }, { 9, 10 } }, results[0]);
            // In group 2, 200 plus -100 (from 0x9C 0xFF) gives 100, and -100 * 2 gives -200; the
            // zero row gives 0 and 0.
            Assert.Equal(new double[,] { { 100, -200 }, { 0, 0 } }, results[1]);
            // Three frames arrived, all with good checksums.
            Assert.Equal(3u, manager.RightCnt);
            Assert.Equal(0u, manager.ErrorCnt);
        }

        [Fact]
        public void BadChecksum_CountsErrorAndFindsTheNextFrame()
        {
            var manager = new PacketManager();
            var pool = new List<PacketManager.PacketageEx>();
            byte[] bad = Frame(1, false, 0, true, 9, 9);
            // Changing only the checksum byte breaks the sum. No other byte of this frame is 0xAA,
            // so the search moves on to the next frame.
            bad[bad.Length - 1]++;

            // The bytes 00 55 before the first head are dropped as junk and count no error.
            var arr = Feed(manager, pool, new byte[] { 0x00, 0x55 }, bad, Frame(2, false, 0, true, 7));

            Assert.Single(arr);
            Assert.Equal(2, arr[0].Header.ID);
            Assert.Equal(new byte[] { 7 }, arr[0].PayLoad);
            Assert.Equal(1u, manager.ErrorCnt);
            Assert.Equal(1u, manager.RightCnt);
            // The first call emptied the buffer, so nothing is left.
            Assert.Null(manager.GetFullPacketage(pool));

            // Clear resets both counters as well as the buffer.
            manager.Clear();
            Assert.Equal(0u, manager.ErrorCnt);
            Assert.Equal(0u, manager.RightCnt);
        }

        [Fact]
        public void LostPacket_StrictDropsTheGroup_RelaxedKeepsWhatArrived()
        {
            var strict = new PacketManager() { Strict = true };
            var pool = new List<PacketManager.PacketageEx>();
            // Index 2 after index 0 marks the strict group broken. Its last packet then ends the
            // group, which yields null and leaves the pool empty.
            Assert.Null(Feed(strict, pool, Frame(4, false, 0, false, 1), Frame(4, false, 2, true, 3)));
            Assert.Equal(1u, strict.ErrorCnt);
            Assert.Empty(pool);

            // 新的序号0丢弃未收完的组
            Assert.Null(Feed(strict, pool, Frame(4, false, 0, false, 1), Frame(4, false, 0, false, 5)));
            // The second index 0 dropped the open group and counted one more error; its packet 5
            // starts a new group.
            Assert.Equal(2u, strict.ErrorCnt);
            var arr = Feed(strict, pool, Frame(4, false, 1, true, 6));
            // Index 1 follows index 0, so this group completes unbroken.
            Assert.Equal(new byte[] { 5, 6 }, arr.Select(p => p.PayLoad[0]));

            var relaxed = new PacketManager();
            pool = new List<PacketManager.PacketageEx>();
            arr = Feed(relaxed, pool, Frame(4, false, 0, false, 1), Frame(4, false, 2, true, 3));
            // Relaxed mode keeps the gap: indexes 0 and 2 come back and no error is counted.
            Assert.Equal(new[] { 0, 2 }, arr.Select(p => p.Header.Index));
            Assert.Equal(0u, relaxed.ErrorCnt);
        }

        [Fact]
        public void UserFlag_IsReadFromTheIdByte_AndKeepsItsOwnGroup()
        {
            var manager = new PacketManager();
            var pool = new List<PacketManager.PacketageEx>();
            // The same ID 5, with and without User, forms two separate open groups.
            Assert.Null(Feed(manager, pool, Frame(5, false, 0, false, 1), Frame(5, true, 0, false, 2)));

            var arr = Feed(manager, pool, Frame(5, true, 1, true, 3));
            Assert.True(arr[0].Header.User);
            Assert.Equal(5, arr[0].Header.ID);
            Assert.Equal(new byte[] { 2, 3 }, arr.Select(p => p.PayLoad[0]));
            // Only the User group was completed; the non-User group with payload 1 stays in the
            // pool.
            Assert.Single(pool);
        }

        [Fact]
        public void Put_RefusesWhatWouldPassOneMiB()
        {
            var manager = new PacketManager();
            byte[] big = new byte[1024 * 1024];
            // Exactly 1 MiB fits, because Put refuses only when the total would exceed it; one
            // more byte is then refused.
            Assert.True(manager.Put(big, big.Length));
            Assert.False(manager.Put(new byte[1], 1));
        }
    }
}
