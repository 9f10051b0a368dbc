/*
 * Stores an append-only series of comparable values in pages of 65536 elements and tracks the
 * running minimum and maximum as values are pushed. An index splits into a page number (the bits
 * above 16) and an offset (the low 16 bits). Push allocates a page whenever the offset is 0, and
 * Get and the range enumerator read through the same split. The data can be written to a stream
 * with a BinaryFormatter and read back. On reading, the formatter may only bind to the stored
 * structure, the page arrays and the element type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ChartForms.RealChart
{
    public class ChartData<T> where T : IComparable
    {
        /// <summary>
        /// PAGE_SIZE is 1 &lt;&lt; PAGE_BITS and PAGE_MASK is PAGE_SIZE - 1, so the three must
        /// change together. For example, index 70000 maps to page 70000 &gt;&gt; 16 = 1 and offset
        /// 70000 &amp; 65535 = 4464.
        /// </summary>
        private const int PAGE_BITS = 16;
        private const uint PAGE_SIZE = 65536;
        private const uint PAGE_MASK = 65535;
        /// <summary>
        /// The outer array has PAGE_SIZE slots, enough for 65536 pages of 65536 values. Pages are
        /// created by Push or put back by Deserialize.
        /// </summary>
        private T[][] m_arrData;//页表，每一个元素是一个序列页
        /// <summary>
        /// Holds the number of values pushed, which is also the index the next Push writes to.
        /// </summary>
        private volatile uint m_pushIdx;

        private T maxValue;
        private T minValue;

        //获得最大值
        public T MaxValue { get { return maxValue; } }

        //获得最小值
        public T MinValue { get { return minValue; } }
        public ChartData()
        {
            Reset();
        }

        #region 序列化
        //序列化
        public void Serialize(FileStream fileStream, BinaryFormatter bf)
        {
            TChartData<T> tChartData;
            tChartData.m_pushIdx = m_pushIdx;
            tChartData.maxValue = maxValue;
            tChartData.minValue = minValue;

            // Holds the page count plus the tail page: for 70000 values it is (70000 >> 16) + 1 =
            // 2 pages.
            uint pageCount = GetHighIdx(m_pushIdx) + 1;//包括只有一个元素点的尾页

            tChartData.m_arrData =  new T[pageCount][];
            for (int i = 0; i < pageCount; i++ )
            {
                // Page arrays are placed into the structure by reference, without copying their
                // elements.
                tChartData.m_arrData[i] = m_arrData[i];
            }

            bf.Serialize(fileStream, tChartData);
        }

        //反序列化
        public void Deserialize(FileStream fileStream, BinaryFormatter bf)
        {
            // Reset comes first so every page slot beyond those read back is empty.
            this.Reset();

            // The binder holds for this object only: the caller's formatter reads other types next.
            SerializationBinder callerBinder = bf.Binder;
            bf.Binder = new ChartDataBinder();
            TChartData<T> tChartData = (TChartData<T>)bf.Deserialize(fileStream);
            bf.Binder = callerBinder;
            int index = 0;
            // Restored pages go back into the page table in order, starting at page 0.
            foreach (T[] pt in tChartData.m_arrData)
            {
                m_arrData[index] = pt;
                index++;
            }
            this.m_pushIdx = tChartData.m_pushIdx;
            this.minValue = tChartData.minValue;
            this.maxValue = tChartData.maxValue;
        }

        //只允许反序列化数据本身的类型
        private sealed class ChartDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the requested name and accepts it only if it is exactly the structure,
                // the page table, a page or the element type. Any other type stops deserialization
                // with a SerializationException.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == typeof(TChartData<T>) || type == typeof(T[][]) || type == typeof(T[]) || type == typeof(T))
                    return type;
                throw new SerializationException("不允许的类型: " + typeName);
            }
        }
        #endregion

        private uint GetHighIdx(uint idx)
        {
            return idx >> PAGE_BITS;
        }

        private uint GetLowIdx(uint idx)
        {
            return idx & PAGE_MASK;
        }

        public uint GetCount()
        {
            return m_pushIdx;
        }

        /// <summary>
        /// Appends at m_pushIdx. The first value seeds both extremes, so the defaults left by Reset
        /// never take part in comparisons. Min and max are then updated with CompareTo before the
        /// cursor moves on.
        /// </summary>
        public void Push(T data)
        {
            //如果是第一个值，则重设maxValue和minValue
            if(m_pushIdx==0)
                maxValue = minValue = data;

            //取出m_pushIdx的高位部分和低位部分
            uint high = GetHighIdx(m_pushIdx);
            uint low = GetLowIdx(m_pushIdx);

            //开辟一页或者读一页
            T[] pData = null;
            // An offset of 0 means this index opens a new page; for example, the value at index
            // 65536 creates page 1.
            if (low == 0)
            {
                pData = new T[PAGE_SIZE];
                m_arrData[high] = pData;
            }
            else
                pData = m_arrData[high];
            
            //在该页偏移为low处赋值
            pData[low] = data;

            //更新最大最小值
            if (minValue.CompareTo(data) > 0)
                minValue = data;
            if (maxValue.CompareTo(data) < 0)
                maxValue = data;

            //游标后移
            m_pushIdx++;
        }

        public T Get(uint idx)
        {
            //取出idx的高位部分和低位部分
            uint high = GetHighIdx(idx);
            uint low = GetLowIdx(idx);
            return m_arrData[high][low];
        }
        public void Reset()
        {
 	        // Drops every page at once by allocating a fresh page table. The extremes return to
 	        // default(T) until the next Push seeds them.
 	        m_arrData = new T[PAGE_SIZE][];
            m_pushIdx = 0;
            minValue = default(T);
            maxValue = default(T);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return GetEnumerator(0,m_pushIdx-1);
        }

        /// <summary>
        /// Yields values from idxStart to idxEnd inclusive, lazily, in three steps: the rest of the
        /// first page when the range starts mid-page, then whole pages while at least 65536 values
        /// remain, then a partial tail. For example, start 65530 and end 131080 give 65551 values:
        /// 6 from page 0, all of page 1, then 9 from page 2.
        /// </summary>
        public IEnumerator<T> GetEnumerator(uint idxStart, uint idxEnd)
        {
            uint dealRows = idxEnd - idxStart +1;//要处理的元素总数

            //idx起点坐标 -> arrData中的偏移，
            uint idxHigh = GetHighIdx(idxStart);
            uint idxLow = GetLowIdx(idxStart);

            //获取第一段
            T[] pData = m_arrData[idxHigh];

            if (idxLow != 0)//如果不是从第0个开始，则先补齐到当前页末尾
            {
                uint makeUpCnt = PAGE_SIZE - idxLow;
                if (makeUpCnt > dealRows)
                    makeUpCnt = dealRows;

                for (uint i = idxLow; i < idxLow + makeUpCnt; i++)
                    yield return pData[i];

                //更新
                dealRows -= makeUpCnt;
                idxHigh++;
            }

            // dealRows >> 16 is non-zero exactly when at least PAGE_SIZE values are still to be
            // yielded.
            while (dealRows >> PAGE_BITS != 0)
            {
                //维护剩余要处理的行数
                dealRows -= PAGE_SIZE;

                //计算出idx对应的高位
                pData = m_arrData[idxHigh];
                foreach (T v in pData)
                {
                    yield return v;
                }

                //更新下一段
                idxHigh++;
            }

            //尾部
            if (dealRows != 0)//防止结尾是空页而出现错误的引用
            {
                pData = m_arrData[idxHigh];
                for (uint i = 0; i < dealRows; i++)
                    yield return pData[i];
            }
        }
    }
}
