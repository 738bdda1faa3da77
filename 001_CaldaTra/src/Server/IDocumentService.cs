/*
 * Declares the document operations a server exposes. Every member except HasOpenDocs takes a
 * connection id string as its first argument to pick which connection's document the call acts on.
 */
using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json;
using CaldaTra.Messages;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using Serilog;
namespace CaldaTra.Server {
    public interface IDocumentService {
        void NewDocument(string connectionId, INativeXfaAPI document);
        void CloseDocument(string connectionId);
        /// <summary>
        /// The document content arrives as a string despite the parameter name, and perfTimer
        /// defaults to null so callers may omit it.
        /// </summary>
        void OpenDocument(string connectionId, string fileStream, Stopwatch perfTimer = null);
        void SaveAsDocument(string connectionId, bool flatten);
        void UpdateDocument(string connectionId, UpdateMessage updateParameters);
        /// <summary>
        /// The edit is described by the change text, the prior value and the start and end of the
        /// selection range.
        /// </summary>
        void NotifyFieldEdit(string connectionId, string name, string change, string previousValue, int startSelection, int endSelection);
        void GetDocumentPages(string connectionId, int firstPage, int numPages);
        void ResetDocument(string connectionId);
        void RedoDocument(string connectionId);
        void UndoDocument(string connectionId);
        void Disconnect(string connectionId);
        void SaveDocument(string connectionId);
        void SaveOnExitDocument(string connectionId);
        void EmailDocument(string connectionId);
        void MessageBoxResult(string connectionId, string result);
        void FilePickerResult(string connectionId, ICollection<string> paths);
        /// <summary>
        /// This is the only member with no connection id, so it answers across all connections.
        /// </summary>
        bool HasOpenDocs();
        void DeleteAnnotation(string connectionId, int page, string id);
        void UpdateAnnotation(string connectionId, int page, BaseAnnotation annotation);
        /// <summary>
        /// A markup and its popup are passed together as two annotations for the same page.
        /// </summary>
        void AddMarkup(string connectionId, int page, BaseAnnotation markup, BaseAnnotation popup);
    }
}
