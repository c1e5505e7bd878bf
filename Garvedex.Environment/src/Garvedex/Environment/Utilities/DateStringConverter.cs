/*
 * Converts date-time strings to DateTime values and back, using a format string that fixes the
 * order of day, month and year and the separator between them. Both public methods call
 * GetSeparator, then GetFormat, to classify the format into one of three orders. When parsing,
 * GetTime first cuts the colon-separated time out of the value, and the date that remains is split
 * on the same separator. When writing, the parts are joined in the chosen order, always followed
 * by a space and hour:minute:second.
 */
using System;
using System.Linq;

namespace Garvedex.Environment.Utilities
{
    public static class DateStringConverter
    {
        /// <summary>
        /// The three date orders GetFormat can recognise; the time is always handled separately as
        /// hour:minute:second.
        /// </summary>
        private enum GarvedexDateFormat { MONTH_DAY_YEAR, DAY_MONTH_YEAR, YEAR_MONTH_DAY }
        /// <summary>
        /// GetSeparator tries these in this order, so a format containing '-' anywhere uses '-'
        /// even if '/' or '.' also appear.
        /// </summary>
        private static char[] separators = new char[] { '-', '/', '.' };

        /// <summary>
        /// Converts any date to a Garvedex datetime object.
        /// </summary>
        /// <param name="val">The date you want to convert</param>
        /// <param name="format">The current format of the date you want to convert.</param>
        public static DateTime ToGarvedexDateTime(this string val, string format)
        {
            // The date in val is split with the separator found in format, so val must use that
            // same separator.
            var separator = GetSeparator(format);

            var time = GetTime(val);
            // Removing the time leaves a trailing space, as in "3/5/2021 "; int.Parse accepts
            // trailing whitespace, so the year still parses.
            val = val.Replace(time, "");

            // The time needs three colon-separated parts; with "7:4" there is no splitTime[2], and
            // an IndexOutOfRangeException is thrown.
            var splitTime = time.Split(':');
            var hour = int.Parse(splitTime[0]);
            var minute = int.Parse(splitTime[1]);
            var second = int.Parse(splitTime[2]);

            var splitDate = val.Split(separator);

            // Example: val "3/5/2021 7:4:9" with format "MM/dd/yyyy" gives splitDate
            // ["3","5","2021 "], and MONTH_DAY_YEAR builds new DateTime(2021, 3, 5, 7, 4, 9).
            switch (GetFormat(format, separator))
            {
                case GarvedexDateFormat.MONTH_DAY_YEAR:
                    return new DateTime(int.Parse(splitDate[2]), int.Parse(splitDate[0]), int.Parse(splitDate[1]), hour, minute, second);
                case GarvedexDateFormat.DAY_MONTH_YEAR:
                    return new DateTime(int.Parse(splitDate[2]), int.Parse(splitDate[1]), int.Parse(splitDate[0]), hour, minute, second);
                case GarvedexDateFormat.YEAR_MONTH_DAY:
                    return new DateTime(int.Parse(splitDate[0]), int.Parse(splitDate[1]), int.Parse(splitDate[2]), hour, minute, second);
            }

            return new DateTime(int.Parse(splitDate[0]), int.Parse(splitDate[1]), int.Parse(splitDate[2]), hour, minute, second);
        }
        /// <summary>
        /// Converts a Garvedex datetime object to string.
        /// </summary>
        /// <param name="date">The datetime object you want to convert.</param>
        /// <param name="format">The format you want the converted to be formatted as.</param>
        public static string ToGarvedexString(this DateTime date, string format)
        {
            // The separator from format goes between the date parts, while the time always uses
            // ':' and follows a single space.
            var separator = GetSeparator(format);
            switch (GetFormat(format, separator))
            {
                case GarvedexDateFormat.MONTH_DAY_YEAR:                    
                    // Parts are not zero-padded and the hour runs 0-23. For "MM/dd/yyyy", 5 March
                    // 2021 07:04:09 gives "3/5/2021 7:4:9", which ToGarvedexDateTime reads back.
                    return date.Month.ToString() + separator + date.Day.ToString() + separator + date.Year.ToString() + " " + date.Hour.ToString() + ":" + date.Minute.ToString() + ":" + date.Second.ToString();
                case GarvedexDateFormat.DAY_MONTH_YEAR:
                    return date.Day.ToString() + separator + date.Month.ToString() + separator + date.Year.ToString() + " " + date.Hour.ToString() + ":" + date.Minute.ToString() + ":" + date.Second.ToString();
                case GarvedexDateFormat.YEAR_MONTH_DAY:
                    return date.Year.ToString() + separator + date.Month.ToString() + separator + date.Day.ToString() + " " + date.Hour.ToString() + ":" + date.Minute.ToString() + ":" + date.Second.ToString();
                default:
                    throw new Exception("Unsupported Garvedex date format.");
            }
        }

        /// <summary>
        /// Each of the first three parts is tested only for containing a letter, ignoring case, and
        /// the cases are tried in order. In "yyyy-MM-dd HH:mm:ss" the time stays in the third part,
        /// "dd HH:mm:ss", but it still contains "d". A format with fewer than three parts throws
        /// when indexed.
        /// </summary>
        private static GarvedexDateFormat GetFormat(string format, char separator)
        {
            var split = format.Split(separator);
            if (split[0].ToLower().Contains("m") && split[1].ToLower().Contains("d") && split[2].ToLower().Contains("y"))
                return GarvedexDateFormat.MONTH_DAY_YEAR;
            else if (split[0].ToLower().Contains("d") && split[1].ToLower().Contains("m") && split[2].ToLower().Contains("y"))
                return GarvedexDateFormat.DAY_MONTH_YEAR;
            else if (split[0].ToLower().Contains("y") && split[1].ToLower().Contains("m") && split[2].ToLower().Contains("d"))
                return GarvedexDateFormat.YEAR_MONTH_DAY;

            throw new Exception("Unsupported Garvedex date format.");
        } 
        private static char GetSeparator(string format){
            foreach (var separator in separators)
                if (format.Contains(separator))
                    return separator;

            throw new Exception("Format separator not found");
        }
        /// <summary>
        /// The value must contain ':'; otherwise IndexOf returns -1 and Substring throws. Example:
        /// for "2021-03-05 07:04:09" the first ':' is at index 13, and the result is "07:04:09".
        /// </summary>
        private static string GetTime(string datetime){
            var index = datetime.IndexOf(':');

            var time = datetime.Substring(index, 1);
            // Walks left from the colon, prepending characters until it reaches a space or the
            // start of the string.
            for (var i = index - 1; i > -1; i--)
            {
                var val = datetime.Substring(i, 1);
                if (val.Equals(" "))
                {
                    break;
                }
                time = datetime.Substring(i, 1) + time;                
            }
            // Walks right, appending characters until it reaches a space or the end, so later
            // colons become part of the time.
            for (var i = index + 1; i < datetime.Length; i++)
            {
                var val = datetime.Substring(i, 1);
                if (val.Equals(" "))
                {
                    break;
                }
                time += datetime.Substring(i, 1);
            }
            
            return time;
        }
    }
}
