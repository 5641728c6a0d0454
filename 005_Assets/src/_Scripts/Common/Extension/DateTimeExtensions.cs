/*
 * Extension methods that find the next or the most recent date falling on a given weekday, with
 * the time part removed.
 */
using System;

public static class DateTimeExtensions {
    /// <summary>
    /// 次の週の最初の日。
    /// ※既に指定時刻が同じ日付の場合は、1週間後の日付になる。
    /// </summary>
    public static DateTime StartOfNextWeek(this DateTime dt, DayOfWeek startOfWeek) {
        // Example: Friday with a Monday start gives diff 4, so 7 - 4 = 3 days ahead; Wednesday
        // with a Friday start gives 2 days ahead.
        int diff = dt.DayOfWeek - startOfWeek;
        if (diff < 0) {
            diff = -diff;
        } else {
            diff = 7 - diff;
        }
        return dt.AddDays(diff).Date;

    }

    /// <summary>
    /// 当日以前で、指定した曜日に当たる最も近い日付。
    /// (当日が指定した曜日の場合は、当日の日付)
    /// </summary>
    public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek) {
        // Example: Monday with a Wednesday start gives -2, then 5, which goes back 5 days to the
        // previous Wednesday.
        int diff = dt.DayOfWeek - startOfWeek;
        if (diff < 0) {
            diff += 7;
        }
        return dt.AddDays(-1 * diff).Date;
    }
}
