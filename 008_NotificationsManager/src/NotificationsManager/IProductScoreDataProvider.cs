/*
 * Product-score data source that ProductScoreNotificationCreator reads through;
 * MetricsDataProvider forwards each member to the static metrics library.
 */
using System;
using MetricsCSharp;

namespace NotificationsManager
{
    public interface IProductScoreDataProvider
    {
        long GetTotalPagesFromProductScore();

        bool CreateAndInitMonthlyMilestoneTable();

        bool NewMonthlyMilestone(DateTime date, long pages);

        DateTime GetLastMilestoneDate();

        long GetMonthlyAverage();

        MetricsCSharp.Metrics.MonthlyData GetMonthlyDataAndUpdateDB();
    }
}
