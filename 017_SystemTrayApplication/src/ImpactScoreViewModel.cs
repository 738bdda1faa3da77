using System.ComponentModel;
using System.Windows;

namespace SystemTrayApplication
{
	using AppDataStorage;
	using MetricsCSharp;

	/// <summary>
	/// Impact Score view model class.
	/// </summary>
	public class ImpactScoreViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Impact values for information bubbles
		/// </summary>
		private long totalPagesSaved;
		private long averagePagesSaved;
		private float treesSaved;
		private Visibility greenArrowVisibility;

		/// <summary>
		/// Public event for property changes
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public ImpactScoreViewModel ()
		{
			//Set localized strings
			ImpactScoreTitle = SystemTrayApplication.Properties.Resources.ImpactScore;
			ImpactScoreDescription = SystemTrayApplication.Properties.Resources.ImpactScoreDescription;

			TreesSavedTitle = SystemTrayApplication.Properties.Resources.TreesSavedTitle;
			TreesSavedDescription = SystemTrayApplication.Properties.Resources.TreesSavedDescription;

			AveragePagesTitle = SystemTrayApplication.Properties.Resources.AveragePagesTitle;
			AveragePagesDescription = SystemTrayApplication.Properties.Resources.AveragePagesDescription;

			GreenArrowVisibility = Visibility.Hidden;
		}

		public string ImpactScoreTitle
		{ get; set; }
		public string ImpactScoreDescription { get; set; }

		public long TotalPagesSaved 
		{
			get { return totalPagesSaved; }

			set {
				totalPagesSaved = value;
				if (PropertyChanged != null)
					RaisePropertyChanged ("TotalPagesSaved");
			}
		}

		public string TreesSavedTitle { get; set; }
		public string TreesSavedDescription { get; set; }
		public float TreesSaved
		{
			get { return treesSaved; }

			set {
				treesSaved = value;
				if (PropertyChanged != null)
					RaisePropertyChanged ("TreesSaved");
			}
		}

		public string AveragePagesTitle { get; set; }
		public string AveragePagesDescription { get; set; }
		public long AveragePagesSaved 
		{
			get { return averagePagesSaved; }

			set {
				averagePagesSaved = value;
				if (PropertyChanged != null)
					RaisePropertyChanged ("AveragePagesSaved");
			}
		}

		public Visibility GreenArrowVisibility
		{
			get { return greenArrowVisibility; }

			set {
				greenArrowVisibility = value;
				if (PropertyChanged != null)
					PropertyChanged (this, new PropertyChangedEventArgs ("GreenArrowVisibility"));
			}
		}

		/// <summary>
		/// Method to raise property change event.
		/// </summary>
		/// <param name="propertyName">
		/// The property name.
		/// </param>
		public void RaisePropertyChanged (string propertyName)
		{
			if (this.PropertyChanged != null) {
				this.PropertyChanged (this, new PropertyChangedEventArgs (propertyName));
			}
		}

		/// <summary>
		/// Method to get the latest values of impact score.
		/// </summary>
		public void UpdateImpactScore ()
		{
			// Values are read from metrics on each refresh; nothing here is cached between calls.
			TotalPagesSaved = Metrics.GetTotalPagesFromProductScore ();
			long averagePagesSaved = Metrics.GetMonthlyAverage ();
			//Use total pages if monthly average is 0.
			AveragePagesSaved = (averagePagesSaved > 0) ? averagePagesSaved : TotalPagesSaved;
			
			TreesSaved = AveragePagesToTrees (AveragePagesSaved);

			//Only show arrow if total pages > 0
			if (TotalPagesSaved > 0)
				GreenArrowVisibility = Visibility.Visible;
		}

		/// <summary>
		/// Converts monthly pages to a yearly tree count at 10000 pages per tree, e.g. 500 pages a
		/// month gives 500 * 12 / 10000 = 0.6.
		/// </summary>
		public float AveragePagesToTrees (long averagePagesPerMonth)
		{
			return ((float)averagePagesPerMonth * 12) / 10000;
		}
	}
}
