using System;
using System.Globalization;

namespace ALDERIX.Core.Serialize
{
    public static class SerializeUtility
    {
        /// <summary>
        /// Returns value as a T: as it is when it already is one; numbers (JSON gives long or
        /// double) convert to any numeric type or enum. Anything else, null, or a number out of
        /// range gives defaultValue; strings and bools are never converted.
        /// </summary>
        public static T TryConvert<T>(object value, T defaultValue)
        {
            if (value is T result)
            {
                return result;
            }

            if (value == null || value is string || value is bool || !(value is IConvertible))
            {
                return defaultValue;
            }

            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);

            try
            {
                if (type.IsEnum)
                {
                    return (T)Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
                }

                TypeCode code = Type.GetTypeCode(type);

                if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                {
                    return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                }
            }
            catch (OverflowException)
            {
            }

            return defaultValue;
        }
    }
}
