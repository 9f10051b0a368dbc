/*
 * Derives a new table from the rows of an input table, with one output column for each stored
 * rule. Rules are gathered with AddRule or SetRules, and ClearRule empties them. Processing then
 * applies every rule to each input row in list order. Each rule combines two operands with +, -, *
 * or /.
 */
using System;
using System.Collections.Generic;

namespace ChartForms
{
    public class DataProcessingPlant
    {
        public enum OperType
        {
            [MicFunc.MyDescription("+")]
            ADD=0,
            [MicFunc.MyDescription("-")]
            SUB,
            [MicFunc.MyDescription("*")]
            MUL,
            [MicFunc.MyDescription("/")]
            DIV
        };
        [System.SerializableAttribute()]
        public class ProcessingRule
        {
            public string name;
            public bool isIdx_a;
            /// <summary>
            /// Used as a constant, or, when isIdx_a is set, as the column of the current row to
            /// read.
            /// </summary>
            public double a;            
            public OperType operType;
            public bool isIdx_b;
            public double b;
        };
        List<ProcessingRule> m_listRule;

        public DataProcessingPlant()
        {
            m_listRule = new List<ProcessingRule>();
        }

        public void ClearRule()
        {
            m_listRule.Clear();
        }

        public void AddRule(ProcessingRule rule)
        {
            this.m_listRule.Add(rule);
        }

        /// <summary>
        /// Keeps the caller's list object itself, so later changes to that list change the rules
        /// used.
        /// </summary>
        public void SetRules(List<ProcessingRule> rule)
        {
            m_listRule = rule;
        }

        public void Processing(double[,] oriData,ref double[,] outData)
        {
            int row = oriData.GetLength(0);
            int col = m_listRule.Count;
            // The caller's array is reused only when it already has one row per input row and one
            // column per rule.
            if (outData == null ||(row != outData.GetLength(0) || col != outData.GetLength(1)))
                outData = new double[row, col];

            double temp = 0.0;
            for (int i = 0; i < row; i++)
            {
                int cnt = 0;
                foreach (var item in m_listRule)
                {
                    double da = item.a;
                    double db = item.b;
                    if (item.isIdx_a)
                        da = oriData[i, (int)da];
                    if (item.isIdx_b)
                        db = oriData[i, (int)db];
                    switch (item.operType)
                    {
                        case OperType.SUB:
                            temp = da - db;
                            break;
                        case OperType.ADD:
                            temp = da + db;
                            break;
                        case OperType.DIV:
                            // Double division by zero yields infinity or NaN instead of throwing.
                            temp = da / db;
                            break;
                        case OperType.MUL:
                            temp = da * db;
                            break;
                        default:
                            temp = 0.0;break;
                    }
                    // The output column matches the rule's position in the list.
                    outData[i, cnt] = temp;
                    cnt++;
                }
            }
        }

    }
}
