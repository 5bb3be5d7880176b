/*
 * Orders two values of T by the public instance members declared on T itself, properties first and
 * then fields, and returns the first nonzero CompareTo result.
 */
using System;
using System.Reflection;

namespace EvneRia.Core
{
    /// <summary>
    /// 对象帮助类
    /// </summary>
    public static class ObjectHelper<T>
    {
        public static int Compare(T x, T y)
        {
            Type t = typeof(T);
            PropertyInfo[] propertyinfos = t.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
            FieldInfo[] fieldinfos = t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
            int result = 0;
            foreach (PropertyInfo p in propertyinfos)
            {
                // A member is skipped when x's value is null or not IComparable, so the result is
                // 0 if every compared member is equal or none can be compared.
                IComparable xIc = p.GetValue(x, null) as IComparable;
                if (xIc == null) continue;
                object ypropertyvalue = p.GetValue(y, null);
                result = xIc.CompareTo(ypropertyvalue);
                if (result != 0) return result;
            }
            foreach (FieldInfo field in fieldinfos)
            {
                IComparable xIc = field.GetValue(x) as IComparable;
                if (xIc == null) continue;
                object yfieldvalue = field.GetValue(y);
                result = xIc.CompareTo(yfieldvalue);
                if (result != 0) return result;
            }
            return result;
        }
    }
}
