using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;


namespace SystemTrayApplication
{
	using AppDataStorage;
	using WorkflowsManager;

	/// <summary>
	/// Recent files view model that exposes the recently opened files.
	/// </summary>
	public class RecentFilesViewModel
	{
		/// <summary>
		/// RecentFilesViewModel constructor that loads the recent files list.
		/// </summary>
		public RecentFilesViewModel ()
		{
			LoadRecentFiles ();

			// A placeholder entry keeps the list from looking blank; its empty path must not be
			// treated as a real file.
			if (RecentFiles.Count == 0)
				RecentFiles.Add (new RecentFile { FileName = Properties.Resources.NoRecentFiles, Path = string.Empty });
		}

		/// <summary>
		/// Gets or sets the observable collection of recent files.
    		/// </summary>
		public ObservableCollection<RecentFile> RecentFiles
		{
			get;
			set;
		}

		/// <summary>
		/// Method to populate the list of recently opened files from the recent file list model.
		/// </summary>
		public void LoadRecentFiles ()
		{
			RecentFilesModel recentFilesModel = new RecentFilesModel ();
			this.RecentFiles = new ObservableCollection<RecentFile> (recentFilesModel.RecentFiles);
		}
	}

}
