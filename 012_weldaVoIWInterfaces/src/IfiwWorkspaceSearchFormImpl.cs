/*
 * Abstract base that clients derive from to supply their own workspace search results view. Its
 * display state, such as visibility, position, font, search text, items and columns, is abstract,
 * so each subclass must provide it. Every public virtual operation here, from adding and clearing
 * items to showing, sorting and focusing, throws NotSupportedException until a subclass overrides
 * it. Events are raised only through the protected On methods, which pass the caller's sender and
 * arguments to subscribers unchanged.
 */
namespace weldaVo.IWInterfaces
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;

    /// <summary>
    /// A Base class to be implemented by Clients to supply custom WorkspaceSearch results. (.NET)
    /// </summary>
    public abstract class IfiwWorkspaceSearchFormImpl : weldaVo.IWInterfaces.IfiwWorkspaceSearchForm, weldaVo.IWInterfaces.IWWorkspaceSearchView, weldaVo.IWInterfaces.IfiwForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:weldaVo.IWInterfaces.IfiwWorkspaceSearchFormImpl" /> class.
        /// </summary>
        protected IfiwWorkspaceSearchFormImpl()
        {
        }

        /// <summary>
        /// Handlers receive a CancelEventArgs, and OnContextMenuOpening passes the caller's args
        /// object straight through, so the caller can read any Cancel value the handlers set once
        /// the raiser returns.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler ContextMenuOpening;

        public event System.Windows.Forms.ColumnWidthChangedEventHandler ColumnWidthChanged;

        public event System.Windows.Forms.ColumnReorderedEventHandler ColumnReordered;

        public event System.Windows.Forms.MouseEventHandler ColumnHeaderRightClick;

        public event System.Windows.Forms.ColumnClickEventHandler ColumnClick;
        /// <summary>
        /// These events carry only plain EventArgs; details such as the current text or selection
        /// are exposed through properties like SearchText and SelectedItem.
        /// </summary>
        public event EventHandler GearClick;
        public event EventHandler SearchTextChanged;
        public event EventHandler ItemSelected;
        public event EventHandler Expand;
        public event EventHandler HideRequest;

        /// <summary>
        /// These members are abstract with no default, so a subclass must implement each of them,
        /// including the read-only Active, ImageList, SelectedItem, Items and Columns.
        /// </summary>
        public abstract bool Visible { get; set; }
        public abstract System.Drawing.Point Location { get; set; }
        public abstract System.Drawing.Size Size { get; set; }
        public abstract bool Active { get; }
        public abstract System.Drawing.Font Font { get; set; }
        public abstract System.Collections.IComparer Comparer { get; set; }
        public abstract ImageList ImageList { get; }
        public abstract string SearchText { get; set; }
        public abstract ITreeListViewItem SelectedItem { get; }

        public abstract ITreeListViewItem[] Items { get; }

        public abstract System.Windows.Forms.ListView.ColumnHeaderCollection Columns { get; }

        /// <summary>
        /// Throws NotSupportedException whatever the arguments, so a subclass that fills the result
        /// list must override it, and callers holding the base type should expect the exception.
        /// </summary>
        public virtual ITreeListViewItem AddItem(string text, int imageindex, object context)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate both throw by default, so a subclass that overrides one should
        /// override the other, or a caller using them together fails partway through.
        /// </summary>
        public virtual void BeginUpdate()
        {
            throw new System.NotSupportedException();
        }

        public virtual void Clear()
        {
            throw new System.NotSupportedException();
        }

        public virtual void CloseForm()
        {
            throw new System.NotSupportedException();
        }

        public virtual void DisposeForm()
        {
            throw new System.NotSupportedException();
        }

        public virtual void EndUpdate()
        {
            throw new System.NotSupportedException();
        }

        public virtual void Remove(ITreeListViewItem item)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Both ShowForm overloads throw until overridden, so a subclass must implement each way of
        /// displaying the form that its callers use.
        /// </summary>
        public virtual System.Windows.Forms.DialogResult ShowForm()
        {
            throw new System.NotSupportedException();
        }

        public virtual System.Windows.Forms.DialogResult ShowForm(System.Windows.Forms.IWin32Window owner)
        {
            throw new System.NotSupportedException();
        }

        public virtual void ShowProgress(bool show, string message)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Checks for subscribers first, so raising the event with none attached does nothing
        /// instead of throwing a NullReferenceException. The given sender is passed on rather than
        /// this, so handlers see whatever sender the subclass supplies.
        /// </summary>
        protected virtual void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs args)
        {
            if (this.ContextMenuOpening != null)
            {
                this.ContextMenuOpening(sender, args);
            }
        }

        protected virtual void OnColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs args)
        {
            if (this.ColumnWidthChanged != null)
            {
                this.ColumnWidthChanged(sender, args);
            }
        }

        /// <summary>
        /// Follows the same pattern as the other raisers: nothing happens without subscribers, and
        /// sender and args are passed on unchanged.
        /// </summary>
        protected virtual void OnGearClick(object sender, EventArgs args)
        {
            if (this.GearClick != null)
            {
                this.GearClick(sender, args);
            }
        }

        protected virtual void OnColumnHeaderRightClick(object sender, System.Windows.Forms.MouseEventArgs args)
        {
            if (this.ColumnHeaderRightClick != null)
            {
                this.ColumnHeaderRightClick(sender, args);
            }
        }

        protected virtual void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs args)
        {
            if (this.ColumnClick != null)
            {
                this.ColumnClick(sender, args);
            }
        }

        protected virtual void OnSearchTextChanged(object sender, EventArgs args)
        {
            if (this.SearchTextChanged != null)
            {
                this.SearchTextChanged(sender, args);
            }
        }

        protected virtual void OnItemSelected(object sender, EventArgs args)
        {
            if (this.ItemSelected != null)
            {
                this.ItemSelected(sender, args);
            }
        }

        protected virtual void OnExpand(object sender, EventArgs args)
        {
            if (this.Expand != null)
            {
                this.Expand(sender, args);
            }
        }

        /// <summary>
        /// Hides nothing itself and only notifies subscribers, so any hiding is left to whoever
        /// handles HideRequest.
        /// </summary>
        protected virtual void OnHideRequest(object sender, EventArgs args)
        {
            if (this.HideRequest != null)
            {
                this.HideRequest(sender, args);
            }
        }

        /// <summary>
        /// SetFocus, SetListTreeViewAccessName and AccessibilityNotifyClients all throw by default,
        /// so focus and accessibility support exist only in subclasses that override them.
        /// </summary>
        public virtual void SetFocus()
        {
            throw new System.NotSupportedException();
        }

        public virtual void SetListTreeViewAccessName(string name)
        {
            throw new System.NotSupportedException();
        }

        public virtual void AccessibilityNotifyClients(AccessibleEvents accEvent, int childID)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Sort the columns.
        /// </summary>
        /// <param name="column">The column to sort.</param>
        /// <param name="order">The order of the sorting.</param>
        public virtual void Sort(int column, System.Windows.Forms.SortOrder order)
        {
            // Throws for every column and order until overridden; the column index and SortOrder
            // are not checked here.
            throw new System.NotSupportedException();
        }
    }
}
