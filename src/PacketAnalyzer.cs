/*
 * Decodes packet payloads into a table of numbers. Each AnalyRule gives one field's width and
 * signedness, the rules in order make up one record, and m_byteCnt caches the record width. Analy
 * first checks that every packet holds whole records after offset and sizes outData to total
 * records by rule count. It then reads each record field by field with BinaryReader, which is
 * little-endian.
 */
using PlugInterface.PacketageCore;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ChartForms
{
    public class PacketAnalyzer
    {
        [Serializable]
        public class AnalyRule
        {
            public string name;
            public int byteCnt;
            public bool bSign;
        }
        private List<AnalyRule> m_listRule;
        /// <summary>
        /// Sum of every rule's byteCnt, kept in step by ClearRule, AddRule and SetRules.
        /// </summary>
        private int m_byteCnt;
        public PacketAnalyzer()
        {
            m_listRule = new List<AnalyRule>();
            m_byteCnt = 0;
        }
        public void ClearRule()
        {
            m_byteCnt = 0;
            m_listRule.Clear();
        }
        public void AddRule(AnalyRule rule)
        {
            m_byteCnt += rule.byteCnt;
            m_listRule.Add(rule);
        }
        public void SetRules(List<AnalyRule> rules)
        {
            m_byteCnt = 0;
            // Keeps the caller's list, so rules added to it later are not counted in m_byteCnt.
            m_listRule = rules;
            foreach (var rule in m_listRule)
                m_byteCnt += rule.byteCnt;
        }
        /// <summary>
        /// If the first pass fails, false is returned and outData is unchanged. A bad width found
        /// during reading returns false with outData partly filled.
        /// </summary>
        public bool Analy(PacketManager.Packetage[] arrPacketage, int offset, ref double[,] outData)
        {
            int rw = 0, col = m_listRule.Count;
            double value;
            foreach (var p in arrPacketage)
            {
                // Example: rules of 2 and 4 bytes give m_byteCnt 6, so with Header.Length 20 and
                // offset 2, cnt is 3 and 3*6+2 equals 20. A length of 21 would fail.
                int cnt = (p.Header.Length - offset) / this.m_byteCnt;
                if (cnt == 0 || p.Header.Length != cnt * this.m_byteCnt + offset)
                    return false;
                rw += cnt;
            }
            // An existing array is reused only when both dimensions match exactly.
            if (outData == null)
                outData = new double[rw, col];
            else if (outData.GetLength(0) != rw | outData.GetLength(1) != col)
                outData = new double[rw, col];

            rw = 0;
            foreach (var p in arrPacketage)
            {
                int len = p.Header.Length - offset;
                BinaryReader reader = new BinaryReader(new MemoryStream(p.PayLoad, offset, len));
                len /= m_byteCnt;
                for (int i = 0; i < len; ++i)
                {
                    int coll = 0;
                    foreach (var rule in m_listRule)
                    {
                        if (rule.bSign)
                        {
                            // Only widths 1, 2 and 4 are decoded.
                            if (rule.byteCnt == 1)
                                value = reader.ReadSByte();
                            else if (rule.byteCnt == 2)
                                value = reader.ReadInt16();
                            else if (rule.byteCnt == 4)
                                value = reader.ReadInt32();
                            else
                                return false;
                        }
                        else
                        {
                            if (rule.byteCnt == 1)
                                value = reader.ReadByte();
                            else if (rule.byteCnt == 2)
                                value = reader.ReadUInt16();
                            else if (rule.byteCnt == 4)
                                value = reader.ReadUInt32();
                            else
                                return false;
                        }
                        outData[rw, coll] = value;
                        coll++;
                    }
                    rw++;
                }
            }
            return true;
        }
    }
}
