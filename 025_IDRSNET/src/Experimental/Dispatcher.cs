/*
 * Internal wrappers that forward search-context, search-match, search-result and
 * text-search-context operations to a native shared library through P/Invoke, each acting on the
 * native pointer m_classPointer held by its WGHandle base. Every call follows one path: create an
 * idrs_exception, call the native entry point with it by reference, throw CIDRSException when its
 * ErrorCode is positive, then convert the result. Strings cross in both directions through
 * WGidrs_string, object results are wrapped in the public classes and turned into null when the
 * native side reports a null object, and the match array is cached per result. WGTextSearchContext
 * is the only class here with Create and DestroyPointer.
 */
using System;
using System.Runtime.InteropServices;

namespace IDRSNET.Experimental
{
    //================================================================ 
    // CSearchContext
    //---------------------------------------------------------------- 
    internal class WGSearchContext : WGHandle
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method: Construtor                                     ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal WGSearchContext(IntPtr ptr, Boolean isFromCreate = false) : base(ptr, isFromCreate) { }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method: Construtor                                     ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal WGSearchContext() { }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetType                                      ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal SearchType GetType()
        {
            // Called on a WGSearchContext reference, this member hides object.GetType and asks the
            // native library for the context's SearchType. A fresh idrs_exception per call keeps
            // an error code from an earlier call from being read as this call's failure.
            idrs_exception pargException = new idrs_exception();

            // The native call writes any failure into pargException; the returned SearchType is
            // used only after that check passes.
            SearchType uiResult = CSearchContext_GetType(m_classPointer, ref pargException);

            // Only a positive ErrorCode counts as failure; zero or a negative value lets the
            // result through unchanged.
            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            return uiResult;
        }

