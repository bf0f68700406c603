/*
 * Marks an "unset" DateTime with a fixed sentinel, 1970-01-01 00:00 UTC, because DateTime is a
 * value type and cannot be null.
 */
using System;

namespace BizCardSecretary
{
    /// <summary>
    /// DateTimeに対する拡張メソッド定義用のクラス
    /// </summary>
    public class DateTimeUtl
    {
        static DateTime _nullValue = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Returns a new value equal to _nullValue, so callers can assign the sentinel without
        /// touching the shared field.
        /// </summary>
        public static DateTime CreateNullDateTime()
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        }
        
        /// <summary>
        /// nullかどうかを判定する
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool IsNullValue(DateTime dt)
        {
            // DateTime equality compares only ticks and ignores Kind, so a Local or Unspecified
            // value of 1970-01-01 00:00 also counts as null.
            return DateTime.Equals(dt, _nullValue);
        }
    }
}
