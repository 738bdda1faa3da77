using System.ComponentModel;

namespace SystemTrayApplication
{
	using WorkflowsManager;

	/// <summary>
	/// Main window model class that notifies subscribers of property changes.
	/// </summary>
	public class MainWindowModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Holds no properties yet; the change event exists so properties can be added and bound
		/// without changing the class shape.
		/// </summary>
		public MainWindowModel ()
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Method to raise property change event.
		/// </summary>
		private void RaisePropertyChanged (string property)
		{
			if (PropertyChanged != null) {
				PropertyChanged (this, new PropertyChangedEventArgs (property));
			}
		}
	}
}
