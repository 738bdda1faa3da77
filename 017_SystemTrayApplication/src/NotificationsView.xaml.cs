/*
 * Code-behind that records a metrics event for each notification click and then acts on the
 * clicked notification's type. Update notifications launch the application executable, Discover
 * opens the discover view, and both product-score types open the product score view on the main
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NotificationsManager;
using SystemTrayApplication;

namespace SystemTrayApplication
{
	public partial class NotificationsView : UserControl
	{
		public NotificationsView ()
		{
			InitializeComponent ();
		}

		private void ListViewItem_Click (object sender, MouseButtonEventArgs e)
		{
			(System.Windows.Application.Current as App).SendMetricsEvent ("SysTrayNotificationClicked",
				"SysTrayNotifcationsTab");

			ListViewItem item = sender as ListViewItem;
			if (item != null) {
				NotificationsManager.Notification n = item.Content as NotificationsManager.Notification;

				// Any other notification type falls through the switch with no action beyond the
				// metrics event already sent.
				switch (n.Type) {
				case NotificationsManager.NotificationType.Update:
					(System.Windows.Application.Current as App).LaunchWelvitorExe ();
					break;
				case NotificationsManager.NotificationType.Discover:
					(System.Windows.Application.Current.MainWindow as MainWindow).ShowDiscover ();
					break;
				case NotificationsManager.NotificationType.ProductScoreMilestone:
				case NotificationsManager.NotificationType.ProductScoreMonthly:
					(System.Windows.Application.Current.MainWindow as MainWindow).ShowProductScore ();
					break;
				}
			}
		}
	}
}
