/*
 * Turns an enum value into display text taken from a MyDescription attribute on its member,
 * falling back to the member name, and pairs a display text with an integer value in ItemIntValue,
 * whose ToString returns only the text.
 */
using System;
using System.Windows.Forms;

namespace ChartForms
{
    class MicFunc
    {
        public class MyDescription : Attribute
        {
            public string Text;
            public MyDescription(string text)
            {
                this.Text = text;
            }
        }
        /// <summary>
        /// Looks up the member whose name is the value's ToString; for an undefined number such as
        /// 5, no member matches and "5" itself is returned.
        /// </summary>
        public static string GetDescription(Enum en)
        {
            System.Reflection.MemberInfo[] memInfo = en.GetType().GetMember(en.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(MyDescription), false);
                if (attrs != null && attrs.Length > 0)
                    return ((MyDescription)attrs[0]).Text;
            }
            return en.ToString();
        }
        public class ItemIntValue
        {
            private int _value;
            private string _text;
            public int Value
            {
                get { return _value; }
            }
            public string Text
            {
                get { return _text; }
            }
            public ItemIntValue(string text, int value)
            {
                _text = text;
                _value = value;
            }
            public override string ToString()
            {
                return _text;
            }
        }
    }
}
