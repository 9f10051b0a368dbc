namespace ChartForms.RealChart
{
#if (!SILVERLIGHT)
    using System;
#else
#endif

    [Serializable]
    internal struct TChartData<T>
    {
        public T[][] m_arrData;  //[測定箇所][データ列]
        public UInt32 m_pushIdx;
        public T minValue;
        public T maxValue;
    };
}
