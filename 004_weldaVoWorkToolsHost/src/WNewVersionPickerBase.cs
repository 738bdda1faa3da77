/*
 * Creates a new-version picker through WPickerFactory for one session and one original document,
 * and returns the version the user chose as a WDocumentProfile. While the picker is shown it asks
 * the session for a token through PickerAuthRequired. Dispose releases the picker.
 */
using System;
using System.Windows.Forms;

namespace weldaVo.Work.Tools.Host
{
    /// <summary>
    /// Asks for a new version of one document of the session's server.
    /// </summary>
    public abstract class WNewVersionPickerBase : WPicker2Base, IDisposable
    {
        protected IWNewVersionPicker _picker;

        /// <summary>
        /// A null profile passes a null id, which the other constructor rejects.
        /// </summary>
        protected WNewVersionPickerBase(IWHostSession2 session, IWDocumentProfile doc)
            : this(session, doc?.ID)
        {
        }

        protected WNewVersionPickerBase(IWHostSession2 session, string originalDocumentID)
        {
            if (session == null)
                throw new ArgumentNullException(nameof(session));
            if (string.IsNullOrEmpty(originalDocumentID))
                throw new ArgumentNullException(nameof(originalDocumentID));

            Session = session;
            _picker = WPickerFactory.CreateNewVersionPicker(session);
            _picker.OriginalDocumentID = originalDocumentID;
        }

        protected IWHostSession2 Session { get; private set; }

        public IWDocumentProfile NewVersion
        {
            // Null when the picker has no new version or the profile's JSON is empty.
            get { return DocumentConvertFromJson(_picker.NewVersion?.ProfileAsJson); }
        }

        public DialogResult ShowModal()
        {
            // When the picker needs a sign-in, the session connects, which may show the sign-in
            // dialog, and hands over its new token. If the connection fails, e.AuthToken is left
            // as it was.
            _picker.PickerAuthRequired += (sender, e) =>
            {
                if (Session.Connect())
                {
                    e.AuthToken = Session.AuthToken;
                }
            };

            return _picker.ShowModal();
        }

        public void Dispose()
        {
            (_picker as IDisposable)?.Dispose();
            // After Dispose, _picker is null, so the object must not be used again.
            _picker = null;
        }
    }
}
