/*
 * Describes a control that shows offline documents grouped by age, by whether they are in use and
 * by conflict. It raises events when the user asks to sync, delete, open or unlock a document.
 */
using System;
using System.Collections.Generic;

namespace weldaVo.IWInterfaces
{
    public interface ISyncOfflineControl
    {
        string ApplicationName { get; set; }
        IWOptions WOptions { get; set; }

        /// <summary>
        /// Each age and in-use bucket maps a document to another document, whereas DocsHasConflict
        /// maps a document to a string.
        /// </summary>
        Dictionary<IWDocument, IWDocument> DocsToday { get; set; }
        Dictionary<IWDocument, IWDocument> DocsThisWeek { get; set; }
        Dictionary<IWDocument, IWDocument> DocsLastWeek { get; set; }
        Dictionary<IWDocument, IWDocument> DocsOlder { get; set; }
        Dictionary<IWDocument, IWDocument> DocsInUse { get; set; }
        Dictionary<IWDocument, string> DocsHasConflict { get; set; }

        event SyncOfflineEventHandler SyncOfflineDocument;
        event SyncOfflineEventHandler DeleteOfflineDocument;
        event SyncOfflineEventHandler OpenOfflineDocument;
        event SyncOfflineEventHandler UnlockOfflineDocument;
        /// <summary>
        /// RefreshView uses the plain EventHandler, unlike the four per-document events above it.
        /// </summary>
        event EventHandler RefreshView;

        void Reset();
        void UpdateView();
    }
}