        /// <summary>
        /// The entry point is resolved by the method name in IDRS_SHARED_LIB with the inherited
        /// calling convention; the enum return is marshaled as its underlying integer.
        /// </summary>
        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern SearchType CSearchContext_GetType(IntPtr argCSearchContext,
             ref idrs_exception pargException);



        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: SetIdentifier                                 ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal void SetIdentifier(String strIdentifier)
        {
            // Sends the managed identifier to the native context as a temporary wrapped string.
            idrs_exception pargException = new idrs_exception();

            // The using block keeps the wrapped string alive across the native call and disposes
            // it afterwards, including when the error check inside it throws.
            using (WGidrs_string WGArgstrIdentifier = new WGidrs_string(strIdentifier))
            {
                CSearchContext_SetIdentifier(m_classPointer,
                     WGArgstrIdentifier.Pointer,
                     ref pargException);

                if (pargException.ErrorCode > 0)
                {
                    throw new CIDRSException(pargException);
                }
            }
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern void CSearchContext_SetIdentifier(IntPtr argCSearchContext,
             IntPtr strIdentifier,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetIdentifier                                 ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal String GetIdentifier()
        {
            // Reads the identifier back; the returned pointer is handed to a WGidrs_string only
            // after the error check passes.
            idrs_exception pargException = new idrs_exception();

            IntPtr pReturn = CSearchContext_GetIdentifier(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            // Wrapped with the flag set to true and disposed when the using block ends, after
            // GetBuffer has produced the String that is returned, so the caller never sees the
            // native pointer.
            using (WGidrs_string WGReturn = new WGidrs_string(pReturn, true))
            {
                return WGReturn.GetBuffer();
            }
        }

        /// <summary>
        /// Returns a raw IntPtr instead of a marshaled string so that conversion and release stay
        /// under the wrapper's control.
        /// </summary>
        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CSearchContext_GetIdentifier(IntPtr argCSearchContext,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: FollowedBy                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CSearchContext FollowedBy(MatchPosition evMatchPosition, CSearchContext objContext)
        {
            // Links this context to objContext at the position given by evMatchPosition and wraps
            // what the native side returns as a new CSearchContext.
            idrs_exception pargException = new idrs_exception();

            // A null objContext is sent as IntPtr.Zero instead of dereferencing
            // objContext.Pointer, which would throw NullReferenceException.
            IntPtr pReturn = CSearchContext_FollowedBy(m_classPointer,
                 evMatchPosition,
                 ((objContext == null) ? IntPtr.Zero : objContext.Pointer),
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }


            // The wrapper is built with isFromCreate set to true before the null test; in the null
            // case it is disposed at once and never reaches the caller.
            CSearchContext objReturn = new CSearchContext(pReturn, true);

            // IsNullObject returning exactly 1 means the native result is a null object; any other
            // value keeps the wrapper, so the caller receives either null or a CSearchContext.
            if (IsNullObject(pReturn) == 1)
            {
                objReturn.Dispose();
                return null;
            }

            return objReturn;
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CSearchContext_FollowedBy(IntPtr argCSearchContext,
             MatchPosition evMatchPosition,
             IntPtr objContext,
             ref idrs_exception pargException);



        /// <summary>
        /// Declared privately in each class of this file; here it serves FollowedBy.
        /// </summary>
        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern Int32 IsNullObject(IntPtr argCObjPtr);
    }

    //================================================================ 
    // CSearchMatch
    //---------------------------------------------------------------- 
    internal class WGSearchMatch : WGHandle
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method: Construtor                                     ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal WGSearchMatch(IntPtr ptr, Boolean isFromCreate = false) : base(ptr, isFromCreate) { }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method: Construtor                                     ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal WGSearchMatch() { }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetPageIndex                                 ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal UInt32 GetPageIndex()
        {
            // Returns the native match's page index as an unsigned 32-bit value, checked for
            // errors like every other call.
            idrs_exception pargException = new idrs_exception();

            UInt32 uiResult = CSearchMatch_GetPageIndex(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            return uiResult;
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern UInt32 CSearchMatch_GetPageIndex(IntPtr argCSearchMatch,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetBoundingBox                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CIDRSRect GetBoundingBox()
        {
            idrs_exception pargException = new idrs_exception();

            // The rectangle comes back by value as an IDRS_RECT struct, so there is no returned
            // pointer to release; it is wrapped in a new CIDRSRect after the error check.
            IDRS_RECT evBox = CSearchMatch_GetBoundingBox(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }


            return new CIDRSRect(evBox);
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IDRS_RECT CSearchMatch_GetBoundingBox(IntPtr argCSearchMatch,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetFormattedText                              ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal String GetFormattedText()
        {
            idrs_exception pargException = new idrs_exception();

            // Formatted and raw text are read through separate entry points; both follow the
            // string-return pattern of GetIdentifier, wrapping the pointer only after the error
            // check.
            IntPtr pReturn = CSearchMatch_GetFormattedText(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            using (WGidrs_string WGReturn = new WGidrs_string(pReturn, true))
            {
                return WGReturn.GetBuffer();
            }
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CSearchMatch_GetFormattedText(IntPtr argCSearchMatch,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetRawText                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal String GetRawText()
        {
            // Same sequence as GetFormattedText, calling the raw-text entry point instead.
            idrs_exception pargException = new idrs_exception();

            IntPtr pReturn = CSearchMatch_GetRawText(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            using (WGidrs_string WGReturn = new WGidrs_string(pReturn, true))
            {
                return WGReturn.GetBuffer();
            }
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CSearchMatch_GetRawText(IntPtr argCSearchMatch,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetFollower                                   ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CSearchMatch GetFollower()
        {
            idrs_exception pargException = new idrs_exception();

            // Fetches the match that follows this one; when IsNullObject reports a null native
            // object the result is null, so a loop walking followers stops when it gets null.
            IntPtr pReturn = CSearchMatch_GetFollower(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }


            // Created with isFromCreate set to true before the null test; the null path disposes
            // it immediately.
            CSearchMatch objReturn = new CSearchMatch(pReturn, true);

            if (IsNullObject(pReturn) == 1)
            {
                objReturn.Dispose();
                return null;
            }

            return objReturn;
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CSearchMatch_GetFollower(IntPtr argCSearchMatch,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetIdentifier                                 ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal String GetIdentifier()
        {
            idrs_exception pargException = new idrs_exception();

            // Same string-return pattern as the other text getters, using the match's own
            // identifier entry point.
            IntPtr pReturn = CSearchMatch_GetIdentifier(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            using (WGidrs_string WGReturn = new WGidrs_string(pReturn, true))
            {
                return WGReturn.GetBuffer();
            }
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CSearchMatch_GetIdentifier(IntPtr argCSearchMatch,
             ref idrs_exception pargException);


        /// <summary>
        /// Used only by GetFollower in this class.
        /// </summary>
        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern Int32 IsNullObject(IntPtr argCObjPtr);
    }

    //================================================================ 
    // CSearchResult
    //---------------------------------------------------------------- 
    internal class WGSearchResult : WGHandle
    {
        /// <summary>
        /// Cache of the array wrapper handed out by GetMatches; null until the first call, then
        /// kept so repeated calls can return the same instance.
        /// </summary>
        internal CIDRSObjArray<CSearchMatch> m_objarrGetMatches = null;
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method: Construtor                                     ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal WGSearchResult(IntPtr ptr, Boolean isFromCreate = false) : base(ptr, isFromCreate) { }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method: Construtor                                     ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal WGSearchResult() { }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetIdentifier                                 ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal String GetIdentifier()
        {
            // Reads the result's identifier with the same string-return pattern as the other
            // wrappers.
            idrs_exception pargException = new idrs_exception();

            IntPtr pReturn = CSearchResult_GetIdentifier(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            using (WGidrs_string WGReturn = new WGidrs_string(pReturn, true))
            {
                return WGReturn.GetBuffer();
            }
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CSearchResult_GetIdentifier(IntPtr argCSearchResult,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetMatches                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CIDRSObjArray<CSearchMatch> GetMatches()
        {
            idrs_exception pargException = new idrs_exception();

            // Each call asks the native result for its match array afresh; the branches below
            // decide whether that pointer gets a new wrapper or is destroyed.
            IntPtr pReturn = CSearchResult_GetMatches(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            // First call: the returned array is wrapped with its flag set to true and cached.
            if (m_objarrGetMatches == null)
            {
                m_objarrGetMatches = new CIDRSObjArray<CSearchMatch>(pReturn, true);
            }
            else
            {
                // Later calls: when the cached wrapper reports through IsArrayPtrDifferent that
                // pReturn differs, a new wrapper replaces the cached reference and the earlier
                // wrapper is no longer held here.
                if (m_objarrGetMatches.IsArrayPtrDifferent(pReturn))
                {
                    CIDRSObjArray<CSearchMatch> objNewAssignment = new CIDRSObjArray<CSearchMatch>(pReturn, true);
                    m_objarrGetMatches = objNewAssignment;
                }
                else
                {
                    // Otherwise pReturn is passed to ArrayInterface_Destroy instead of being
                    // wrapped, and the cached wrapper is returned, so repeated reads yield the
                    // same object.
                    ArrayInterface_Destroy(pReturn, ref pargException);
                    // A failure reported by the destroy call surfaces as CIDRSException instead of
                    // returning the cached array.
                    if (pargException.ErrorCode > 0)
                    {
                        throw new CIDRSException(pargException);
                    }
                }
            }

            return m_objarrGetMatches;
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CSearchResult_GetMatches(IntPtr argCSearchResult,
             ref idrs_exception pargException);


        /// <summary>
        /// EntryPoint names the native export explicitly; it matches the method name.
        /// </summary>
        [DllImport(IDRS_SHARED_LIB, EntryPoint = "ArrayInterface_Destroy", CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern void ArrayInterface_Destroy(IntPtr pargArray, ref idrs_exception pargException);

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern Int32 IsNullObject(IntPtr argCObjPtr);
    }

    //================================================================ 
    // CTextSearchContext
    //---------------------------------------------------------------- 
    internal class WGTextSearchContext : WGSearchContext, IDisposable
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method: Construtor                                     ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal WGTextSearchContext(IntPtr ptr, Boolean isFromCreate = false) : base(ptr, isFromCreate) { }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method: Construtor                                     ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal WGTextSearchContext() { }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: Create                                       ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal IntPtr Create()
        {
            // Creates a native text search context without a text argument and stores its pointer
            // in m_classPointer.
            idrs_exception pargException = new idrs_exception();

            // The flag is cleared before the native call and set only after the error check, so a
            // failed create leaves the handle marked as not created by this wrapper.
            m_isClassPointerFromCreate = false;

            // m_classPointer is assigned before the error check, so after a failure it holds
            // whatever the native call returned while the flag stays false.
            m_classPointer = CTextSearchContext_Create(ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            m_isClassPointerFromCreate = true;

            return m_classPointer;
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CTextSearchContext_Create(ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: Create                                       ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal IntPtr Create(String strText)
        {
            // Same sequence as the parameterless Create, passing the initial text as a temporary
            // wrapped string.
            idrs_exception pargException = new idrs_exception();

            m_isClassPointerFromCreate = false;

            using (WGidrs_string WGArgstrText = new WGidrs_string(strText))
            {
                m_classPointer = CTextSearchContext_Create2(WGArgstrText.Pointer,
                     ref pargException);

                if (pargException.ErrorCode > 0)
                {
                    throw new CIDRSException(pargException);
                }

                // Set inside the using block; the string wrapper is disposed after the return
                // value has been taken, on both the success and the throwing path.
                m_isClassPointerFromCreate = true;

                return m_classPointer;
            }
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CTextSearchContext_Create2(IntPtr strText,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: DestroyPointer                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal override void DestroyPointer(IntPtr classPointer, ref idrs_exception argException)
        {
            // Override of WGHandle.DestroyPointer for this type; a failure is written into the
            // caller's argException instead of being thrown here, leaving the reaction to the
            // caller.
            CTextSearchContext_Destroy(classPointer, ref argException);
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern void CTextSearchContext_Destroy(IntPtr argCTextSearchContext,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: GetText                                       ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal String GetText()
        {
            // Reads the search text back with the same string-return pattern as GetIdentifier.
            idrs_exception pargException = new idrs_exception();

            IntPtr pReturn = CTextSearchContext_GetText(m_classPointer,
                 ref pargException);

            if (pargException.ErrorCode > 0)
            {
                throw new CIDRSException(pargException);
            }

            using (WGidrs_string WGReturn = new WGidrs_string(pReturn, true))
            {
                return WGReturn.GetBuffer();
            }
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern IntPtr CTextSearchContext_GetText(IntPtr argCTextSearchContext,
             ref idrs_exception pargException);


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Methode: SetText                                       ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal void SetText(String strText)
        {
            // Replaces the text on the existing native context; the wrapped string lives only for
            // the duration of the call.
            idrs_exception pargException = new idrs_exception();

            using (WGidrs_string WGArgstrText = new WGidrs_string(strText))
            {
                CTextSearchContext_SetText(m_classPointer,
                     WGArgstrText.Pointer,
                     ref pargException);

                if (pargException.ErrorCode > 0)
                {
                    throw new CIDRSException(pargException);
                }
            }
        }

        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern void CTextSearchContext_SetText(IntPtr argCTextSearchContext,
             IntPtr strText,
             ref idrs_exception pargException);


        [DllImport(IDRS_SHARED_LIB, CallingConvention = IDRS_SHARED_LIB_CALLCONVENTION)]
        private static extern Int32 IsNullObject(IntPtr argCObjPtr);
    }
}
