/*
 * Models one node of a tree list view. A node exposes its text, full path, parent, children and
 * index, and lets callers add children or sub-items, expand it, clear it and remove child nodes.
 */
using System.Drawing;

namespace weldaVo.IWInterfaces
{
    public interface ITreeListViewItem
    {
        string Value { get; }
        string FullPath { get; }
        ITreeListViewItem Parent { get; }
        object Context { get; }
        ITreeListViewItem[] Items { get; }
        int Index { get; }

        /// <summary>
        /// Returns the new child, so callers can add items beneath it in turn.
        /// </summary>
        ITreeListViewItem AddItem(string value, int imageindex, object context);

        void AddSubItem(string value);

        void RemoveSubItem(int index);

        void Expand();

        /// <summary>
        /// Clears all items from this node and its subtree
        /// </summary>
        void Clear();

        void Remove (ITreeListViewItem item);

        Font Font { get; set; }
    }
}
