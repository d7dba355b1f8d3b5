// Stand-in for the Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices) that UnityScript-converted code calls:
// dynamic coercion, equality and unboxing.
using System;

namespace Boo.Lang.Runtime
{
    /// <summary>
    /// Coerce passes null and values that already fit straight through and converts enums through
    /// Int64; EqualityOperator compares non-string IConvertible values as doubles, so 1 equals
    /// 1.0f.
    /// </summary>
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value))
                return value;
            if (toType.IsEnum)
                return Enum.ToObject(toType, Convert.ToInt64(value));
            return Convert.ChangeType(value, toType);
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null)
                return lhs == rhs;
            if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        public static int UnboxInt32(object value)
        {
            return Convert.ToInt32(value);
        }

        public static float UnboxSingle(object value)
        {
            return Convert.ToSingle(value);
        }

        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }
    }
}
