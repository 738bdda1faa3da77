using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace weldaVo.IWInterfaces
{
    //============================================================================
    /// <summary>
    /// this is the root interface for all integrated document intreface.
    /// IM8 Status: AD
	/// </summary>
    //============================================================================
	[ComVisible(true),Guid("185D1AFA-05DD-4696-9A03-1E2E2E48B63C")]
	public interface IWIntegratedDocument
    {
		/// <summary>
		/// IM8 Status: AD
		/// </summary>
		string	FullName{get;}
		/// <summary>
		/// IM8 Status: AD
		/// </summary>
		bool	IsReadOnly{get;}
		/// <summary>
		/// IM8 Status: AD
		/// </summary>
		bool	Saved{get;set;}
		/// <summary>
		/// IM8 Status: AD
		/// </summary>
		void Activate();
    }
}
