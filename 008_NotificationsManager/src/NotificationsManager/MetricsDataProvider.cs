/*
 * Implements IProductScoreDataProvider by passing each call unchanged to the static
 * MetricsCSharp.Metrics methods. This gives ProductScoreNotificationCreator an instance it can
 * hold, and Notifications creates one for that purpose.
 */
using System;
using MetricsCSharp;

namespace NotificationsManager
{
    public class MetricsDataProvider : IProductScoreDataProvider
    {
        public long GetTotalPagesFromProductScore()
        {
            return MetricsCSharp.Metrics.GetTotalPagesFromProductScore();
        }

        public bool CreateAndInitMonthlyMilestoneTable()
        {
            return MetricsCSharp.Metrics.CreateAndInitMonthlyMilestoneTable();
        }

        public bool NewMonthlyMilestone(DateTime date, long pages)
        {
            return MetricsCSharp.Metrics.NewMonthlyMilestone(date, pages);
        }

        public DateTime GetLastMilestoneDate()
        {
            return MetricsCSharp.Metrics.GetLastMilestoneDate();
        }

        public long GetMonthlyAverage()
        {
            return MetricsCSharp.Metrics.GetMonthlyAverage();
        }

        /// <summary>
        /// Called on every monthly timer tick of ProductScoreNotificationCreator, which by default
        /// is hourly after a three-minute delay, so any database work in the library runs at that
        /// rate.
        /// </summary>
        public MetricsCSharp.Metrics.MonthlyData GetMonthlyDataAndUpdateDB()
        {
            return MetricsCSharp.Metrics.GetMonthlyDataAndUpdateDB();
        }
    }
}
