/*
 * Shifts a date by a signed number of months or days; a month shift then snaps to the first or
 * last day of the month it lands in.
 */
using System;

namespace DateFunctions
{
    public class DateFunctions
    {
        public static DateTime changeDate(DateTime dt, string partOfDate, int incrValue, bool isStart)
        {
            DateTime curDate = new DateTime(1900, 1, 1);
			int daysInMonth = 0;
            switch (partOfDate)
            {
                case "YEAR":
                    break;
				case "MONTH":
					// AddMonths clamps the day, and the snap follows: 31 Jan 2024 plus one month
					// gives 29 Feb, or 1 Feb when isStart is true.
					curDate = dt.AddMonths(incrValue);
					daysInMonth = DateTime.DaysInMonth(curDate.Year, curDate.Month);
					if (isStart)
					{
						curDate = new DateTime(curDate.Year, curDate.Month, 1);
					    break;
					}
					curDate = new DateTime(curDate.Year, curDate.Month, daysInMonth);
                    break;
                case "DAY":
                    curDate = dt.AddDays(incrValue);
                    break;
            }

            return curDate;
        }
    }
}
