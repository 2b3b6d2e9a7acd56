using System;
using System.Globalization;

namespace LanteMex.Core.Common
{
    public static class ExtendUtils
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Converts the text to T; null, empty or unparsable text gives defaultValue. Dates are read in
        /// the current culture (as they are written), numbers in the current culture and then in the
        /// invariant one, e.g. "123.5" from JavaScript; a fraction is rounded for integer types.
        /// </summary>
        public static T IfNullOrEmpty<T>(this string value, T defaultValue)
        {
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            var text = value.Trim();
            var type = typeof(T);
            try
            {
                if (type == typeof(DateTime))
                {
                    DateTime date;
                    if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ||
                        DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    {
                        return (T)(object)date;
                    }
                }
                else if (type == typeof(bool))
                {
                    bool flag;
                    if (bool.TryParse(text, out flag))
                    {
                        return (T)(object)flag;
                    }
                }
                else
                {
                    decimal number;
                    if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) ||
                        decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        return (T)Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception)
            {
                // Out of range for T
            }
            return defaultValue;
        }

        public static string IfNullTrim(this string value)
        {
            return value == null ? "" : value.Trim();
        }

        public static T IfNull<T>(this object value, T defaultValue)
        {
            if (value == null)
            {
                return defaultValue;
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
