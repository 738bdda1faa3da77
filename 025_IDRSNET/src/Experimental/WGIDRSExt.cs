using System;
using System.Runtime.InteropServices;

namespace IDRSNET.Experimental
{
	/// <summary>
	/// Pairs a base IDRS handle with a separate extension object that carries the thread count.
	/// </summary>
	internal class WGIDRSExt : WGIDRS
	{
		#region Constructors

		/// <summary>
		/// Defaults to owning the pointer.
		/// </summary>
		internal WGIDRSExt(IntPtr ptr, bool isFromCreate = true) : base(ptr, isFromCreate) { }

		#endregion

		#region Methods

		/// <summary>	Creates handle.  </summary>
		/// <remarks>
		///		<para>
		///		Creates a CIDRSExt object using <paramref name="uiThreadCount"/> threads. Uses default thread count if 
		///		<paramref name="uiThreadCount"/> is 0. Thread count must be at least 1 while library is in unsigned mode.
		///		</para>
		/// </remarks>
		/// <param name="uiThreadCount">	Number of threads to use. </param>
		/// <returns>	The newly created XINTP_HANDLE. </returns>
		internal IntPtr Create(uint uiThreadCount)
		{
			// Cleared first so that a failure partway through never marks the pointer as owned by
			// this wrapper.
			m_isClassPointerFromCreate = false;
			m_classPointer = Create();

			try
			{
				// If the extension object cannot be created, the base handle created just before
				// is destroyed here so a failed call leaves nothing allocated.
				WrapperGlue.CheckKernelFunctionReturn(idrs_IDRSExt_Create(new UIntPtr(uiThreadCount), out m_Pointer));
			}
			catch (Exception)
			{
                idrs_exception exOut = new idrs_exception();
                CIDRS_Destroy(m_classPointer, ref exOut);
				throw;
			}

			// The base handle is pointed at the extension object with a reference added, and the
			// create flag is set only after this point, so a throw above leaves the flag false.
			idrsObject_ReplaceObject(m_classPointer, m_Pointer, 1 /* "true" */);
			m_isClassPointerFromCreate = true;
			return m_classPointer;
		}

		internal override void Dispose(bool bDisposing)
		{
			base.Dispose(bDisposing);
			// Runs after the base dispose, so the extension object is released last, and only
			// when one was created and not yet released.
			if (m_Pointer != IntPtr.Zero)
			{
				idrs_IDRSExt_Destroy(m_Pointer);
				m_Pointer = IntPtr.Zero;
			}
		}

		#endregion

		#region Helpers

		internal WGIDRSExt(){}

		#endregion

		#region Properties

		internal IntPtr m_Pointer = IntPtr.Zero;

		#endregion

		#region Functions

		/// <summary>	Creates a new CIDRSExt obj.  </summary>
		/// <param name="uiThreadCount">	Number of threads to use. </param>
		/// <param name="pOutput">			[out] The address of the CIDRSExt object. </param>
		/// <returns>					Any errors that occured. </returns>
		[DllImport("idrskrn16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "idrx_IDRSExt_Create", PreserveSig = true)]
		private static extern uint idrs_IDRSExt_Create(UIntPtr uiThreadCount, out IntPtr pOutput);
		/// <summary>	Destroy the CIDRSExt object.  </summary>
		/// <param name="pObj">	The address of the CIDRSExt object. </param>
		/// <returns>			Any errors that occured. </returns>
		[DllImport("idrskrn16.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "idrx_IDRSExt_Destroy", PreserveSig = true)]
		private static extern uint idrs_IDRSExt_Destroy(IntPtr pObj);

		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern byte idrsObject_ReplaceObject(IntPtr pObject, IntPtr pObj, byte addRef);
		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int IsNullObject(IntPtr argCObjPtr);

		[DllImport("idrsc16.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto, SetLastError = false, PreserveSig = true)]
		private static extern void CIDRS_Destroy(IntPtr argCIDRS, ref idrs_exception pargException);
		#endregion
	}
}
