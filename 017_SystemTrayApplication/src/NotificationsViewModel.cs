using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;

namespace SystemTrayApplication
{
	using AppDataStorage;
	using NotificationsManager;
	using WorkflowsManager;
	public class NotificationsViewModel : INotifyPropertyChanged
	{
		private Timer notificationViewUpdateTimer;
		private NotificationsManager.Notifications notificationsManager;
		private ObservableCollection<Notification> notifications;
		private Visibility unreadIconVisible;

		/// <summary>
		/// Loads notifications at once so the tray icon is correct before the first timer tick.
		/// </summary>
		public NotificationsViewModel (Workflows workflows, TimerOptions timerOptions = null)
		{
			this.notificationsManager = new NotificationsManager.Notifications (
				(System.Windows.Application.Current as App).ConfigurationFile, workflows);
            
			UpdateNotifications (null);
			SetTimer (timerOptions);
		}

		/// <summary>
		/// The finalizer is the only place the polling timer is released, so polling runs until
		/// collection.
		/// </summary>
		~NotificationsViewModel ()
		{
			if (notificationViewUpdateTimer != null) {
				notificationViewUpdateTimer.Dispose ();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public ObservableCollection<Notification> Notifications
		{
			get { return this.notifications; }
			private set
			{
				this.notifications = value;
				RaisePropertyChanged ("Notifications");
			}
		}

		public Visibility UnreadIconVisible
		{
			get { return this.unreadIconVisible; }
			set
			{
				this.unreadIconVisible = value;
				RaisePropertyChanged ("UnreadIconVisible");
			}
		}

		public NotificationsManager.Notifications NotificationsManager
		{
			get { return notificationsManager; }
			private set { notificationsManager = value; }
		}

		public void RaisePropertyChanged (string propertyName)
		{
			if (PropertyChanged != null) {
				PropertyChanged (this, new PropertyChangedEventArgs (propertyName));
			}
		}
		/// <summary>
		/// Method for updating the unread icon of the systray that indicates unread notifictions.
		/// </summary>
		public void UpdateUnreadIcon ()
		{
			if (HasUnread ()) {
				(System.Windows.Application.Current as App).SystemTrayIcon.SetTrayIcon (SystemTrayIcon.IconType.Notified);
				UnreadIconVisible = Visibility.Visible;
			} else {
				(System.Windows.Application.Current as App).SystemTrayIcon.SetTrayIcon (SystemTrayIcon.IconType.Default);
				UnreadIconVisible = Visibility.Hidden;
			}
		}
		/// <summary>
		/// Method for marking one notification as read.
		/// </summary>
		/// <param name="id">id of the notification</param>
		public void MarkRead (string id)
		{
			// Updates both the in-memory item and the stored status so the next refresh does not
			// resurrect it as unread.
			var notification = Notifications.FirstOrDefault (n => n.Id == id);
			if ((object)notification != null) {
				notification.Status = NotificationStatus.Read;
				notificationsManager.SetStatus(notification.Id, NotificationStatus.Read);
				UpdateUnreadIcon();
			}
		}
		/// <summary>
		/// Method for marking all notifications as read.
		/// </summary>
		public void MarkAllRead ()
		{
			// Only the stored status changes here; the in-memory items keep their old status until
			// the next timer refresh.
			foreach (var n in Notifications) {
				notificationsManager.SetStatus(n.Id, NotificationStatus.Read);
			}
			(System.Windows.Application.Current as App).SystemTrayIcon.SetTrayIcon (SystemTrayIcon.IconType.Default);
			UnreadIconVisible = Visibility.Hidden;
		}
		/// <summary>
		/// Method for checking if a notification is unread.
		/// </summary>
		private bool HasUnread ()
		{
			if (Notifications != null) {

				// Both New and Unread count as unread for the tray icon.
				return Notifications.Any (n => 
					n.Status == NotificationStatus.Unread
					|| n.Status == NotificationStatus.New);
			}
			return false;
		}
		/// <summary>
		/// Method for updating notifications and showing a balloon for the first unseen one.
		/// </summary>
		private void UpdateNotifications (object state)
		{
			Notifications = new System.Collections.ObjectModel.ObservableCollection<Notification> (notificationsManager.GetAll ());
			bool balloonShown = false;
			foreach (var n in Notifications) {
				// At most one balloon is shown per refresh; other new items stay New and
				// each gets its own balloon on a later tick.
				if (n.Status == NotificationStatus.New && !balloonShown) {
					n.Status = NotificationStatus.Unread;
					notificationsManager.SetStatus (n.Id, n.Status);
					(System.Windows.Application.Current as App).SystemTrayIcon.ShowBalloon (n);
					balloonShown = true;
				}
			}

			UpdateUnreadIcon ();
		}

		private void SetTimer (TimerOptions timerOptions)
		{
			//Timer which fires updating for notifications
			if (timerOptions == null) {
				// Defaults to no delay and a 30-second period, e.g. 30 seconds becomes 30000 ms
				// for the timer.
				timerOptions = (System.Windows.Application.Current as App).GetTimerOptions ("notification_area_timer", 0, 30);
			}
			this.notificationViewUpdateTimer = new Timer (new TimerCallback (UpdateNotifications), null,
				timerOptions.DueTimeInSeconds * 1000, timerOptions.PeriodInSeconds * 1000);
		}
	}
}
