using System;

namespace PhotoFinaleCore
{
	/// <summary>
	/// A point in time as the licence check stores it: the year counted from 1990, month and day.
	/// </summary>
	public class DateTimeWrapper
	{
		private DateTime dateTime;

		public DateTimeWrapper(DateTime dateTime)
		{
			this.dateTime = dateTime;
		}

		/// <summary>
		/// Builds a date from the stored stamp. An empty time means midnight. Components out of
		/// range (a corrupt stamp) are clamped into range.
		/// </summary>
		public DateTimeWrapper(int yearMinus1990, int month, int day, string time)
		{
			int year = Math.Max(1, Math.Min(9999, yearMinus1990 + 1990));
			month = Math.Max(1, Math.Min(12, month));
			day = Math.Max(1, Math.Min(DateTime.DaysInMonth(year, month), day));
			DateTime date = new DateTime(year, month, day);
			if (time != null && time != "")
				date = date + TimeSpan.Parse(time);
			this.dateTime = date;
		}

		public static DateTimeWrapper Now
		{
			get { return new DateTimeWrapper(DateTime.Now); }
		}

		public long Ticks
		{
			get { return dateTime.Ticks; }
		}

		public int Day
		{
			get { return dateTime.Day; }
		}

		public int Month
		{
			get { return dateTime.Month; }
		}

		public int YearMinus1990
		{
			get { return dateTime.Year - 1990; }
		}

		public static int Compare(DateTimeWrapper a, DateTimeWrapper b)
		{
			return DateTime.Compare(a.dateTime, b.dateTime);
		}
	}
}
