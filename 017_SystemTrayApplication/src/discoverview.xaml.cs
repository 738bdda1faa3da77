using System.Windows;
using System.Windows.Controls;

namespace SystemTrayApplication
{
    /// <summary>
    /// Interaction logic for DiscoverView.xaml
    /// </summary>
    public partial class DiscoverView : System.Windows.Controls.UserControl
    {
        public DiscoverView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles initializing the Workflows view once it is loaded.
        /// </summary>
        /// <param name="sender">The object that sent the Loaded event (the WorkflowsView object).</param>
        /// <param name="e">Arguments for the Loaded event.</param>
        private void WorkflowsViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A new view model is built every time the control fires Loaded, so workflow state is
            // not carried over between loads.
            WorkflowsViewModel workflowsViewModel = new WorkflowsViewModel();
            this.WorkflowsViewControl.DataContext = workflowsViewModel;
        }
    }
}
