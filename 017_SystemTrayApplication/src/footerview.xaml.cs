using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Diagnostics;

namespace SystemTrayApplication
{
    /// <summary>
    /// Interaction logic for FooterView.xaml
    /// </summary>
    public partial class FooterView : System.Windows.Controls.UserControl
    {
        public FooterView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles initializing the Footer once it is loaded.
        /// </summary>
        /// <param name="sender">The object that sent the Loaded event (the FooterView object).</param>
        /// <param name="e">Arguments for the Loaded event.</param>
        private void Footer_Loaded(object sender, RoutedEventArgs e)
        {
            // A new view model is built on each Loaded event; the button handlers read it back
            // through DataContext.
            FooterViewModel footerViewModel = new FooterViewModel();
            this.FooterViewControl.DataContext = footerViewModel;
        }

        /// <summary>
        /// Handles opening the Buy Now URL when the button is clicked.
        /// </summary>
        /// <param name="sender">The object that sent the MouseDown event (the BuyWelvitorProButton object).</param>
        /// <param name="e">Arguments for the MouseDown event.</param>
        private void BuyWelvitorProButton_Click(object sender, MouseButtonEventArgs e)
        {
            // Clicks that arrive before Loaded do not open a URL, but the metrics event is still
            // sent.
            if (this.DataContext != null)
            {
                // Uses PreviewMouseDown, so the action fires on press, before any Click would.
                Process.Start((this.DataContext as FooterViewModel).GetBuyWelvitorProButtonUrl());
            }

            (System.Windows.Application.Current as App).SendMetricsEvent("ProBuyOnlineNow", "SysTray");
        }

        /// <summary>
        /// Handles opening the Contact Sales URL when the button is clicked.
        /// </summary>
        /// <param name="sender">The object that sent the MouseDown event (the ContactSalesButton object).</param>
        /// <param name="e">Arguments for the MouseDown event.</param>
        private void ContactSalesButton_Click(object sender, MouseButtonEventArgs e)
        {
            // Same guard as the buy button: no URL before Loaded, but the metric is still
            // recorded.
            if (this.DataContext != null)
            {
                Process.Start((this.DataContext as FooterViewModel).GetContactSalesButtonUrl());
            }

            (System.Windows.Application.Current as App).SendMetricsEvent("ProContactSales", "SysTray");
        }
    }
}
