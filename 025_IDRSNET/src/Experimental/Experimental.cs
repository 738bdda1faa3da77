/*
 * Public wrappers for the experimental data-extraction API: text, regex, date and number search
 * contexts, the matches and results they produce, a document-processing pipeline with its result,
 * and an extended engine object. Each class holds an internal WG wrapper in m_wgInstance, exposes
 * it through Handle, and forwards calls to it inside try/finally with GC.KeepAlive(this), so the
 * managed object stays reachable until the forwarded call returns. Constructors follow a set
 * pattern: a private protected holder that stores a given wrapper, an internal one that wraps an
 * existing native pointer, and, where present, public ones that build a fresh wrapper and then
 * call its Create. The specific search contexts pass their wrapper up to CSearchContext, so
 * FollowedBy, Type and Identifier act on the same native object as the subclass members.
 */
using System;
using System.Threading.Tasks;

namespace IDRSNET.Experimental
{
    //================================================================ 
    // CDataExtraction
    //---------------------------------------------------------------- 
    public class CDataExtraction
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Static Methode: ExtractData                            ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public static CIDRSObjArray<CSearchResult> ExtractData(CPageContent argPageContent, CIDRSObjArray<CSearchContext> argDataExtractionParams)
        {
            // Forwards to WGDataExtraction; the finally block keeps both arguments reachable, so
            // neither wrapper becomes eligible for collection while the extraction is still
            // running.
            try
            {
                return WGDataExtraction.ExtractData(argPageContent, argDataExtractionParams);
            }
            finally
            {
                GC.KeepAlive(argPageContent);
                GC.KeepAlive(argDataExtractionParams);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Static Methode: ExtractData                            ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public static CIDRSObjArray<CSearchResult> ExtractData(CDocument argDocument, CIDRSObjArray<CSearchContext> argDataExtractionParams)
        {
            // Overload for a whole CDocument instead of a single CPageContent; the forwarding and
            // keep-alive are otherwise identical.
            try
            {
                return WGDataExtraction.ExtractData(argDocument, argDataExtractionParams);
            }
            finally
            {
                GC.KeepAlive(argDocument);
                GC.KeepAlive(argDataExtractionParams);
            }
        }
    }

    //================================================================ 
    // CDateSearchContext
    //---------------------------------------------------------------- 
    public class CDateSearchContext : CSearchContext, IDisposable
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Reference                                             ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //-------------------------------------------------------------- 
        //-- Field
        //-------------------------------------------------------------- 
        private WGDateSearchContext m_wgInstance;

        //-------------------------------------------------------------- 
        //-- Property
        //-------------------------------------------------------------- 
        override internal WGHandle Handle
        {
            get
            {
                // Overrides CSearchContext.Handle with the same object passed to the base
                // constructor, so Handle yields the one wrapper whichever type the caller sees.
                return m_wgInstance;
            }
        }


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CDateSearchContext(WGDateSearchContext wgInstance) : base(wgInstance)
        {
            // base(wgInstance) has already stored the wrapper in CSearchContext's field; this
            // assignment keeps a reference of the derived wrapper type.
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CDateSearchContext(IntPtr ptr, Boolean isFromCreate = false) : this(new WGDateSearchContext(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor public                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CDateSearchContext() : this(new WGDateSearchContext())
        {
            try
            {
                // this(new WGDateSearchContext()) has run first, so m_wgInstance is set when
                // Create makes the native object.
                m_wgInstance.Create();
            }
            finally
            {
                // Keeps the new object reachable until Create has returned, even if Create throws.
                GC.KeepAlive(this);
            }
        }
    }

    //================================================================ 
    // CDocumentProcessing
    //---------------------------------------------------------------- 
    public class CDocumentProcessing : CIDRSObj
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Reference                                             ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //-------------------------------------------------------------- 
        //-- Field
        //-------------------------------------------------------------- 
        private WGDocumentProcessing m_wgInstance;

        //-------------------------------------------------------------- 
        //-- Property
        //-------------------------------------------------------------- 
        override internal WGHandle Handle
        {
            get
            {
                return m_wgInstance;
            }
        }


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CDocumentProcessing(WGDocumentProcessing wgInstance)
        {
            // Unlike the search-context subclasses, this holder does not pass the wrapper to the
            // CIDRSObj base constructor; the Handle override is what exposes it.
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CDocumentProcessing(IntPtr ptr, Boolean isFromCreate = false) : this(new WGDocumentProcessing(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor public                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CDocumentProcessing(CIDRSExt argIDRS) : this(new WGDocumentProcessing())
        {
            try
            {
                // Creates the native processing object from the given engine object; argIDRS is
                // kept reachable along with this until Create returns.
                m_wgInstance.Create(argIDRS);
            }
            finally
            {
                GC.KeepAlive(argIDRS);
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal                                  ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CDocumentProcessing()
        {
            // Builds a wrapper without calling Create, so no native object is made by this
            // constructor.
            m_wgInstance = new WGDocumentProcessing();
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Property set                                          ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CIDRSObjArray<COutputParams> Outputs
        {
            set
            {
                try
                {
                    // Outputs, PageAnalysisParams and OcrParams all forward set and get straight
                    // to the wrapper; what a getter returns after a set is decided there.
                    m_wgInstance.SetOutputs(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            get
            {
                try
                {
                    return m_wgInstance.GetOutputs();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Property set                                          ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CPageAnalysisParams PageAnalysisParams
        {
            set
            {
                try
                {
                    m_wgInstance.SetPageAnalysisParams(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            get
            {
                try
                {
                    return m_wgInstance.GetPageAnalysisParams();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Property set                                          ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public COcrParams OcrParams
        {
            set
            {
                try
                {
                    m_wgInstance.SetOcrParams(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            get
            {
                try
                {
                    return m_wgInstance.GetOcrParams();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method Public instance                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public Task<CDocumentProcessingResult> ProcessDocument(DocumentInputProvider inputProvider, DocumentOutputProvider outputProvider)
        {
            try
            {
                // The Task is handed back as soon as the wrapper returns it, so KeepAlive(this) in
                // finally runs at that moment and not when processing finishes; after that the
                // caller's own reference is what keeps this object reachable.
                return m_wgInstance.ProcessDocument(inputProvider, outputProvider);
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }
    }

    //================================================================ 
    // CDocumentProcessingResult
    //---------------------------------------------------------------- 
    public class CDocumentProcessingResult : CIDRSObj
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Reference                                             ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //-------------------------------------------------------------- 
        //-- Field
        //-------------------------------------------------------------- 
        private WGDocumentProcessingResult m_wgInstance;

        //-------------------------------------------------------------- 
        //-- Property
        //-------------------------------------------------------------- 
        override internal WGHandle Handle
        {
            get
            {
                return m_wgInstance;
            }
        }


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CDocumentProcessingResult(WGDocumentProcessingResult wgInstance)
        {
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CDocumentProcessingResult(IntPtr ptr, Boolean isFromCreate = false) : this(new WGDocumentProcessingResult(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor public                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CDocumentProcessingResult() : this(new WGDocumentProcessingResult())
        {
            try
            {
                // Makes a new native result object for the wrapper; the members below all forward
                // to it.
                m_wgInstance.Create();
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public Boolean IsSuccess()
        {
            try
            {
                // Overall success flag as reported by the wrapper.
                return m_wgInstance.IsSuccess();
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public void SetException(String strOutputIdentifier, CIDRSException ex)
        {
            try
            {
                // Records ex against the output named by strOutputIdentifier; HasException and
                // GetException look entries up by that same identifier string.
                m_wgInstance.SetException(strOutputIdentifier, ex);
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public void SetException(String strOutputIdentifier, IDRS_ERROR errorCode)
        {
            try
            {
                // Same as the other overload, but records an IDRS_ERROR code instead of an
                // exception object.
                m_wgInstance.SetException(strOutputIdentifier, errorCode);
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public Boolean HasException(String strOutputIdentifier)
        {
            try
            {
                // Tests for an entry under the given output identifier before GetException is used
                // to read it.
                return m_wgInstance.HasException(strOutputIdentifier);
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CIDRSException GetException(String strOutputIdentifier)
        {
            try
            {
                return m_wgInstance.GetException(strOutputIdentifier);
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }
    }

    /// <summary>
    /// Extends CIDRS with its own wrapper, which the holder constructor also passes to the CIDRS
    /// base, and exposes the wrapper's native pointer to internal callers.
    /// </summary>
    public class CIDRSExt : CIDRS
    {
        /// <summary>
        /// The same object the CIDRS base received through base(wgInstance), held here with its
        /// specific type.
        /// </summary>
        private WGIDRSExt m_wgInstance;

        override internal WGHandle Handle
        {
            get
            {
                return m_wgInstance;
            }
        }

        /// <summary>
        /// Returns the wrapper's m_Pointer directly; unlike the other members it has no
        /// try/finally, so keeping this object alive while the pointer is in use is up to the
        /// caller.
        /// </summary>
        internal IntPtr Pointer
        {
            get
            {
                return m_wgInstance.m_Pointer;
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CIDRSExt(WGIDRSExt wgInstance) : base(wgInstance)
        {
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CIDRSExt(IntPtr ptr, Boolean isFromCreate = false) : this(new WGIDRSExt(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor public                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CIDRSExt(UInt32 uiThreadCount) : this(new WGIDRSExt())
        {
            try
            {
                // uiThreadCount goes straight to the wrapper's Create without a range check here,
                // so zero or any other value reaches it as given.
                m_wgInstance.Create(uiThreadCount);
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }
    }

    //================================================================ 
    // CNumberSearchContext
    //---------------------------------------------------------------- 
    public class CNumberSearchContext : CSearchContext, IDisposable
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Reference                                             ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //-------------------------------------------------------------- 
        //-- Field
        //-------------------------------------------------------------- 
        private WGNumberSearchContext m_wgInstance;

        //-------------------------------------------------------------- 
        //-- Property
        //-------------------------------------------------------------- 
        override internal WGHandle Handle
        {
            get
            {
                return m_wgInstance;
            }
        }


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CNumberSearchContext(WGNumberSearchContext wgInstance) : base(wgInstance)
        {
            // Same holder pattern as CDateSearchContext: base(wgInstance) stores the wrapper for
            // CSearchContext, and this field keeps the number-specific type.
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CNumberSearchContext(IntPtr ptr, Boolean isFromCreate = false) : this(new WGNumberSearchContext(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor public                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CNumberSearchContext() : this(new WGNumberSearchContext())
        {
            try
            {
                // Creates the native number search context; the bounds and separator are set
                // afterwards through the properties below.
                m_wgInstance.Create();
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Property set                                          ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public UInt32 MinimumDecimalDigits
        {
            set
            {
                try
                {
                    // Write-only here: reading goes through the separately named property
                    // MininumDecimalDigits, which forwards to GetMininumDecimalDigits.
                    m_wgInstance.SetMinimumDecimalDigits(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Property Get                                          ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public UInt32 MininumDecimalDigits
        {
            get
            {
                try
                {
                    // Read-only counterpart of MinimumDecimalDigits under a different name; the
                    // two are distinct public members, so callers need both names to set and read
                    // the value.
                    return m_wgInstance.GetMininumDecimalDigits();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Property Get                                          ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public UInt32 MaximumDecimalDigits
        {
            get
            {
                try
                {
                    return m_wgInstance.GetMaximumDecimalDigits();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            set
            {
                try
                {
                    // MaximumDecimalDigits, unlike the minimum, has both accessors on one
                    // property.
                    m_wgInstance.SetMaximumDecimalDigits(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Property set                                          ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public double MinimumValue
        {
            set
            {
                try
                {
                    // The value bounds are doubles passed to the wrapper without checks here, so a
                    // MinimumValue above MaximumValue is not rejected by this class.
                    m_wgInstance.SetMinimumValue(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            get
            {
                try
                {
                    return m_wgInstance.GetMinimumValue();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Property Get                                          ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public double MaximumValue
        {
            set
            {
                try
                {
                    m_wgInstance.SetMaximumValue(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            get
            {
                try
                {
                    return m_wgInstance.GetMaximumValue();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Property Get                                          ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public UInt32 DecimalSeparator
        {
            get
            {
                try
                {
                    // The separator is exposed as a UInt32, not a char, and forwarded as is in
                    // both directions.
                    return m_wgInstance.GetDecimalSeparator();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            set
            {
                try
                {
                    m_wgInstance.SetDecimalSeparator(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }
    }

    //================================================================ 
    // CRegexSearchContext
    //---------------------------------------------------------------- 
    public class CRegexSearchContext : CSearchContext, IDisposable
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Reference                                             ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //-------------------------------------------------------------- 
        //-- Field
        //-------------------------------------------------------------- 
        private WGRegexSearchContext m_wgInstance;

        //-------------------------------------------------------------- 
        //-- Property
        //-------------------------------------------------------------- 
        override internal WGHandle Handle
        {
            get
            {
                return m_wgInstance;
            }
        }


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CRegexSearchContext(WGRegexSearchContext wgInstance) : base(wgInstance)
        {
            // Same holder pattern as the other search contexts, keeping the regex-specific wrapper
            // type.
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CRegexSearchContext(IntPtr ptr, Boolean isFromCreate = false) : this(new WGRegexSearchContext(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor public                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CRegexSearchContext() : this(new WGRegexSearchContext())
        {
            try
            {
                // Creates the native context without a pattern argument; Pattern can be set
                // afterwards.
                m_wgInstance.Create();
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor public                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CRegexSearchContext(String strPattern) : this(new WGRegexSearchContext())
        {
            try
            {
                // Creates the native context with an initial pattern in one call; strPattern is
                // not checked here.
                m_wgInstance.Create(strPattern);
            }
            finally
            {
                GC.KeepAlive(strPattern);
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method Property                                       ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public String Pattern
        {
            set
            {
                try
                {
                    // Replaces the pattern on the existing native context.
                    m_wgInstance.SetPattern(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            get
            {
                try
                {
                    return m_wgInstance.GetPattern();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }
    }

    //================================================================ 
    // CSearchContext
    //---------------------------------------------------------------- 
    public class CSearchContext : CIDRSObj
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Reference                                             ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //-------------------------------------------------------------- 
        //-- Field
        //-------------------------------------------------------------- 
        private WGSearchContext m_wgInstance;

        //-------------------------------------------------------------- 
        //-- Property
        //-------------------------------------------------------------- 
        override internal WGHandle Handle
        {
            get
            {
                return m_wgInstance;
            }
        }


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CSearchContext(WGSearchContext wgInstance)
        {
            // Stores the wrapper given by a subclass or by the pointer constructor; subclasses
            // pass their own derived wrapper here, so the members below act on the subclass's
            // native object.
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CSearchContext(IntPtr ptr, Boolean isFromCreate = false) : this(new WGSearchContext(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor                                           ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CSearchContext()
        {
            // Wrapper only, with no native object created; this class has no public constructor,
            // so public code obtains instances through the subclasses or as returned values such
            // as FollowedBy's.
            m_wgInstance = new WGSearchContext();
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method Public instance                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CSearchContext FollowedBy(MatchPosition evMatchPosition, CSearchContext objContext)
        {
            try
            {
                // Returns null when the native side reports a null object, and a null objContext
                // is sent as a zero pointer, as done in WGSearchContext.FollowedBy.
                return m_wgInstance.FollowedBy(evMatchPosition, objContext);
            }
            finally
            {
                GC.KeepAlive(evMatchPosition);
                // objContext is kept reachable because only its native pointer is passed down,
                // leaving the managed wrapper otherwise unreferenced during the call.
                GC.KeepAlive(objContext);
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public SearchType Type
        {
            get
            {
                try
                {
                    // Calls the wrapper's own GetType, which returns SearchType, not
                    // object.GetType.
                    return m_wgInstance.GetType();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method Property                                       ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public String Identifier
        {
            set
            {
                try
                {
                    // Identifier can be set and read on a search context, while CSearchMatch and
                    // CSearchResult expose it read-only.
                    m_wgInstance.SetIdentifier(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            get
            {
                try
                {
                    return m_wgInstance.GetIdentifier();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }
    }

    //================================================================ 
    // CSearchMatch
    //---------------------------------------------------------------- 
    public class CSearchMatch : CIDRSObj
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Reference                                             ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //-------------------------------------------------------------- 
        //-- Field
        //-------------------------------------------------------------- 
        private WGSearchMatch m_wgInstance;

        //-------------------------------------------------------------- 
        //-- Property
        //-------------------------------------------------------------- 
        override internal WGHandle Handle
        {
            get
            {
                return m_wgInstance;
            }
        }


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CSearchMatch(WGSearchMatch wgInstance)
        {
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CSearchMatch(IntPtr ptr, Boolean isFromCreate = false) : this(new WGSearchMatch(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor                                           ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CSearchMatch()
        {
            // Builds a wrapper without a native object; this class has no public constructor.
            m_wgInstance = new WGSearchMatch();
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public UInt32 PageIndex
        {
            get
            {
                try
                {
                    // Unsigned page index read straight from the native match on each access.
                    return m_wgInstance.GetPageIndex();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CIDRSRect BoundingBox
        {
            get
            {
                try
                {
                    // Each read builds a new CIDRSRect from the value-returned rectangle.
                    return m_wgInstance.GetBoundingBox();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public String FormattedText
        {
            get
            {
                try
                {
                    // Each read fetches the text from the native match again and returns a new
                    // String.
                    return m_wgInstance.GetFormattedText();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public String RawText
        {
            get
            {
                try
                {
                    return m_wgInstance.GetRawText();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CSearchMatch Follower
        {
            get
            {
                try
                {
                    // Null marks the end of a chain of followers; for a non-null follower each
                    // read builds a new CSearchMatch wrapper, so two reads are different objects.
                    return m_wgInstance.GetFollower();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public String Identifier
        {
            get
            {
                try
                {
                    return m_wgInstance.GetIdentifier();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }
    }

    //================================================================ 
    // CSearchResult
    //---------------------------------------------------------------- 
    public class CSearchResult : CIDRSObj
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Reference                                             ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //-------------------------------------------------------------- 
        //-- Field
        //-------------------------------------------------------------- 
        private WGSearchResult m_wgInstance;

        //-------------------------------------------------------------- 
        //-- Property
        //-------------------------------------------------------------- 
        override internal WGHandle Handle
        {
            get
            {
                return m_wgInstance;
            }
        }


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CSearchResult(WGSearchResult wgInstance)
        {
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CSearchResult(IntPtr ptr, Boolean isFromCreate = false) : this(new WGSearchResult(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor                                           ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CSearchResult()
        {
            m_wgInstance = new WGSearchResult();
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public String Identifier
        {
            get
            {
                try
                {
                    // Read-only here; the identifier comes from the native result.
                    return m_wgInstance.GetIdentifier();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Value Methode                                         ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CIDRSObjArray<CSearchMatch> Matches
        {
            get
            {
                try
                {
                    // Repeated reads return the cached array object until the wrapper reports a
                    // different native array, as decided in WGSearchResult.GetMatches.
                    return m_wgInstance.GetMatches();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }
    }

    //================================================================ 
    // CTextSearchContext
    //---------------------------------------------------------------- 
    public class CTextSearchContext : CSearchContext, IDisposable
    {
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Reference                                             ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //-------------------------------------------------------------- 
        //-- Field
        //-------------------------------------------------------------- 
        private WGTextSearchContext m_wgInstance;

        //-------------------------------------------------------------- 
        //-- Property
        //-------------------------------------------------------------- 
        override internal WGHandle Handle
        {
            get
            {
                return m_wgInstance;
            }
        }


        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor holder                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        private protected CTextSearchContext(WGTextSearchContext wgInstance) : base(wgInstance)
        {
            // Same holder pattern as the other search contexts, keeping the text-specific wrapper
            // type.
            m_wgInstance = wgInstance;
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor Internal 2                                ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        internal CTextSearchContext(IntPtr ptr, Boolean isFromCreate = false) : this(new WGTextSearchContext(ptr, isFromCreate))
        {
            // DO nothing.
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor public                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CTextSearchContext() : this(new WGTextSearchContext())
        {
            try
            {
                // Parameterless form creates the context without text; Text can be set later.
                m_wgInstance.Create();
            }
            finally
            {
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Constructor public                                    ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public CTextSearchContext(String strText) : this(new WGTextSearchContext())
        {
            try
            {
                // Creates the native context with the initial text in one call instead of Create
                // followed by setting Text.
                m_wgInstance.Create(strText);
            }
            finally
            {
                GC.KeepAlive(strText);
                GC.KeepAlive(this);
            }
        }

        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        //++  Method Property                                       ++ 
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++ 
        public String Text
        {
            set
            {
                try
                {
                    // Works on the existing native context; the temporary wrapped string is
                    // released once the call returns.
                    m_wgInstance.SetText(value);
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
            get
            {
                try
                {
                    // Reads the text back from the native context, so it reflects the latest
                    // SetText or constructor argument as stored there.
                    return m_wgInstance.GetText();
                }
                finally
                {
                    GC.KeepAlive(this);
                }
            }
        }
    }
}
