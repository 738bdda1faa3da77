using weldaVo.IWInterfaces;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Provide WSEvent functions
    /// </summary>
    [Serializable]
    [ComVisible(true), Guid("118513AF-05DB-40CC-ADDB-682014FAD316"), ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("EventId")]
    public sealed class WEvent : IWEvent
    {
        private string m_eventId; //Event Id of the registered event on Work
        private string m_onAction;//Event Action name of the above registered event
        private string m_assemblyName; //.dll or eve file name that contains the Custom Action Class code 

        public WEvent()
        {
            // A default instance has every field null and is never added by WEvents.Add, since
            // that requires an EventId.
            m_eventId = m_onAction = m_assemblyName = null;
        }

        /// <summary>
        /// Create an instance of WSEvent object
        /// </summary>
        /// <param name="EventId">particular id of a registered event</param>
        /// <param name="OnAction">Custom Action to attach on Post Action on Event. Only Assembly that contains <b>IManBODObject </b> <b>IManBODDocument</b> assembly</param>
        /// <param name="AssemblyName">.eve or .dll name that contains the Custom Action Class code</param>		
        public WEvent(string EventId, string OnAction, string AssemblyName)
        {
            // A missing EventId or OnAction leaves the event empty instead of throwing.
            if((string.IsNullOrEmpty(EventId)) || (string.IsNullOrEmpty(OnAction)))
            {
                return;
            }
            m_eventId = EventId.Trim();
            m_onAction = OnAction.Trim();
            // The assembly name is optional; null is kept as null and anything else is trimmed.
            m_assemblyName = AssemblyName != null ? AssemblyName.Trim() : AssemblyName;
        }


        #region IWEvent Members

        /// <summary>
        /// Event Id of the registered event on Work Server
        /// </summary>
        public string EventId
        {
            get
            {
                return m_eventId;
            }
            set
            {
                // Values are stored trimmed; null and empty pass through unchanged.
                m_eventId = !string.IsNullOrEmpty(value) ? value.Trim() : value;
            }
        }

        /// <summary>
        /// Custom Action (.evt Class or .eve file) to attach to Event
        /// </summary>
        public string OnAction
        {
            get
            {
                return m_onAction;
            }
            set
            {
                m_onAction = !string.IsNullOrEmpty(value) ? value.Trim() : value;
            }
        }

        /// <summary>
        /// Name of the DLL file containing the custom action code or eve file path
        /// </summary>
        public string AssemblyName
        {
            get
            {
                return m_assemblyName;
            }
            set
            {
                m_assemblyName = !string.IsNullOrEmpty(value) ? value.Trim() : value;
            }
        }

        #endregion
    }
}
