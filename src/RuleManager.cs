/*
 * Holds the list of saved rule sets and stores it in a binary file named RuleManager.obj in the
 * current directory. Each RuleItem bundles an id, a name, a strictness mode and two lists of
 * packet-analysis and processing rules. The constructor loads the file at once, so a new instance
 * starts with the last saved list, or with an empty list if loading fails. SerializeData writes
 * the strictRecvPack flag first and the list second, and DeserializeData reads them back in that
 * same order, passing every type name through RuleBinder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ChartForms
{
    public class RuleManager
    {
        /// <summary>
        /// Marked Serializable because BinaryFormatter writes whole RuleItem objects, including
        /// both rule lists, so the element types in those lists must be serializable as well.
        /// </summary>
        [Serializable]
        public class RuleItem
        {
            public enum RuleMode
            {
                Strict,     //封包規則 嚴格模式(接收到有訂封包規則規範時才會判斷是否通過)
                Relaxed     //封包規則 寬鬆模式(接收到有訂封包規則規範時都會判斷是否通過)
            }

            public int id;
            public String name;
            public RuleMode ruleMode;
            public List<PacketAnalyzer.AnalyRule> analyRules;
            public List<DataProcessingPlant.ProcessingRule> processingRules;

            public RuleItem()
            {
                // An id of -1 marks an item that has not been given an id yet; GetItem(-1) returns
                // the first such item.
                id = -1;
                ruleMode = RuleMode.Strict;
                analyRules = new List<PacketAnalyzer.AnalyRule>();
                processingRules = new List<DataProcessingPlant.ProcessingRule>();
            }
        }

        /// <summary>
        /// 限制還原時可建立的型別（規則文件與圖表數據文件共用）
        /// </summary>
        internal sealed class RuleBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves every type named in the stream. An unknown or refused type throws
            /// SerializationException, which stops DeserializeData and makes it return false.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("不允許的型別: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type and generic types by each type argument.
            /// Delegates are always refused. Types from this assembly are accepted, and from the
            /// core library only types in System and System.Collections.Generic are accepted. For
            /// example, List&lt;RuleItem&gt; passes because List is in System.Collections.Generic
            /// and RuleItem is in this assembly.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                // Delegates are refused both directly and through DelegateSerializationHolder, the
                // type BinaryFormatter uses to carry a delegate in the stream.
                if (typeof(Delegate).IsAssignableFrom(type) || type.FullName == "System.DelegateSerializationHolder")
                    return false;
                if (type.IsGenericType)
                {
                    foreach (Type arg in type.GetGenericArguments())
                    {
                        if (!IsAllowed(arg))
                            return false;
                    }
                }
                if (type.Assembly == typeof(RuleManager).Assembly)
                    return true;
                if (type.Assembly == typeof(object).Assembly)
                    return type.Namespace == "System" || type.Namespace == "System.Collections.Generic";
                return false;
            }
        }

        private List<RuleItem> ruleItems;
        public List<RuleItem> RuleItems
        {
            get { return ruleItems; }
            set { ruleItems = value; }
        }

        private String _fileName;
        public String FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Written to the file just before the rule list and read back from it in the same
        /// position.
        /// </summary>
        private bool strictRecvPack;    //嚴格收封包模式 【不持久化存放】 (只接收全部封包時才會呼叫處理單元處理)

        public RuleManager()
        {
            // The path is fixed from the working directory at construction time, so the file that
            // is loaded depends on where the process was started.
            _fileName = Environment.CurrentDirectory + "\\RuleManager.obj";
            ruleItems = new List<RuleItem>();

            //還原文件內容
            DeserializeData();
        }

        public void AddItem(RuleItem ruleItem)
        {
            ruleItems.Add(ruleItem);
        }

        public void RemoveItem(RuleItem ruleItem)
        {
            ruleItems.Remove(ruleItem);
        }

        /// <summary>
        /// Linear search that returns the first item whose id matches, or null when none does.
        /// </summary>
        public RuleItem GetItem(int id)
        {
            foreach (RuleItem item in ruleItems)
            {
                if (item.id == id)
                {
                    return item;
                }
            }
            return null;
        }

        public bool DeserializeData()
        {
            try
            {
                // FileMode.Open throws when the file is missing, so the catch returns false and
                // the empty list from the constructor stays. If the first read succeeds but the
                // second fails, strictRecvPack is already replaced while ruleItems keeps its old
                // value.
                using (FileStream fileStream = new FileStream(_fileName, FileMode.Open))
                {
                    BinaryFormatter df = new BinaryFormatter();
                    df.Binder = new RuleBinder();
                    strictRecvPack = (bool)df.Deserialize(fileStream);
                    ruleItems = (List<RuleItem>)df.Deserialize(fileStream);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool SerializeData()
        {
            try
            {
                // FileMode.Create truncates an existing file before writing. Any failure is
                // swallowed and reported only as false.
                using (FileStream fileStream = new FileStream(_fileName, FileMode.Create))
                {
                    BinaryFormatter df = new BinaryFormatter();
                    df.Serialize(fileStream, strictRecvPack);
                    df.Serialize(fileStream, ruleItems);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
