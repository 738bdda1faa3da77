/*
 * Builds the picker window as a WinForms form in code: a path label, an item list, a name box and
 * Up, OK and Cancel buttons. On Load it lists the starting place through the browser. Each move
 * down, by double-click or by OK on a container, pushes onto a path stack, Up pops it, and the
 * list reloads each time. OK turns the selection into the result for the current mode, sets
 * DialogResult to OK and closes; Cancel leaves SelectedObjects null. Browser must be set, through
 * the URL constructor or the property, before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using weldaVo.IWInterfaces;
using weldaVo.Work.Tools;

namespace weldaVo.iwForms
{
	/// <summary>
	/// The picker window: a list of what the server holds at the current place (libraries, then a
	/// library's workspaces, then folders and documents). Open goes into a container the mode does
	/// not pick; OK on a pickable item (or, with nothing picked, on the current place when it is
	/// pickable) ends the dialog. The save and new-version modes also ask for a name or comment.
	/// </summary>
	public class iwPickerForm : Form, IWPicker
	{
		public enum PickerMode { Open, Browse, Save, NewVersion }

		/// <summary>
		/// The containers entered so far, with the current place on top; an empty stack means the
		/// library list.
		/// </summary>
		private readonly Stack<WPickerData.WObject> _path = new Stack<WPickerData.WObject>();
		/// <summary>
		/// Kept in the list box's row order, so a row index maps straight to an item.
		/// </summary>
		private List<WPickerData.WObject> _items = new List<WPickerData.WObject>();
		private WPickerBrowser _browser;

		protected readonly Label lblPath = new Label { Name = "lblPath", Dock = DockStyle.Top, Height = 24 };
		protected readonly ListBox lstItems = new ListBox { Name = "lstItems", Dock = DockStyle.Fill, IntegralHeight = false };
		protected readonly TextBox txtName = new TextBox { Name = "txtName", Dock = DockStyle.Bottom };
		protected readonly Button btnUp = new Button { Name = "btnUp", Text = "Up", Width = 70 };
		protected readonly Button btnOk = new Button { Name = "btnOk", Text = "OK", Width = 70 };
		protected readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Width = 70, DialogResult = DialogResult.Cancel };

		public iwPickerForm() : this(null, null)
		{
		}

		public iwPickerForm(string url, object token)
		{
			Text = "weldaVo Work";
			Size = new Size(520, 420);
			StartPosition = FormStartPosition.CenterScreen;

			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			// With right-to-left flow, Cancel sits at the far right, then OK, then Up.
			buttons.Controls.AddRange(new Control[] { btnCancel, btnOk, btnUp });
			Controls.Add(lstItems);
			Controls.Add(txtName);
			Controls.Add(lblPath);
			Controls.Add(buttons);
			AcceptButton = btnOk;
			CancelButton = btnCancel;

			btnUp.Click += (s, e) => GoUp();
			btnOk.Click += (s, e) => OnOk();
			// Double-click enters any container, even one the mode could pick, whereas OK on such
			// a container picks it.
			lstItems.DoubleClick += (s, e) => { var item = SelectedItem; if (item != null && WPickerBrowser.IsContainer(item)) Navigate(item); };
			Load += (s, e) => Start();

			// Without a URL no browser is made here, so a presenter has to set Browser before
			// showing the form.
			if (url != null)
				Browser = new WPickerBrowser(url, token?.ToString());
		}

		public PickerMode Mode
		{
			get { return _mode; }
			set
			{
				_mode = value;
				txtName.Visible = value == PickerMode.Save || value == PickerMode.NewVersion;
				// Open and browse allow several items; save and new version take one, since each
				// builds a single result.
				lstItems.SelectionMode = value == PickerMode.Open || value == PickerMode.Browse ? SelectionMode.MultiExtended : SelectionMode.One;
			}
		}
		private PickerMode _mode;

		public WPickerBrowser Browser
		{
			get { return _browser; }
			set
			{
				_browser = value;
				// Auth requests from the browser are passed on with the form as sender.
				_browser.AuthRequired += (s, e) => PickerAuthRequired?.Invoke(this, e);
			}
		}

		public IWFormServerList ServerList { get; set; }

		public string StartingLocation { get; set; }

		public string OriginalDocumentID { get; set; }

		public event EventHandler<WPickerAuthEventArgs> PickerAuthRequired;

		public WPickerData.WObjects SelectedObjects { get; private set; }

		public WPickerData.WObject CurrentLocation { get { return _path.Count > 0 ? _path.Peek() : null; } }

		/// <summary>
		/// The name (save mode) or comment (new-version mode) the user typed.
		/// </summary>
		public string EnteredText { get { return txtName.Text; } }

		public IList<WPickerData.WObject> Items { get { return _items; } }

		public DialogResult ShowModal()
		{
			return ShowDialog();
		}

		/// <summary>
		/// A null container only reloads the current place.
		/// </summary>
		public void Navigate(WPickerData.WObject container)
		{
			if (container != null)
				_path.Push(container);
			Reload();
		}

		private void Start()
		{
			SelectedObjects = null;
			_path.Clear();
			// New-version mode lists the original document's versions instead of browsing, so
			// OriginalDocumentID must be set before the form loads.
			if (Mode == PickerMode.NewVersion)
			{
				_items = Browser.GetVersions(OriginalDocumentID);
				Show(_items, OriginalDocumentID);
				return;
			}

			// Only an ID containing '!' is taken as a start, and always as a folder; ACTIVE!501
			// opens that folder, and the path label falls back to its ID because no name is known.
			if (!string.IsNullOrEmpty(StartingLocation) && StartingLocation.Contains("!"))
			{
				_path.Push(WPickerBrowser.FromId(StartingLocation, WPickerData.WConstants.ObjectTypes.FOLDER));
			}
			Reload();
		}

		private void Reload()
		{
			_items = Browser.GetChildren(CurrentLocation);
			// The stack yields newest first, so it is reversed to build the label from the root
			// down; library ACTIVE and then a folder named Leases show \ACTIVE\Leases.
			Show(_items, CurrentLocation == null ? "\\" : "\\" + string.Join("\\", _path.Reverse().Select(p => p["name"] ?? p.ID)));
		}

		private void Show(List<WPickerData.WObject> items, string path)
		{
			lblPath.Text = path;
			lstItems.Items.Clear();
			foreach (var item in items)
				lstItems.Items.Add(string.Format("{0} ({1})", item["name"] ?? item.ID, WPickerBrowser.TypeOf(item)));
		}

		private void GoUp()
		{
			if (_path.Count == 0)
				return;
			_path.Pop();
			Reload();
		}

		private WPickerData.WObject SelectedItem
		{
			// The rows are rebuilt from _items in the same order, so the selected index indexes
			// _items directly.
			get { return lstItems.SelectedIndex < 0 ? null : _items[lstItems.SelectedIndex]; }
		}

		private void OnOk()
		{
			var picked = lstItems.SelectedIndices.Cast<int>().Select(i => _items[i]).ToList();
			// A single container the mode cannot pick is entered instead of ending the dialog; in
			// save mode every container is entered this way, because IsPickable is false for all
			// types there.
			if (picked.Count == 1 && WPickerBrowser.IsContainer(picked[0]) && !IsPickable(picked[0]))
			{
				Navigate(picked[0]);
				return;
			}

			var result = Pick(picked);
			// A null result keeps the dialog open so the user can change the choice.
			if (result == null)
				return;

			SelectedObjects = result;
			DialogResult = DialogResult.OK;
			Close();
		}

		private bool IsPickable(WPickerData.WObject item)
		{
			string type = WPickerBrowser.TypeOf(item);
			switch (Mode)
			{
				case PickerMode.Open:
					return type == WPickerData.WConstants.ObjectTypes.DOCUMENT || type == WPickerData.WConstants.ObjectTypes.EMAIL;
				case PickerMode.Browse:
					return type == WPickerData.WConstants.ObjectTypes.WORKSPACE || type == WPickerData.WConstants.ObjectTypes.FOLDER
						|| type == WPickerData.WConstants.ObjectTypes.TAB;
				default:
					return false;
			}
		}

		private WPickerData.WObjects Pick(List<WPickerData.WObject> picked)
		{
			var result = new WPickerData.WObjects();
			switch (Mode)
			{
				case PickerMode.Open:
				case PickerMode.Browse:
					// With nothing selected, the current place itself is picked when the mode
					// allows it, so OK inside a folder in browse mode returns that folder.
					if (picked.Count == 0 && CurrentLocation != null && IsPickable(CurrentLocation))
						picked.Add(CurrentLocation);
					// One unpickable item in the selection rejects the whole selection.
					if (picked.Count == 0 || !picked.All(IsPickable))
						return null;
					result.AddRange(picked);
					return result;

				case PickerMode.Save:
					// Saving needs a place below library level and a name that is not blank.
					if (CurrentLocation == null || WPickerBrowser.TypeOf(CurrentLocation) == WPickerBrowser.LIBRARY || string.IsNullOrWhiteSpace(txtName.Text))
						return null;
					string name = txtName.Text.Trim();
					// The name is split at its last dot, so Lease.docx gives name Lease and
					// extension docx, while Lease keeps the whole name and an empty extension.
					string extension = Path.GetExtension(name).TrimStart('.');
					result.Add(new WPickerData.WObject(new Dictionary<string, object> {
						{ "name", string.IsNullOrEmpty(extension) ? name : Path.GetFileNameWithoutExtension(name) },
						{ "extension", extension },
						{ "database", WPickerBrowser.LibraryOf(CurrentLocation) },
						{ "location_id", CurrentLocation.ID },
						{ "wstype", WPickerData.WConstants.ObjectTypes.DOCUMENT } }));
					return result;

				default:
					if (_items.Count == 0)
						return null;
					// Versions are ordered numerically by their version field and the highest is
					// the base; versions 1, 2 and 3 give a new profile with version 4 that copies
					// the latest's listed fields where they are set.
					var latest = _items.OrderBy(v => Convert.ToInt32(v["version"])).Last();
					var profile = new Dictionary<string, object>();
					foreach (var key in new[] { "database", "document_number", "name", "extension", "class", "type", "author" })
					{
						if (latest[key] != null)
							profile[key] = latest[key];
					}
					profile["version"] = Convert.ToInt32(latest["version"]) + 1;
					profile["comment"] = txtName.Text;
					profile["wstype"] = WPickerData.WConstants.ObjectTypes.DOCUMENT;
					result.Add(new WPickerData.WObject(profile));
					// The latest version follows the new profile, so callers read the new version
					// at index 0 and the original at index 1.
					result.Add(latest);
					return result;
			}
		}
	}
}
