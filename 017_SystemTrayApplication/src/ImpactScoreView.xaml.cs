/*
 * Code-behind that asks its ImpactScoreViewModel DataContext to reload the impact figures when the
 * control loads and each time it becomes visible, and sends a metrics event on every show.
 */
using System.Windows;
using System.Windows.Controls;
using MetricsCSharp;
using SystemTrayApplication;

namespace SystemTrayApplication
{
	/// <summary>
	/// Interaction logic for ImpactScoreView.xaml
	/// </summary>
	public partial class ImpactScoreView : UserControl
	{
		public ImpactScoreView ()
		{
			InitializeComponent ();
		}

		private void RefreshImpactScore ()
		{
			if (DataContext != null) {
				(DataContext as ImpactScoreViewModel).UpdateImpactScore ();
			}
		}

		private void ImpactScoreView_Loaded (object sender, RoutedEventArgs e)
		{
			RefreshImpactScore ();
		}

		private void UserControl_IsVisibleChanged (object sender, DependencyPropertyChangedEventArgs e)
		{
			// NewValue is true only when the control turns visible, so hiding it neither refreshes
			// nor sends metrics.
			if ((bool)e.NewValue) {
				RefreshImpactScore ();

				(System.Windows.Application.Current as App).SendMetricsEvent ("ProProductivityIndicator");
			}
		}
	}
}
