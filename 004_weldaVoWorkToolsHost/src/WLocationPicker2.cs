using System;
using System.Linq;
using System.Windows.Forms;
using weldaVo.IWInterfaces;
using weldaVo.Work.Tools.Host;

namespace weldaVo.Work.Tools.Host
{
    // Host Location picker but supports multiple weldaVo session
    // Note LocationPicker by iWeldavo supports cloud weldaVo sites as decided by the cloudiwIndicator argument
    public class WLocationPicker2 : WPicker2Base, IDisposable
    {
        private bool disposedValue;

        protected IWPickerServerList PickerServers { get; set; }
        protected IWLocationPicker Picker { get; set; }

        public WLocationPicker2(IWHostSession2 session)
        {
            if (session == null)
                throw new ArgumentNullException(nameof(session));

            // A single session is wrapped in a one-element array so both constructors share the
            // same setup path.
            Initialize(new IWHostSession2[] {session});
        }

        private void Initialize(IWHostSession2[] sessions)
        {
            // An empty array is reported as a null argument, since sessions[0] below needs at
            // least one entry.
            if (sessions == null || !sessions.Any())
                throw new ArgumentNullException(nameof(sessions));

            PickerServers = WHostFactory.CreatePickerServerList(sessions);

            // Default current session to the first one
            PickerServers.CurrentSession = sessions[0];

            Picker = WPickerFactory.CreateLocationPicker(PickerServers);
        }

        public WLocationPicker2(IWHostSession2[] sessions)
        {
            Initialize(sessions);
        }

        public IWLocationPicker PickerObject 
        { 
            get 
            { 
                return Picker;
            }
        }

        public void SetStartingLocation(StartingLocationNode node)
        {
            Picker.StartingLocation = ConvertStartingLocationNode(node);
        }

        // this method is added to support other customized implementation of IWHostSession
        // You can also supply a folder's weldaVo location id
        public void SetStartingLocation(string id)
        {
            Picker.StartingLocation = id;
        }

        // The Selected location, null if no object got selected
        public WPickerData.WObject SelectedLocation 
        {             
            get 
            {
                var selectedLocations = Picker.SelectedLocations;
                // Returns null when nothing or more than one location is picked; use
                // SelectedLocations for multiple selection.
                if (selectedLocations == null || selectedLocations.Count != 1)
                    return null;

                return selectedLocations[0];
            }
        }

        // The Selected locations, null if no object got selected and multiande was enabled
        public WPickerData.WObjects SelectedLocations { get { return Picker.SelectedLocations; } }

        new public IWHostSession2 SelectedSession 
        { 
            get 
            { 
                return PickerServers.CurrentSession as IWHostSession2; 
            } 
            set 
            {
                // Only sessions already in the server list may be chosen; anything else throws.
                var session = PickerServers.Sessions.Contains(value);
                if (!session)
                    throw new ArgumentOutOfRangeException();

                PickerServers.CurrentSession = value; 
            } 
        }

        // Return a dialog result when it is done
        public DialogResult ShowModal()
        {
            // Every call adds another handler, so repeated ShowModal calls make each auth request
            // reconnect more than once.
            Picker.PickerAuthRequired += (sender, e) =>
            {
                if (SelectedSession.Connect())
                {
                    e.AuthToken = SelectedSession.AuthToken;
                }
            };

            return Picker.ShowModal();
        }


        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Disposed only if the picker implements IDisposable; disposedValue prevents a
                    // second dispose.
                    if (Picker != null && Picker is IDisposable)
                    {
                        (Picker as IDisposable).Dispose();
                        Picker = null;
                    }
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
