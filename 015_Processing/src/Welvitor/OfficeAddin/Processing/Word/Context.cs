/*
 * Defines the context kinds for processing Word content: body, header/footer and text box. Each
 * passes its ContextType to the base constructor, which fixes Type for the object's life. The
 * header/footer and text-box kinds also carry a page height, and the header/footer kind records,
 * for each header/footer index, whether a header and a footer exist.
 */
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;

namespace Welvitor.OfficeAddin.Processing.Word
{
    public class Context : IContext
    {
        public Context( ContextType type )
        {
            Type = type;
        }

        #region IContext Members

        public ContextType Type { get; private set; }

        #endregion
    }

    public class SimpleContext : Context
    {
        public SimpleContext()
            : base(ContextType.Body)
        {
        }
    }

    public class HeaderFooterContext : Context
    {
        /// <summary>
        /// Index keys never set read as absent, because the Is...Exist methods check ContainsKey
        /// first.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<WdHeaderFooterIndex, bool> _isHeaderExist = new System.Collections.Generic.Dictionary<WdHeaderFooterIndex, bool>();
        readonly System.Collections.Generic.Dictionary<WdHeaderFooterIndex, bool> _isFooterExist = new System.Collections.Generic.Dictionary<WdHeaderFooterIndex, bool>();

        public HeaderFooterContext()
            : base(ContextType.HeaderFooter)
        {
        }
        public float PageHeight { get; set; }
        public object StartPageNumber { get; set; }
        public object EndPageNumber { get; set; }
        public WdHeaderFooterIndex HeaderFooterType { get; set; }

        /// <summary>
        /// Adds the key or overwrites it. For example, calling SetHeaderState(k, true) and then
        /// SetHeaderState(k, false) leaves k false rather than throwing on the duplicate key.
        /// </summary>
        public void SetHeaderState(WdHeaderFooterIndex key, bool value)
        {
            if (_isHeaderExist.ContainsKey(key))
            {
                _isHeaderExist[key] = value;
            }
            else
            {
                _isHeaderExist.Add(key, value);
            }
        }

        /// <summary>
        /// Returns false both for a key set to false and for a key that was never set.
        /// </summary>
        public bool IsHeaderExist(WdHeaderFooterIndex key)
        {
            return _isHeaderExist.ContainsKey(key) && _isHeaderExist[key];
        }

        /// <summary>
        /// Same add-or-overwrite rule as SetHeaderState, but kept in the separate footer map.
        /// </summary>
        public void SetFooterState(WdHeaderFooterIndex key, bool value)
        {
            if (_isFooterExist.ContainsKey(key))
            {
                _isFooterExist[key] = value;
            }
            else
            {
                _isFooterExist.Add(key, value);
            }
        }

        /// <summary>
        /// Returns false for any footer index never recorded.
        /// </summary>
        public bool IsFooterExist(WdHeaderFooterIndex key)
        {
            return _isFooterExist.ContainsKey(key) && _isFooterExist[key];
        }
    }


    public class TextBoxContext : Context
    {
        public TextBoxContext()
            : base(ContextType.TextBox)
        {
        }

        public float PageHeight { get; set; }
    }
}
