/*
 * Code-behind that, on a click in the recent-files list, sends a metrics event and launches the
 * application with the clicked file's path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SystemTrayApplication
{
	public partial class RecentFilesView : UserControl
	{
		public RecentFilesView ()
		{
			InitializeComponent ();
		}

		private void ListViewItem_Click (object sender, MouseButtonEventArgs e)
		{
			(System.Windows.Application.Current as App).SendMetricsEvent ("SysTrayDocumentSelected", "SysTray");

			ListViewItem item = sender as ListViewItem;
			if (item != null) {
				// The placeholder entry for an empty list also reaches the launch call, carrying
				// an empty Path.
				RecentFile recentFile = (RecentFile) item.Content;
				if (recentFile != null) {
					(System.Windows.Application.Current as App).LaunchWelvitorExe (recentFile.Path);
				}
			}
		}
	}
}
