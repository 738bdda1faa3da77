// Stand-in for the NetOffice Office wrapper (NetOffice.WordApi.Documents); Office is the host program, state is kept in memory.
using System.IO;

namespace NetOffice.WordApi
{
    public partial class Documents : NetOffice.ComCollection<Document>
    {
        private readonly Application application;

        public Documents(Application application)
        {
            this.application = application;
        }

        /// <summary>Opens a document holding the text of the file; a missing file is an error, as in Word.</summary>
        public Document Open(object fileName, object confirmConversions = null, object readOnly = null, object addToRecentFiles = null)
        {
            string path = Path.GetFullPath(fileName.ToString());
            if (!File.Exists(path))
                throw new System.Runtime.InteropServices.COMException("This file could not be found. (" + path + ")");
            var document = new Document { Model = DocumentModel.FromFile(path), FullName = path, Saved = true, Application = application };
            Items.Add(document);
            application.ActiveDocument = document;
            return document;
        }

        public Document OpenNoRepairDialog(object fileName, object confirmConversions = null, object readOnly = null, object addToRecentFiles = null)
        {
            return Open(fileName, confirmConversions, readOnly, addToRecentFiles);
        }

        public Document Add(object template = null, object newTemplate = null, object documentType = null, object visible = null)
        {
            // Add ignores all four arguments and gives an empty document, while Word bases the new
            // document on the template it is given.
            var document = new Document { Name = "Document" + (Count + 1), Saved = true, Application = application };
            Items.Add(document);
            application.ActiveDocument = document;
            return document;
        }

        internal void Remove(Document document)
        {
            Items.RemoveAll(d => d.Equals(document));
            if (document.Equals(application.ActiveDocument))
                application.ActiveDocument = Count > 0 ? this[Count] : null;
        }
    }
}
