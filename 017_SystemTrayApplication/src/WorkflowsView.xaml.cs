/*
 * Code-behind for clicks on workflow items. It sends a metrics event tagged with the workflow's
 * context and opens the application on the copied workflow file, or with no file if no path comes
 * back. It then asks the WorkflowsViewModel to mark that workflow done after its timer delay.
 */
using System;
using WelvitorInteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using WorkflowsManager;

namespace SystemTrayApplication
{
	public partial class WorkflowsView : UserControl
	{
		public WorkflowsView ()
		{
			InitializeComponent ();
		}

		private void ListViewItem_Click (object sender, MouseButtonEventArgs e)
		{
			var ListItem = (sender as ListViewItem);
			var Item = (Workflow) ListItem.Content;

			if (Item != null) {
				(System.Windows.Application.Current as App).SendMetricsEvent ("SysTrayDiscoverSelected",
					String.Format ("SysTrayDiscover {0}", Item.EventContext));

				// The workflow Id is cast straight to the provider's WorkflowType enum, so the two
				// numberings must line up.
				var file_path = WorkflowFilenamesProvider.CopyAndGetFromAppData (
                                         (WorkflowFilenamesProvider.WorkflowType) Item.Id);

				if (!String.IsNullOrEmpty (file_path))
					(System.Windows.Application.Current as App).LaunchWelvitorExe (file_path);
				else
					(System.Windows.Application.Current as App).LaunchWelvitorExe ();
				(DataContext as WorkflowsViewModel).MarkWorkflowDone (Item);
			}
		}
	}
}
