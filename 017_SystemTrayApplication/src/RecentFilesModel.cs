using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Documents;

namespace SystemTrayApplication
{
	using Microsoft.Win32;
	using WorkflowsManager;
	using System.IO;
    
	/// <summary>
	/// Model class of recently opened Welvitor Pro files.
	/// </summary>
	/// <remarks>
	/// It talks to and updates View as property changes.
	/// Uses registry to navigate to the latest recently opened files.
	/// </remarks>
	public class RecentFilesModel : INotifyPropertyChanged
	{

		/// <summary>
		/// The key includes a fixed version segment, so only that version's recent list is read.
		/// </summary>
		string recentFilesRegKey = string.Format ("Software\\Welvitor\\Pro\\{0}\\Recent File List", WelvitorVersion.MAJOR);
		private List<RecentFile> recentFiles;

		public RecentFilesModel ()
		{
			this.RecentFiles = new List<RecentFile> ();
			LoadRecentFiles ();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets or sets the observable collection of files in the recent file list.
		/// </summary>
		public List<RecentFile> RecentFiles
		{
			get { return this.recentFiles; }
			set
			{
				if (this.recentFiles != value) {
					this.recentFiles = value;
					RaisePropertyChanged ("RecentFiles");
				}
			}
		}

		/// <summary>
		/// Method to load recent files from the registry. 
		/// Each value of the recent file list key holds the path of one file.
		/// </summary>
		private void LoadRecentFiles ()
		{
			// A missing key leaves the list empty rather than failing.
			var recentKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey (recentFilesRegKey);

			if (recentKey != null) {
				string[] names = recentKey.GetValueNames ();
				
				foreach (var name in names) {
					// Assumes every value under the key is a string; a null or non-string value
					// would throw here, outside the try.
					string path = (string)recentKey.GetValue (name);
					if (path.Length > 0) {
						try {
							// GetFileName throws on paths with invalid characters; such entries
							// are skipped.
							this.RecentFiles.Add(new RecentFile{ Path = path, FileName = System.IO.Path.GetFileName(path)});
						}
						catch (System.Exception) {
							//Not logging. Due to its size, log input/output stream is repeatedly rotated with incoming logs, 
							//and this is best effort message which may not be required for debugging.
						}
					}
				}//foreach filename
			}
		}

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

	/// <summary>
	/// Class holding single instance of a model for a recently opened file.
	/// </summary>
	public class RecentFile : INotifyPropertyChanged
	{
		private string path;
		private string fileName;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets or sets the path to the file.
		/// </summary>
		public string Path
		{
			get { return this.path; }

			set
			{
				if (this.path != value) {
					this.path = value;
					RaisePropertyChanged ("Path");
				}
			}
		}

		/// <summary>
		/// Gets or sets the file name.
		/// </summary>
		public string FileName
		{
			get { return this.fileName; }

			set
			{
				if (this.fileName != value) {
					this.fileName = value;
					RaisePropertyChanged ("FileName");
				}
			}
		}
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
