using System;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;

namespace SystemTrayApplication
{
	using WorkflowsManager;

	/// <summary>
	/// Discover view model that hooks to existing <see cref="Workflows"/>.
	/// </summary>
	public class DiscoverViewModel : INotifyPropertyChanged
	{
		private Workflows workflows;
		private string discoverProgressText;
		private SegmentedProgressBar segmentedProgressBar;

		/// <summary>
		/// DiscoverViewModel constructor that runs the segmented progress bar and the related discover progress text.
		/// </summary>
		/// <param name="workflows">existing Workflows.</param>
		public DiscoverViewModel(Workflows workflows)
		{
			this.Workflows = workflows;
			// The number of segments is fixed here; workflows added later are not counted toward
			// the bar.
			int segments = workflows.GetAll().Count;

			this.SegmentedProgressBar = new SegmentedProgressBar (segments);
			this.UpdateProgress ();

			this.DiscoverTitle = Properties.Resources.DiscoverTitle;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets reference to the SegmentedProgressBar.
		/// </summary>
		public SegmentedProgressBar SegmentedProgressBar
		{
			get { return segmentedProgressBar; }
			private set
			{
				segmentedProgressBar = value;
				RaisePropertyChanged ("SegmentedProgressBar");
			}
		}

		/// <summary>
		/// Gets Discover header.
		/// </summary>
		public string DiscoverTitle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the discover progress based on the finished workflows count (ex. All tasks completed!).
		/// </summary>
		public string DiscoverProgressText
		{
			get { return this.discoverProgressText; }
			set
			{
				this.discoverProgressText = value;
				RaisePropertyChanged ("DiscoverProgressText");
			}
		}

		/// <summary>
		/// Gets or sets the locally existing workflows.
		/// </summary>
		public Workflows Workflows
		{
			get { return this.workflows; }
			set { this.workflows = value; }
		}

		/// <summary>
		/// Raises the property changed event.
		/// </summary>
		public void RaisePropertyChanged (string propertyName)
		{
			if (this.PropertyChanged != null) {
				this.PropertyChanged (this, new PropertyChangedEventArgs (propertyName));
			}
		}

		/// <summary>
		/// Updates the progress string and the segmented progress bar.
		/// </summary>
		public void UpdateProgress ()
		{
			int finishedWorkflows = GetCompletedWorkflows ();

			this.SegmentedProgressBar.SetProgress (finishedWorkflows);
			// The progress text comes from a resource named by the done count, e.g. 3 done uses
			// "DiscoverProgress3"; a missing key yields null, not an exception.
			string key = String.Format ("DiscoverProgress{0}",finishedWorkflows);
            try
			{
				DiscoverProgressText = Properties.Resources.ResourceManager.GetString (key);
            } catch (Exception)
            {
					DiscoverProgressText = string.Empty;
            }
			
		}

        /// <summary>
		/// Method to check that all tasks are completed.
		/// </summary>
        public bool AllWorkflowsCompleted ()
		{
			// Uses less-or-equal so completion still holds if the count ever meets or passes the
			// segment total.
			return SegmentedProgressBar.MaxSegments <= GetCompletedWorkflows ();
		}

		/// <summary>
		/// Private method to get the total number of completed workflows.
		/// </summary>
		private int GetCompletedWorkflows ()
		{
			int totalWorkflows = this.SegmentedProgressBar.MaxSegments;
			int finishedWorkflows = 0;

			// Only the first MaxSegments workflows are counted; GetRange throws if the list has
			// since shrunk below that size.
			foreach (Workflow workflow in Workflows.GetAll ().GetRange (0, totalWorkflows)) {
				if (workflow.Status == WorkflowStatus.Done) {
					finishedWorkflows += 1;
				}
			}

			return finishedWorkflows;
		}

	}

}
