/*
 * Exposes functions of the native metrics.dll to managed code through P/Invoke, for recording
 * events and keeping monthly page-count milestones. Milestone dates cross the boundary as Unix
 * seconds: the wrappers convert DateTime ticks to seconds on the way in and back again on the way
 * out. WelvitorVersion holds the version as numbers and matching strings.
 */
using System;
using System.Runtime.InteropServices;

class WelvitorVersion
{
	public const int MAJOR = 13;
	public const int MINOR = 13;
	public const int PATCH = 2;
	public const int BUILD = 242;

	public const string MAJOR_STRING = "13";
	public const string MINOR_STRING = "13";
	public const string PATCH_STRING = "2";
	public const string BUILD_STRING = "242";
	public const string STRING = "13.13.2.242";
}

namespace MetricsCSharp
{
	public class Metrics
	{
		private const string dll = "metrics.dll";

		[DllImport(dll)]
		public static extern void RecordEvent_FromSTA(string install_source, string language, string event_name, 
			string license_status, string license_id, string context);

		[DllImport(dll, EntryPoint = "get_total_pages_from_product_score")]
		public static extern int GetTotalPagesFromProductScore();

		[DllImport(dll, EntryPoint = "create_and_init_monthly_milestone_table")]
		public static extern bool CreateAndInitMonthlyMilestoneTable();

		[DllImport(dll, EntryPoint = "get_monthly_average")]
		public static extern int GetMonthlyAverage();

		public struct MonthlyData
		{
			public long this_month_start_date;
			public int last_month_pages;
			public int this_month_pages;
		}
		[DllImport(dll, EntryPoint = "execute_monthly_calc")]
		public static extern MonthlyData GetMonthlyDataAndUpdateDB();

		[DllImport(dll)]
		private static extern bool new_monthly_milestone(long date_ticks, long pages);
		[DllImport(dll)]
		private static extern long get_last_milestone_date();

		public static bool NewMonthlyMilestone(System.DateTime date, long pages)
		{
			// Date drops the time of day, so the milestone is stored as midnight, passed as whole
			// seconds since 1970-01-01.
			return new_monthly_milestone(TicksTimeToSecondsTime(date.Date.Ticks), pages);
		}

		public static System.DateTime GetLastMilestoneDate()
		{
			long date = get_last_milestone_date();
			// A returned 0 is read as no milestone and yields the default DateTime, 0001-01-01;
			// any other value is converted from seconds back to ticks.
			if (date != 0) return new System.DateTime(SecondsTimeToTicksTime(date));
			return new System.DateTime();
		}

		/// <summary>
		/// Ticks from 0001-01-01 to 1970-01-01, the Unix epoch.
		/// </summary>
		private const long unixEpochTicks = 621355968000000000;
		/// <summary>
		/// One tick is 100 ns, so 10,000,000 ticks make a second.
		/// </summary>
		private const long ticksPerSecond = 10000000;
		private static long TicksTimeToSecondsTime(long ticks)
		{
			// Example: 1970-01-02 is unixEpochTicks plus 864,000,000,000 ticks, which gives 86,400
			// seconds; integer division drops any sub-second ticks.
			return (ticks - unixEpochTicks) / ticksPerSecond;
		}
		public static long SecondsTimeToTicksTime(long time)
		{
			return time * ticksPerSecond + unixEpochTicks;
		}
	}

}
