/*
 * Checks web and general exceptions, optionally with a user message that is shown by default, and
 * extracts an error message from a JSON string.
 */
using System;

namespace weldaVo.IWInterfaces
{
	public interface IWCmdException
	{
		void CheckWebException(System.Net.WebException e);
		void CheckWebException(System.Net.WebException e, string userMessage, bool showMessage = true);
        /// <summary>
        /// This overload takes the callback status by ref, so the check can update it for the
        /// caller.
        /// </summary>
        void CheckWebException(System.Net.WebException e, ref IWEnumCallbackStatusType callbackStatus, string userMessage = null, bool showMessage = true); 
        void CheckCommonException(System.Exception e);
		void CheckCommonException(System.Exception e, string userMessage, bool showMessage = true);
		string GetErrorMessage(string json);
	};
}
