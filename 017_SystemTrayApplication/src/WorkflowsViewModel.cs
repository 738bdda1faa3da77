using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace SystemTrayApplication
{
	using AppDataStorage;
	using WorkflowsManager;

	/// <summary>
	/// Converter from <see cref="WorkflowsManager.WorkflowStatus"/> to <see cref="System.Windows.Visibility"/>.
	/// </summary>
	public class WorkflowStatusToVisibleIconConverter : System.Windows.Data.IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Only Done makes the icon visible; the Preview comparison does not change that
			// outcome.
			WorkflowStatus status = (WorkflowStatus)value;
			if (status <= WorkflowStatus.Preview || 
			    status != WorkflowStatus.Done) {
				return Visibility.Hidden;
			}
			
			return Visibility.Visible;
		}

		/// <summary>
		/// Binding is one-way in effect; any value converts back to Unknown.
		/// </summary>
		public object ConvertBack (object value, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			return WorkflowStatus.Unknown;
		}
	}

	/// <summary>
	/// Workflows view model hooking to existing <see cref="WorkflowsManager.Workflows"/> info. It notifies subscribers whenever
	/// a workflow status changes.
	/// </summary>
	public class WorkflowsViewModel : INotifyPropertyChanged
	{
		private ObservableCollection<Workflow> workflows;
		private TimerOptions workflowDoneUpdateOptions;
		private WorkflowsManager.Workflows workflowsManager;

		/// <summary>
		/// WorkflowsViewModel constructor that takes as an optional parameter the timerOptions which will be used to set
		/// the due time and period for the latest tasks finished workflow update.
		/// </summary>
		/// <param name="timerOptions">optional parameter with timer options.</param>
		public WorkflowsViewModel (TimerOptions timerOptions = null)
		{
			if (timerOptions == null) {
				// Defaults to a 5-second delay with period 0, so the timer fires only once.
				timerOptions = (System.Windows.Application.Current as App).GetTimerOptions (
					"delay_workflow_done_timer", 5, 0);
			}
			this.workflowDoneUpdateOptions = timerOptions;
			// Shares the workflow store owned by the Discover view model, so the main window must
			// exist and have it set first.
			this.workflowsManager = (System.Windows.Application.Current.MainWindow as MainWindow).DiscoverViewModel.Workflows;
			
			this.Workflows = new ObservableCollection<Workflow> (this.workflowsManager.GetAll ());
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public ObservableCollection<Workflow> Workflows
		{
			get { return this.workflows; }
			private set
			{
				this.workflows = value;
				RaisePropertyChanged ("Workflows");
			}
		}

		public void RaisePropertyChanged (string propertyName)
		{
			if (PropertyChanged != null) {
				PropertyChanged (this, new PropertyChangedEventArgs (propertyName));
			}
		}

		/// <summary>
		/// The timer references itself so it can dispose of itself after firing; until it fires,
		/// only the closure keeps it alive.
		/// </summary>
		public void MarkWorkflowDone (Workflow done)
		{
			Timer delayWorkflowDoneUpdateTimer = null;

			delayWorkflowDoneUpdateTimer = new Timer (delegate (object obj) {
                try {
					MarkWorkflowDoneDelayed (done);
					delayWorkflowDoneUpdateTimer.Dispose ();
					// Progress is updated on the UI thread through the dispatcher, since this
					// callback runs on a pool thread.
					Action action = () => (System.Windows.Application.Current.MainWindow as MainWindow).DiscoverViewModel.UpdateProgress();
					(System.Windows.Application.Current as App).Dispatcher.Invoke (DispatcherPriority.Normal, (Delegate)action);
				} catch {
				}
			});

			// A period of -1 makes it fire exactly once after the due time.
			delayWorkflowDoneUpdateTimer.Change (workflowDoneUpdateOptions.DueTimeInSeconds * 1000, Timeout.Infinite);
		}

		/// <summary>
		/// Method for deferring marking a workflow as done.
		/// </summary>
		private void MarkWorkflowDoneDelayed (Workflow done)
		{
			workflowsManager.SetStatus (done.Id, WorkflowStatus.Done);
		}
	}

}
