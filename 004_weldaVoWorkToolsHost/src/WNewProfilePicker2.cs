/*
 * Wraps a new-profile picker over one or more host sessions: the constructors put the sessions in
 * a picker server list, make the first one current and create the picker from that list. Callers
 * set a starting location or switch session, call ShowModal, then read NewDocument and
 * SaveLocation; Dispose releases the picker.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using weldaVo.IWInterfaces;

namespace weldaVo.Work.Tools.Host
{
    // Host new profile picker but supports multiple weldaVo sessions
    // Note NewProfilePicker by iWeldavo supports cloud weldaVo sites as decided by the cloudiwIndicator argument
    public class WNewProfilePicker2 : WPicker2Base, IDisposable
    {
        private bool disposedValue;

        /// <summary>
        /// Holds the sessions the picker can switch between; its CurrentSession is what
        /// SelectedSession reads and sets.
        /// </summary>
        protected IWPickerServerList PickerServers { get; set; }
        protected IWNewProfilePicker Picker { get; set; }

        public WNewProfilePicker2(IWHostSession2 session)
        {
            if (session == null)
                throw new ArgumentNullException(nameof(session));

            Initialize(new IWHostSession2[] {session});
        }

        /// <summary>
        /// Shared by both constructors; a null or empty array throws ArgumentNullException, and the
        /// picker is created only after the first session is made current.
        /// </summary>
        private void Initialize(IWHostSession2[] sessions)
        {
            if (sessions == null || !sessions.Any())
                throw new ArgumentNullException(nameof(sessions));

            PickerServers = WHostFactory.CreatePickerServerList(sessions);

            // Default current session to the first one
            PickerServers.CurrentSession= sessions[0];

            Picker = WPickerFactory.CreateNewProfilePicker(PickerServers);
        }
        public WNewProfilePicker2(IWHostSession2[] sessions)
        {
            Initialize(sessions);
        }

        public IWNewProfilePicker PickerObject 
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

        // You can also supply a folder's weldaVo location id
        public void SetStartingLocation(string id)
        {
            Picker.StartingLocation = id;
        }

        // The created Document
        public IWDocumentProfile NewDocument 
        {
            get
            {
                // With no created document, the null-conditional passes null on to
                // DocumentConvertFromJson.
                return DocumentConvertFromJson(Picker.NewDocument?.ProfileAsJson);
            }
        }

        // The selected location by User, null if no location is selected
        public WPickerData.WObject SaveLocation { get { return Picker.SaveLocation; } }

        new public IWHostSession2 SelectedSession 
        { 
            get 
            { 
                return PickerServers.CurrentSession as IWHostSession2; 
            } 
            set 
            {
                // Only a session already in the server list can be made current; any other value
                // throws ArgumentOutOfRangeException.
                var session = PickerServers.Sessions.Contains(value);
                if (!session)
                    throw new ArgumentOutOfRangeException();

                PickerServers.CurrentSession = value; 
            } 
        }

        // Return a dialog result when it is done
        public DialogResult ShowModal()
        {
            // When the picker asks for authentication, the current session connects and hands over
            // its token; if the connect fails, the event's token is left as it was.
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
                    // Runs only on an explicit Dispose and only if the picker implements
                    // IDisposable; the flag makes later calls do nothing.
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
