using System.Windows.Forms;

using weldaVo.IWInterfaces;

namespace weldaVo.Work.Tools.Host
{
    // Host newVersion picker but supports multiple weldaVo sessions
    // Note it does not support cloud weldaVo sites because:
    // 1. Picker seems able run under either site setting such as on prem or cloud as decided by cloudiwIndicator argument
    // 2. the picker needs to work with individual session because it requires a valid url to ping the REST service
    public class WNewVersionPicker2 : WNewVersionPickerBase   
    {
        public IWNewVersionPicker PickerObject 
        { 
            get 
            { 
                // Returns the base class's picker field directly, so it shares state with the
                // dialog the base shows.
                return _picker;
            }
        }

        /// <summary>
        /// The session and document are passed to the base class, which builds the picker from
        /// them.
        /// </summary>
        public WNewVersionPicker2(IWHostSession2 session, IWDocumentProfile doc)
            :base(session, doc)
        {
        }

        public WNewVersionPicker2(IWHostSession2 session, string originalDocumentID)
            :base(session, originalDocumentID)
        {
        }

    }
}
