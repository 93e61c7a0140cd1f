/*
 * Every value lives in one int-keyed dictionary, so a member of T, its number and its name all
 * reach the same entry through KeyOf. Each typed read goes Get, then one As helper that converts
 * whatever was stored, reading text with the invariant culture. SetVal stores the value as it is
 * and replaces any earlier one under that key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AnyPlay
{
    /// <summary>
    /// One record of an enum-keyed table (filled by PropertyLoader, values as the table's text) or
    /// a set of dynamic properties (filled by SetVal, values of any type). A key is a member of T,
    /// its numeric value, or the member's name. Reading a key that holds nothing gives 0, an empty
    /// string, null (ToMultiString) or default (ToVal).
    /// </summary>
    public class Property<T>
    {
        private Dictionary<int, object> m_dicVal = new Dictionary<int, object>();

        /// <summary>
        /// A string is read as a member name and parsed with Enum.Parse, which throws for a name T
        /// lacks. Any other key goes through Convert.ToInt32, which turns a boxed enum member into
        /// its number. So for a member Hp = 3, both "Hp" and 3 give 3.
        /// </summary>
        private static int KeyOf(object key)
        {
            string strName = key as string;
            if (strName != null)
                return Convert.ToInt32(Enum.Parse(typeof(T), strName));
            return Convert.ToInt32(key);
        }

        private object Get(object key)
        {
            object val;
            m_dicVal.TryGetValue(KeyOf(key), out val);
            return val;
        }

        /// <summary>
        /// Text that is not a whole number is parsed as a float and truncated: "2.7" gives 2.
        /// Unparsable text gives 0, because AsFloat returns 0 then. Floating values are cast rather
        /// than passed to Convert.ToInt32, so they truncate instead of rounding (2.5 and 3.5 give 2
        /// and 3, not 2 and 4).
        /// </summary>
        private static int AsInt(object val)
        {
            if (val == null) return 0;
            string str = val as string;
            if (str != null)
            {
                int n;
                if (int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
                return (int)AsFloat(str);
            }
            if (val is float || val is double) return (int)Convert.ToDouble(val);
            return Convert.ToInt32(val);
        }

        /// <summary>
        /// Works the same way as AsInt, with a 64-bit result.
        /// </summary>
        private static long AsLong(object val)
        {
            if (val == null) return 0;
            string str = val as string;
            if (str != null)
            {
                long n;
                if (long.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
                return (long)AsFloat(str);
            }
            if (val is float || val is double) return (long)Convert.ToDouble(val);
            return Convert.ToInt64(val);
        }

        private static float AsFloat(object val)
        {
            if (val == null) return 0;
            string str = val as string;
            if (str != null)
            {
                float f;
                // The TryParse result is ignored on purpose, since a failed parse leaves f at 0.
                float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
                return f;
            }
            return Convert.ToSingle(val);
        }

        private static string AsString(object val)
        {
            if (val == null) return string.Empty;
            return Convert.ToString(val, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// StringSplitOptions.None keeps empty pieces, so "a&amp;&amp;b" split at "&amp;" gives a,
        /// "", b. An empty value gives one empty element, not an empty array.
        /// </summary>
        private static string[] AsMultiString(object val, string strSeparator)
        {
            if (val == null) return null;
            return AsString(val).Split(new string[] { strSeparator }, StringSplitOptions.None);
        }

        /// <summary>
        /// A value that already is a V is returned first, so objects stored by SetVal come back
        /// unchanged. An enum is parsed from text by member name, and built from a number through
        /// AsLong. Other IConvertible targets, such as bool or double, go through
        /// Convert.ChangeType. Anything else gives default.
        /// </summary>
        private static V AsVal<V>(object val)
        {
            if (val == null) return default(V);
            if (val is V) return (V)val;
            Type type = typeof(V);
            if (type == typeof(int)) return (V)(object)AsInt(val);
            if (type == typeof(long)) return (V)(object)AsLong(val);
            if (type == typeof(float)) return (V)(object)AsFloat(val);
            if (type == typeof(string)) return (V)(object)AsString(val);
            if (type.IsEnum)
            {
                string str = val as string;
                if (str != null) return (V)Enum.Parse(type, str);
                return (V)Enum.ToObject(type, AsLong(val));
            }
            if (val is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                return (V)Convert.ChangeType(val, type, CultureInfo.InvariantCulture);
            return default(V);
        }

        public int ToInt(T key) { return AsInt(Get(key)); }
        public int ToInt(int key) { return AsInt(Get(key)); }
        public int ToInt(string key) { return AsInt(Get(key)); }

        public long ToLong(T key) { return AsLong(Get(key)); }
        public long ToLong(int key) { return AsLong(Get(key)); }

        public float ToFloat(T key) { return AsFloat(Get(key)); }
        public float ToFloat(int key) { return AsFloat(Get(key)); }
        public float ToFloat(string key) { return AsFloat(Get(key)); }

        public string ToString(T key) { return AsString(Get(key)); }
        public string ToString(int key) { return AsString(Get(key)); }
        public string ToString(string key) { return AsString(Get(key)); }
        /// <summary>
        /// Any key type works here, since Get hands it to KeyOf: a string as a name, anything else
        /// through Convert.ToInt32.
        /// </summary>
        public string ToString<K>(K key) { return AsString(Get(key)); }

        /// <summary>
        /// The value split at every separator ("a&amp;b" with "&amp;" gives a, b); null when the
        /// key holds nothing.
        /// </summary>
        public string[] ToMultiString(T key, string strSeparator) { return AsMultiString(Get(key), strSeparator); }
        public string[] ToMultiString(int key, string strSeparator) { return AsMultiString(Get(key), strSeparator); }

        /// <summary>
        /// The stored value as V: itself when it is a V, else converted (numbers, enums, text).
        /// </summary>
        public V ToVal<V>(T key) { return AsVal<V>(Get(key)); }
        public V ToVal<V>(int key) { return AsVal<V>(Get(key)); }
        public V ToVal<V>(string key) { return AsVal<V>(Get(key)); }

        public void SetVal<V>(T key, V val) { m_dicVal[KeyOf(key)] = val; }
        /// <summary>
        /// The int is used as the key directly, without being checked against T, so keys that name
        /// no member can be stored and read back.
        /// </summary>
        public void SetVal<V>(int key, V val) { m_dicVal[key] = val; }
        public void SetVal<V>(string key, V val) { m_dicVal[KeyOf(key)] = val; }
    }
}
