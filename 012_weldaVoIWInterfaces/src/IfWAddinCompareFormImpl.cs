namespace weldaVo.IWInterfaces
{
    using System.Windows.Forms;

    /// <summary>
    /// .NET: IfWAddinCompareFormImpl is implemented by the WAddin Compare Form class
    /// </summary>
    public abstract class IfWAddinCompareFormImpl : weldaVo.IWInterfaces.IfWAddinCompareForm, weldaVo.IWInterfaces.IfiwForm
    {
        /// <summary>
        /// DialogResult
        /// </summary>
        public abstract DialogResult DialogResult
        {
            // Only a getter is declared, so callers read the outcome of the dialog and never set
            // it from outside.
            get;
        }
        
        /// <summary>
        /// Used to notify an external agent of an event that just occurred
        /// </summary>
        public event FormClosingEventHandler FormClosing;

        /// <summary>
        /// Get/Set the ConnectionMode to indicate that this form expects to be presented in a connected state
        /// or a virtually connected state
        /// </summary>
        public virtual IWEnumConnectionMode ConnectionMode { protected get; set; }

        /// <summary>
        /// Allow the action handler to handle the event
        /// </summary>
        /// <param name="e">Event to handle</param>
        protected virtual void OnFormClosing(FormClosingEventArgs e)
        {
            // Raising with no subscribers is a no-op; the null check keeps an unsubscribed form
            // from throwing when it closes.
            if (null != FormClosing)
            {
                // The sender is always this form, so a handler can tell which compare form raised
                // the close even if one handler serves many forms.
                FormClosing(this, e);
            }
        }

        /// <summary>
        /// Get/Set the Revised Author
        /// </summary>
        public abstract string RevisedAuthor { get; set; }

        /// <summary>
        /// Get/Set the Original Author
        /// </summary>
        public abstract string OriginalAuthor { get; set; }

        /// <summary>
        /// Closes the form.
        /// </summary>
        public abstract void CloseForm();

        /// <summary>
        /// Cleans up resources used by the form.
        /// </summary>
        public abstract void DisposeForm();

        /// <summary>
        /// Predesignates a ComparisonOperand against the active Microsoft Word document
        /// Note: This method is valid only when UI is active.
        /// </summary>
        /// <param name="documentObj"> Specifies which document should be predesignated</param>
        /// <param name="asOriginal"> Specifies whether to predesignating as the original document</param>
        public abstract void PredesignateComparisonOperandAgainstActiveDocument(IWObject documentObj, bool asOriginal);

        /// <summary>
        /// Predesignates the original document and revised document to be compared
        /// </summary>
        /// <param name="originalDocument"> Specifies the original document</param>
        /// <param name="revisedDocument"> Specifies the revisde document</param>
        public abstract void PredesignateComparisonOperands(IWObject originalDocument, IWObject revisedDocument);


        /// <summary>
        /// Display the form.
        /// </summary>
        public abstract DialogResult ShowForm();

        /// <summary>
        /// Display the form as a modal dialog box with the specified owner.
        /// </summary>
        public abstract DialogResult ShowForm(IWin32Window owner);
    }

}
