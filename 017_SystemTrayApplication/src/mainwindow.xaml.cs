using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Diagnostics;

namespace SystemTrayApplication
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Tick count of the last hide, used to debounce the toggle that follows a deactivation.
        /// </summary>
        private int lastDeactivateTick;
        private WorkflowsManager.Workflows workflows;
        private MainWindowViewModel mainWindowViewModel;
        private NotificationsViewModel notificationsViewModel;
        private DiscoverViewModel discoverViewModel;
        private ImpactScoreViewModel impactScoreViewModel;
        private bool impactScorePopupIsOpen;
        
        public MainWindow()
        {
            InitializeComponent();
            // A single Workflows instance is shared by the notifications and discover view models,
            // so both see the same state.
            this.workflows = new WorkflowsManager.Workflows();
            this.mainWindowViewModel = new MainWindowViewModel();
            this.notificationsViewModel = new NotificationsViewModel(this.workflows);
            this.discoverViewModel = new DiscoverViewModel(this.workflows);
            this.impactScoreViewModel = new ImpactScoreViewModel();

            if (this.DiscoverTabEnabled())
            {
                this.DiscoverButton.Visibility = Visibility.Visible;
            }

            // The window starts hidden and minimized; this also sets lastDeactivateTick, so a
            // toggle within 500 ms of startup is ignored.
            this.DeactivateMainWindow();
            this.impactScorePopupIsOpen = false;
        }

        /// <summary>
        /// Gets the view models data context.
        /// </summary>
        /// <value>The view models data context.</value>
        public NotificationsViewModel NotificationsViewModel
        {
            get
            {
                return this.notificationsViewModel;
            }

            private set
            {
                this.notificationsViewModel = value;
            }
        }

        /// <summary>
        /// Gets the view models data context.
        /// </summary>
        /// <value>The view models data context.</value>
        public DiscoverViewModel DiscoverViewModel
        {
            get
            {
                return this.discoverViewModel;
            }

            private set
            {
                this.discoverViewModel = value;
            }
        }

        /// <summary>
        /// Toggles the main window.
        /// </summary>
        public void ToggleMainWindow()
        {
            // Clicking the tray icon first deactivates the window, which hides it; without this
            // 500 ms window the same click would reopen it at once. Subtracting tick counts still
            // works when TickCount wraps.
            if (System.Environment.TickCount - this.lastDeactivateTick < 500)
            {
                return;
            }

            if (this.IsActive)
            {
                this.DeactivateMainWindow();
            }
            else
            {
                this.ActivateMainWindow();
            }
        }

        /// <summary>
        /// Shows a popup containing information regarding user engagement.
        /// </summary>
        public void ShowProductScore()
        {
            // Activating first hides the popup, so the toggle that follows always shows it when
            // the window was closed.
            if (!this.IsActive)
            {
                this.ActivateMainWindow();
            }

            // Refreshes the open flag from the actual visibility before toggling, after
            // ActivateMainWindow may have hidden the popup.
            this.UpdateImpactScorePopupIsOpen();

            this.ToggleImpactScore();
        }

        public void ShowDiscover()
        {
            // When the tab is disabled by config, nothing changes, including the current tab.
            if (this.DiscoverTabEnabled())
            {
                this.NotificationsButton.Foreground = (SolidColorBrush)this.FindResource("TextColour");
                this.RecentDocumentsButton.Foreground = (SolidColorBrush)this.FindResource("TextColour");
                this.DiscoverButton.Foreground = (SolidColorBrush)this.FindResource("TextColour");
                this.NotificationsButton.FontWeight = FontWeights.Regular;
                this.RecentDocumentsButton.FontWeight = FontWeights.Regular;
                this.DiscoverButton.FontWeight = FontWeights.Bold;
                this.NotificationsViewControl.Visibility = System.Windows.Visibility.Collapsed;
                this.RecentFilesViewControl.Visibility = System.Windows.Visibility.Collapsed;
                this.DiscoverViewControl.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Handles initializing the Notifications view once it is loaded.
        /// </summary>
        /// <param name="sender">The object that sent the Loaded event (the NotificationsView object).</param>
        /// <param name="e">Arguments for the Loaded event.</param>
        private void NotificationsViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.NotificationsViewControl.DataContext = this.notificationsViewModel;
        }

        /// <summary>
        /// Handles initializing the Recent Files view once it is loaded.
        /// </summary>
        /// <param name="sender">The object that sent the Loaded event (the RecentFilesView object).</param>
        /// <param name="e">Arguments for the Loaded event.</param>
        private void RecentFilesViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            RecentFilesViewModel eventsViewModel = new RecentFilesViewModel();
            this.RecentFilesViewControl.DataContext = eventsViewModel;
        }

        /// <summary>
        /// Handles initializing the Discover view once it is loaded.
        /// </summary>
        /// <param name="sender">The object that sent the Loaded event (the DiscoverView object).</param>
        /// <param name="e">Arguments for the Loaded event.</param>
        private void DiscoverViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.DiscoverViewControl.DataContext = this.discoverViewModel;
        }

        /// <summary>
        /// Handles initializing the ImpactScore view once it is loaded.
        /// </summary>
        /// <param name="sender">The object that sent the Loaded event (the ImpactScoreView object).</param>
        /// <param name="e">Arguments for the Loaded event.</param>
        private void ImpactScoreViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.ImpactScoreViewControl.DataContext = this.impactScoreViewModel;
        }

        /// <summary>
        /// Handles deactivating the MainWindow when it is deactivated (for closing or minimizing).
        /// </summary>
        /// <param name="sender">The object that sent the Deactivated or LostFocus event (the MainWindow object).</param>
        /// <param name="e">Arguments for the Deactivated or LostFocus event.</param>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            this.DeactivateMainWindow();
        }

        /// <summary>
        /// Minimizes and hides the main window.
        /// </summary>
        private void DeactivateMainWindow()
        {
            this.lastDeactivateTick = Environment.TickCount;
            this.Hide();
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        /// <summary>
        /// Shows and restores the window, opens to the recent documents tab, and refreshes the recent documents list.
        /// </summary>
        private void ActivateMainWindow()
        {
            // The popup is hidden and the layout updated before positioning, so Width and Height
            // are current when SetWindowPosition uses them.
            this.ImpactScoreViewControl.Visibility = System.Windows.Visibility.Hidden;
            this.UpdateLayout();
            this.SetWindowPosition();

            this.Show();

            // Opens on Recent Documents once the Discover tab is disabled or every workflow is
            // done; otherwise it opens on Discover.
            if (!this.DiscoverTabEnabled() || this.discoverViewModel.AllWorkflowsCompleted())
            {
                this.ShowRecentDocuments();
            }
            else
            {
                this.ShowDiscover();
            }

            // Restored only after Show, reversing DeactivateMainWindow, which hides first and then
            // minimizes.
            this.WindowState = System.Windows.WindowState.Normal;

            // Updates recent files.
            if (this.RecentFilesViewControl.DataContext != null)
            {
                // Only replaced after the first Loaded has set a model, so the list is re-read
                // each time the window opens.
                this.RecentFilesViewControl.DataContext = new RecentFilesViewModel();
            }

            (System.Windows.Application.Current as App).SendMetricsEvent("SysTrayShow", "SysTray");
        }

        /// <summary>
        /// Sets the window position to be in the lower right corner.
        /// </summary>
        private void SetWindowPosition()
        {
            // WorkArea already leaves out a visible taskbar; the AutoHide terms below subtract the
            // taskbar's size when it is auto-hidden.
            var windowRectangle = SystemParameters.WorkArea;

            try
            {
                var taskBar = new TaskBar();

                // For example, with the work area right edge at 1920, Width 400 and the taskbar at
                // the bottom, Left = 1920 - 400 - 150 = 1370.
                double horizontalSpacing = 150;
                double verticalSpacing = 16;

                switch (taskBar.Position)
                {
                    case TaskBarPosition.Bottom:

                        // To account for taskbar being autohidden and system tray application open.
                        this.Left = (windowRectangle.Right - this.Width) - horizontalSpacing;
                        this.Top = (windowRectangle.Bottom - this.Height) - verticalSpacing;
                        this.Top = this.Top - (taskBar.AutoHide ? taskBar.Bounds.Height : 0);
                        break;

                    case TaskBarPosition.Right:
                        // On a side taskbar the horizontal gap uses verticalSpacing (16), keeping
                        // the window close to the taskbar.
                        this.Left = (windowRectangle.Right - this.Width) - verticalSpacing;
                        this.Left = this.Left - (taskBar.AutoHide ? taskBar.Bounds.Width : 0);
                        this.Top = (windowRectangle.Bottom - this.Height) - verticalSpacing;
                        break;

                    case TaskBarPosition.Top:
                        this.Left = (windowRectangle.Right - this.Width) - horizontalSpacing;
                        this.Top = (windowRectangle.Top) + verticalSpacing;
                        this.Top = this.Top + (taskBar.AutoHide ? taskBar.Bounds.Height : 0);
                        break;

                    case TaskBarPosition.Left:
                        this.Left = (windowRectangle.Left) + verticalSpacing;
                        this.Left = this.Left + (taskBar.AutoHide ? taskBar.Bounds.Width : 0);
                        this.Top = (windowRectangle.Bottom - this.Height) - verticalSpacing;
                        break;
                }
            }
            catch
            {
                // Places window in bottom right corner if taskbar location can't be determined.
                this.Left = windowRectangle.Right - this.Width;
                // Any failure while reading the taskbar, such as in the TaskBar constructor, ends
                // up here with no spacing.
                this.Top = windowRectangle.Bottom - this.Height;
            }
        }

        /// <summary>
        /// Handles showing the notifications view when the button is clicked.
        /// </summary>
        /// <param name="sender">The object that sent the MouseDown event (the NotificationsButton object).</param>
        /// <param name="e">Arguments for the MouseDown event.</param>
        private void NotificationsButton_Click(object sender, MouseButtonEventArgs e)
        {
            this.ShowNotifications();
        }

        /// <summary>
        /// Handles showing the recent documents view when the button is clicked.
        /// </summary>
        /// <param name="sender">The object that sent the MouseDown event (the RecentDocumentsButton object).</param>
        /// <param name="e">Arguments for the MouseDown event.</param>
        private void RecentDocumentsButton_Click(object sender, MouseButtonEventArgs e)
        {
            this.ShowRecentDocuments();
        }

        /// <summary>
        /// Handles showing the discover view when the button is clicked.
        /// </summary>
        /// <param name="sender">The object that sent the MouseDown event (the DiscoverButton object).</param>
        /// <param name="e">Arguments for the MouseDown event.</param>
        private void DiscoverButton_Click(object sender, MouseButtonEventArgs e)
        {
            this.ShowDiscover();
        }

        /// <summary>
        /// Makes model changes to indicate that the notification tab has been opened,
        /// and shows the notifications view.
        /// </summary>
        private void ShowNotifications()
        {
            this.NotificationsButton.Foreground = (SolidColorBrush)this.FindResource("TextColour");
            this.RecentDocumentsButton.Foreground = (SolidColorBrush)this.FindResource("TextColour");
            this.DiscoverButton.Foreground = (SolidColorBrush)this.FindResource("TextColour");
            this.NotificationsButton.FontWeight = FontWeights.Bold;
            this.RecentDocumentsButton.FontWeight = FontWeights.Regular;
            this.DiscoverButton.FontWeight = FontWeights.Regular;
            this.NotificationsViewControl.Visibility = System.Windows.Visibility.Visible;
            this.RecentFilesViewControl.Visibility = System.Windows.Visibility.Collapsed;
            this.DiscoverViewControl.Visibility = System.Windows.Visibility.Collapsed;

            // This makes it so that if the new indicator is shown, the next time the window is opened,
            // if the notifications tab is opened it will disappear.
            this.NotificationsViewModel.MarkAllRead();
            this.NotificationsViewModel.UnreadIconVisible = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Shows the recent documents view.
        /// </summary>
        private void ShowRecentDocuments()
        {
            this.NotificationsButton.Foreground = (SolidColorBrush)this.FindResource("TextColour");
            this.RecentDocumentsButton.Foreground = (SolidColorBrush)this.FindResource("TextColour");
            this.DiscoverButton.Foreground = (SolidColorBrush)this.FindResource("TextColour");
            this.NotificationsButton.FontWeight = FontWeights.Regular;
            this.RecentDocumentsButton.FontWeight = FontWeights.Bold;
            this.DiscoverButton.FontWeight = FontWeights.Regular;
            this.NotificationsViewControl.Visibility = System.Windows.Visibility.Collapsed;
            this.RecentFilesViewControl.Visibility = System.Windows.Visibility.Visible;
            this.DiscoverViewControl.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the user guide in the default browser.
        /// </summary>
        /// <param name="sender">The object that sent the Click event (the UserGuideButton).</param>
        /// <param name="e">Arguments for the Click event.</param>
        private void UserGuideButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.vendor.example/user-guide");
            (System.Windows.Application.Current as App).SendMetricsEvent("ProHelpKB", "SysTray");
        }

        /// <summary>
        /// Opens the cloud services portal in the default browser.
        /// </summary>
        /// <param name="sender">The object that sent the Click event (the CloudButton).</param>
        /// <param name="e">Arguments for the Click event.</param>
        private void CloudButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://cloud.vendor.example");
            (System.Windows.Application.Current as App).SendMetricsEvent("SysTrayCloudLaunched", "SysTray");
        }

        /// <summary>
        /// The tab is on unless the config file explicitly sets
        /// system_tray_application.discover_tab.enabled to false; a null config file keeps it on.
        /// </summary>
        private bool DiscoverTabEnabled()
        {
            var booleanValue = true;
            var configFile = (System.Windows.Application.Current as App).ConfigurationFile;
            if (configFile != null)
            {
                var configValue = configFile.GetBooleanValue(
                    "system_tray_application.discover_tab.enabled");
                if (configValue != null)
                {
                    booleanValue = configValue.Value;
                }
            }

            return booleanValue;
        }

        /// <summary>
        /// Flips the popup according to the cached flag and then re-syncs the flag from the new
        /// visibility.
        /// </summary>
        private void ToggleImpactScore()
        {
            this.ImpactScoreViewControl.Visibility = !this.impactScorePopupIsOpen
                ? System.Windows.Visibility.Visible
                : System.Windows.Visibility.Hidden;
            this.UpdateImpactScorePopupIsOpen();

            if (this.impactScorePopupIsOpen)
            {
                // The popup takes focus when it opens.
                this.ImpactScoreViewControl.Focus();
            }
        }

        private void UpdateImpactScorePopupIsOpen()
        {
            this.impactScorePopupIsOpen = this.ImpactScoreViewControl.Visibility == System.Windows.Visibility.Visible;
        }

        private void ImpactScoreButton_Click(object sender, RoutedEventArgs e)
        {
            this.ToggleImpactScore();
        }

        private void ImpactScoreButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Caches the open state before Grid_MouseDown can hide the popup on this same press,
            // so the Click toggle is based on the state before the press.
            this.UpdateImpactScorePopupIsOpen();
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Any press outside the popup closes it; presses inside it are left alone.
            if (!this.ImpactScoreViewControl.IsMouseOver)
            {
                this.ImpactScoreViewControl.Visibility = System.Windows.Visibility.Hidden;
            }
        }
    }
}
