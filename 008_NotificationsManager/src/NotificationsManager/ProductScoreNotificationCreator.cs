/*
 * Runs two timers that add product-score notifications. The milestone timer starts after 120
 * seconds and repeats every 120 seconds. The monthly timer starts after 180 seconds and repeats
 * every 3600 seconds. Each has its own configuration key passed to TimerOptions. The milestone
 * callback adds the highest milestone reached, plus a fixed started message once any pages exist.
 * The monthly callback adds a summary keyed by the month's start date. Notifications.Add drops
 * duplicate Ids, so ticks add something only when the milestone, the page counts or the month
 * change.
 */
using System.Threading;

namespace NotificationsManager
{
    public class ProductScoreNotificationCreator
    {
        private Notifications notifications;
        private Timer milestoneNotificationTimer;
        private Timer monthlyNotificationTimer;
        private AppDataStorage.JsonFile configurationFile;
        private IProductScoreDataProvider productScoreDataProvider;

        public ProductScoreNotificationCreator(Notifications notifications,
            AppDataStorage.JsonFile configurationFile, IProductScoreDataProvider productScoreDataProvider)
        {
            this.configurationFile = configurationFile;
            this.productScoreDataProvider = productScoreDataProvider;
            this.notifications = notifications;

            AppDataStorage.TimerOptions milestonesTimerOptions = GetNotificationTimerOptions(
                "milestones_notification_timer",
                120,
                120);
            AppDataStorage.TimerOptions monthlyTimerOptions = GetNotificationTimerOptions(
                "monthly_notification_timer",
                180,
                3600);

            SetNotificationTimers(milestonesTimerOptions, monthlyTimerOptions);
        }

        public void Dispose()
        {
            if (milestoneNotificationTimer != null)
            {
                milestoneNotificationTimer.Dispose();
            }

            if (monthlyNotificationTimer != null)
            {
                monthlyNotificationTimer.Dispose();
            }
        }

        private AppDataStorage.TimerOptions GetNotificationTimerOptions(string option,
            int defaultdueTimeInSeconds,
            int defaultPeriodInSeconds)
        {
            return new AppDataStorage.TimerOptions(
                option,
                defaultdueTimeInSeconds,
                defaultPeriodInSeconds,
                configurationFile);
        }

        private void SetNotificationTimers(AppDataStorage.TimerOptions milestonesTimerOptions,
            AppDataStorage.TimerOptions monthlyTimerOptions)
        {
            // Seconds are converted to milliseconds as int, so a value must stay at or below
            // 2,147,483 seconds (about 24.8 days) to avoid overflow.
            milestoneNotificationTimer = new Timer(AddMilestoneNotification, null /* state */,
                milestonesTimerOptions.DueTimeInSeconds * 1000,
                milestonesTimerOptions.PeriodInSeconds * 1000);

            monthlyNotificationTimer = new Timer(AddMonthlyNotification, null /* state */,
                monthlyTimerOptions.DueTimeInSeconds * 1000,
                monthlyTimerOptions.PeriodInSeconds * 1000);
        }

        private void AddMilestoneNotification(object timerObject)
        {
            long totalPages = productScoreDataProvider.GetTotalPagesFromProductScore();
            // Scans from the largest milestone down and stops at the first one reached. For
            // example, 730 pages gives the 500 notification only. If the total passes several
            // milestones between ticks, the skipped ones are never added.
            for (int i = Milestones.Length - 1; i >= 0; i--)
            {
                if (Milestones[i] <= totalPages)
                {
                    var notification1 = new Notification(
                        string.Format(Properties.NotificationManager.NotificationProductScoreMilestone, Milestones[i]),
                        NotificationType.ProductScoreMilestone);
                    notifications.Add(notification1);
                    break;
                }
            }

            // The started text is fixed, so after the first tick with pages the same Id is
            // rejected on every later tick.
            if (totalPages > 0)
            {
                var notification2 = new Notification(Properties.NotificationManager.NotificationProductScoreStarted,
                                                     NotificationType.ProductScoreMilestone);
                notifications.Add(notification2);
            }
        }

        private void AddMonthlyNotification(object timerObject)
        {
            MetricsCSharp.Metrics.MonthlyData monthlydata = productScoreDataProvider.GetMonthlyDataAndUpdateDB();

            // A month with zero pages adds nothing.
            if (monthlydata.this_month_pages > 0)
            {
                if (monthlydata.last_month_pages > 0)
                {
                    var notification = new Notification(
                        string.Format(Properties.NotificationManager.NotificationProductScoreLastTwoMonths,
                                      monthlydata.last_month_pages, monthlydata.this_month_pages),
                        NotificationType.ProductScoreMonthly, null, monthlydata.this_month_start_date);
                    notifications.Add(notification);
                }
                else
                {
                    var notification = new Notification(
                        string.Format(Properties.NotificationManager.NotificationProductScoreLastMonth,
                                      monthlydata.this_month_pages), NotificationType.ProductScoreMonthly, null,
                        monthlydata.this_month_start_date);
                    notifications.Add(notification);
                }
            }
        }

        /// <summary>
        /// Must stay in ascending order, because the downward scan relies on it.
        /// </summary>
        private static readonly int[] Milestones = new[] {10, 100, 500, 1000, 5000, 10000, 50000, 100000, 500000, 1000000};
    }
}
