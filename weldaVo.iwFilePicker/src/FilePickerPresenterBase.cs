/*
 * Holds the window, the server and the server list shared by the native picker presenters, and
 * sets the window's mode at construction. ShowModal hands the window a browser built from the
 * server's URL and current token, plus the server list and starting place, then shows it modally.
 * Selection and location are read back from the window after it closes.
 */
using System;
using System.Windows.Forms;
using weldaVo.IWInterfaces;
using weldaVo.iwForms;
using weldaVo.iwObjects;
using weldaVo.Work.Tools;

namespace weldaVo.iwFilePicker
{
	/// <summary>
	/// Shows the window on the current server of the list, in the presenter's mode.
	/// </summary>
	public abstract class FilePickerPresenterBase : IWPicker, IDisposable
	{
		protected FilePickerPresenterBase(FilePickerWindow view, IWWeldaVoServer server, WWeldaVoServers servers, iwPickerForm.PickerMode mode)
		{
			View = view ?? throw new ArgumentNullException(nameof(view));
			Server = server ?? throw new ArgumentNullException(nameof(server));
			Servers = servers;
			View.Mode = mode;
		}

		protected FilePickerWindow View { get; private set; }

		public IWWeldaVoServer Server { get; private set; }

		public WWeldaVoServers Servers { get; private set; }

		public IWFormServerList ServerList { get; set; }

		public string StartingLocation { get; set; }

		public event EventHandler<WPickerAuthEventArgs> PickerAuthRequired;

		public DialogResult ShowModal()
		{
			// A new browser is built on each show, so the token in use is the one the server holds
			// at that moment.
			View.Browser = new WPickerBrowser(Server.Url, Server.Token?.ToString());
			View.ServerList = ServerList;
			View.StartingLocation = StartingLocation;
			// Passes the window's auth requests on with the presenter as sender, so callers can
			// subscribe on the presenter.
			View.PickerAuthRequired += (s, e) => PickerAuthRequired?.Invoke(this, e);
			return View.ShowDialog();
		}

		protected WPickerData.WObjects Selection { get { return View.SelectedObjects; } }

		/// <summary>
		/// The current location is reported only after an OK, because SelectedObjects stays null
		/// otherwise.
		/// </summary>
		protected WPickerData.WObject Location { get { return View.SelectedObjects == null ? null : View.CurrentLocation; } }

		public void Dispose()
		{
			View.Dispose();
		}
	}
}
