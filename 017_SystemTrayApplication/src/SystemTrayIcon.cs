/*
 * Puts the application's icon in the notification area with an Exit menu, shows notification
 * balloons, and turns clicks into actions on the WPF main window. Left clicks and balloon clicks
 * are not acted on at once: each starts or restarts a one-shot thread-pool timer (100 ms for the
 * icon, 1 s for a balloon), and the timer callback marshals the work onto the WPF dispatcher
 * thread. A right click or the context menu opening stops a pending balloon timer. ShowBalloon
 * stores the notification that a later balloon click acts on, and both displays and clicks send
 * metrics events through App.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using NotificationsManager;
using Timer = System.Threading.Timer;

namespace SystemTrayApplication
{
  public class SystemTrayIcon : IDisposable
  {
    public enum IconType
    {
      Default,
      Notified
    }

    private NotifyIcon notifyIcon;
    private ContextMenu contextMenu;
    private MenuItem exitMenuItem;
    private Icon icon;
    private Icon iconNotification;

    /// <summary>
    /// Created lazily on first use and then reused through Change; Dispose releases both timers if
    /// they exist.
    /// </summary>
    private Timer delayNotifyIconClickedActionTimer;
    private Timer delayBalloonClickedActionTimer;

    /// <summary>
    /// Set by ShowBalloon and read when the balloon timer fires, so the most recently shown
    /// notification is the one handled.
    /// </summary>
    private Notification lastNotification;

    public SystemTrayIcon()
    {
      // Both icons are loaded once from resources; SetTrayIcon swaps between them without
      // reloading.
      icon = Properties.Resources.Icon;
      iconNotification = Properties.Resources.IconNotification;

      // Initialize exitMenuItem
      exitMenuItem = new MenuItem();
      exitMenuItem.Index = 0;
      exitMenuItem.Text = Properties.Resources.Exit;
      exitMenuItem.Click += new EventHandler(ExitMenuItem_Click);

      // Initialize contextMenu
      contextMenu = new ContextMenu();
      contextMenu.MenuItems.AddRange(new MenuItem[] { exitMenuItem });
      contextMenu.Popup += new EventHandler(ContextMenu_Popup);

      // Initialize notifyIcon
      notifyIcon = new NotifyIcon();
      notifyIcon.Icon = icon;
      notifyIcon.Visible = true;
      notifyIcon.ContextMenu = contextMenu;
      notifyIcon.Text = "Welvitor Pro";
      notifyIcon.MouseClick += new MouseEventHandler(NotifyIcon_MouseClick);
      notifyIcon.BalloonTipClicked += new EventHandler(NotifyIcon_BalloonTipClick);
    }

    public void Dispose()
    {
      if (delayNotifyIconClickedActionTimer != null)
      {
        delayNotifyIconClickedActionTimer.Dispose();
      }
      if (delayBalloonClickedActionTimer != null)
      {
        delayBalloonClickedActionTimer.Dispose();
      }
      if (notifyIcon != null)
      {
        notifyIcon.Dispose();
      }
    }

    public void SetTrayIcon(IconType type)
    {
      if (type == IconType.Notified)
      {
        notifyIcon.Icon = iconNotification;
      }
      else
      {
        notifyIcon.Icon = icon;
      }
    }

    public void ShowBalloon(Notification notification)
    {
      lastNotification = notification;

      // 5 * 1000 gives a 5000 ms timeout.
      int timeoutInSeconds = 5;
      // The balloon has an empty title and no icon, only the notification text.
      notifyIcon.ShowBalloonTip(timeoutInSeconds * 1000, String.Empty, notification.Text, ToolTipIcon.None);

      // Send metrics
      string eventLocation = "SysTray";
      // Only Discover and the two product score types change the metrics location; any other type
      // keeps the generic one.
      switch (notification.Type)
      {
        case NotificationType.Discover:
          eventLocation = "SysTrayDiscover";
          break;
        case NotificationType.ProductScoreMilestone:
        case NotificationType.ProductScoreMonthly:
          eventLocation = "SysTrayProductScore";
          break;
        default:
          break;
      }
      ((App)System.Windows.Application.Current).SendMetricsEvent("SysTrayNotificationDisplayed", eventLocation);
    }

    private void ContextMenu_Popup(object sender, EventArgs e)
    {
      // Prevent accidentally misinterpreting a right click event as a left click event
      CancelDelayBalloonClickedAction();
    }

    private void ExitMenuItem_Click(object sender, EventArgs e)
    {
      // Send metrics
      ((App)System.Windows.Application.Current).SendMetricsEvent("SysTrayClose", "SysTray");

      System.Windows.Application.Current.Shutdown();
    }

    private void NotifyIcon_MouseClick(object sender, MouseEventArgs e)
    {
      // Prevent accidentally misinterpreting a right click event as a left click event
      CancelDelayBalloonClickedAction();

      // Right clicks open the context menu instead of toggling the window.
      if (e.Button != MouseButtons.Right)
      {
        DelayNotifyIconClickedAction();
      }
    }

    private void NotifyIcon_BalloonTipClick(object sender, EventArgs e)
    {
      DelayBalloonClickedAction();
    }

    private void DelayNotifyIconClickedAction()
    {
      int delayInTenthsOfSecond = 1;
      // Given a delay of one tenth, the timer fires once after 100 ms; a second left click inside
      // that window restarts the countdown, so rapid clicks toggle only once.
      if (delayNotifyIconClickedActionTimer == null)
      {
        delayNotifyIconClickedActionTimer = new Timer(NotifyIconClickedAction, null, delayInTenthsOfSecond * 100, System.Threading.Timeout.Infinite);
      }
      else
      {
        delayNotifyIconClickedActionTimer.Change(delayInTenthsOfSecond * 100, System.Threading.Timeout.Infinite);
      }
    }

    private void DelayBalloonClickedAction()
    {
      int delayInSeconds = 1;
      if (delayBalloonClickedActionTimer == null)
      {
        // A 1 s delay with an Infinite period makes the timer fire once; another balloon click
        // within that second pushes it back a full second.
        delayBalloonClickedActionTimer = new Timer(BalloonClickedAction, null, delayInSeconds * 1000, System.Threading.Timeout.Infinite);
      }
      else
      {
        delayBalloonClickedActionTimer.Change(delayInSeconds * 1000, System.Threading.Timeout.Infinite);
      }
    }

    private void CancelDelayNotifyIconClickedAction()
    {
      if (delayNotifyIconClickedActionTimer != null)
      {
        delayNotifyIconClickedActionTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
      }
    }

    private void CancelDelayBalloonClickedAction()
    {
      if (delayBalloonClickedActionTimer != null)
      {
        // Setting both due time and period to Infinite stops the timer without disposing it, so a
        // later click can restart it with Change.
        delayBalloonClickedActionTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
      }
    }

    private void NotifyIconClickedAction(Object timerObject)
    {
      // The timer callback runs on a thread-pool thread, so the window toggle is invoked
      // synchronously on the application's dispatcher thread.
      Action action = () => { 
         ((MainWindow)System.Windows.Application.Current.MainWindow).ToggleMainWindow();
      };
      ((App)System.Windows.Application.Current).Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, action);
    }

    private void BalloonClickedAction(Object timerObject)
    {
      // Marks the notification read on the dispatcher thread before any type-specific action runs.
      Action action = () =>
      {
        ((MainWindow)System.Windows.Application.Current.MainWindow).NotificationsViewModel.MarkRead(lastNotification.Id);
      };
      ((App)System.Windows.Application.Current).Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, action);

      // Send metrics
      string eventLocation = "SysTrayPopup";
      // Update launches the program through App and keeps the generic SysTrayPopup location;
      // Discover toggles the main window and the product score types show product scores, each on
      // the dispatcher; other types are only marked read.
      switch (lastNotification.Type)
      {
        case NotificationType.Update: // Update New Product Version
        {
          ((App)System.Windows.Application.Current).LaunchWelvitorExe(null);
          break;
        }

        case NotificationType.Discover: // Show Welvitor Discover
        {
          Action showDiscoverPaneAction = () =>
          {
            ((MainWindow)System.Windows.Application.Current.MainWindow).ToggleMainWindow();
          };
          ((App)System.Windows.Application.Current).Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, showDiscoverPaneAction);
          eventLocation = "SysTrayDiscoverPopup";
          break;
        }

        case NotificationType.ProductScoreMonthly: // Show Product Scores
        case NotificationType.ProductScoreMilestone:
        {
          Action showProductScoresAction = () =>
          {
            ((MainWindow)System.Windows.Application.Current.MainWindow).ShowProductScore();
          };
          ((App)System.Windows.Application.Current).Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, showProductScoresAction);
          eventLocation = "SysTrayProductScorePopup";
          break;
        }
      }
      ((App)System.Windows.Application.Current).SendMetricsEvent("SysTrayNotificationClicked", eventLocation);
    }
  }
}
