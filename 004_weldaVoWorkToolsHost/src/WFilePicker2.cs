using System;
using System.Linq;
using System.Windows.Forms;
using weldaVo.IWInterfaces;

namespace weldaVo.Work.Tools.Host
{
    // Host file picker but supports multiple weldaVo session
    // Note it does not support cloud weldaVo because:
    // 1. Picker seems able run under either site setting such as on prem or cloud as decided by cloudiwIndicator argument
    // 2. the picker needs to work with individual session because it requires a valid url to ping the REST service
    public class WFilePicker2 : WPicker2Base, IDisposable
    {
        private bool disposedValue;

        protected IWPickerServerList PickerServers{ get; set; }
        protected IWFilePicker Picker { get; set; }

        public WFilePicker2(IWHostSession2 session)
        {
            if (session == null)
                throw new ArgumentNullException(nameof(session));

            // A single session is wrapped in a one-element array so both constructors share the
            // same setup path.
            Initialize(new IWHostSession2[] {session});
        }

        private void Initialize(IWHostSession2[] sessions)
        {
            // An empty array is reported as a null argument too, since sessions[0] below needs at
            // least one entry.
            if (sessions == null || !sessions.Any())
                throw new ArgumentNullException(nameof(sessions));

            // The server list must exist before CurrentSession is set and before the picker is
            // created from it.
            PickerServers = WHostFactory.CreatePickerServerList(sessions);

            // Default current session to the first one
            PickerServers.CurrentSession= sessions[0];

            Picker = WPickerFactory.CreateFilePicker(PickerServers);
        }
        public WFilePicker2(IWHostSession2[] sessions)
        {
            Initialize(sessions);
        }

        public IWFilePicker PickerObject 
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

        // The Opened Document, if any
        public IWDocumentProfile SelectedDocument
        {
            get
            {
                var selectedDocuments = Picker.SelectedDocuments;
                // Returns null when nothing or more than one document was picked; use
                // SelectedDocuments for multiple selection.
                if (selectedDocuments == null || selectedDocuments.Count != 1)
                    return null;

                return DocumentConvertFromJson(selectedDocuments[0].ProfileAsJson);
            }
        }

        // The Opened Documents
        public IWDocumentProfile[] SelectedDocuments
        {
            get
            {
                var selectedDocuments = Picker.SelectedDocuments;
                // An empty selection gives null, not an empty array.
                if (selectedDocuments == null || !selectedDocuments.Any())
                    return null;

                var documents = new System.Collections.Generic.List<IWDocumentProfile>();
                foreach(var doc in selectedDocuments)
                {
                    documents.Add(DocumentConvertFromJson(doc.ProfileAsJson));
                }

                return documents.ToArray();
            }
        }

        new public IWHostSession2 SelectedSession 
        { 
            get 
            { 
                return PickerServers.CurrentSession as IWHostSession2; 
            } 
            set 
            {
                // Only sessions already in the server list may be chosen; any other value,
                // including null, throws.
                var session = PickerServers.Sessions.Contains(value);
                if (!session)
                    throw new ArgumentOutOfRangeException();

                PickerServers.CurrentSession = value; 
            } 
        }

        // Return a dialog result when it is done
        public DialogResult ShowModal()
        {
            // A new handler is added on every call, so calling ShowModal several times makes each
            // auth request reconnect once per earlier call.
            Picker.PickerAuthRequired += (sender, e) =>
            {
                // When Connect fails the token is left unset on the event args, and the picker
                // handles the missing token.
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
                    // The picker is disposed only if it implements IDisposable; a disposed wrapper
                    // never disposes it twice because of disposedValue.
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
