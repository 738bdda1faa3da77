namespace Welvitor.OfficeAddin.Processing.UI
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The localized strings of strings.resx.
    /// </summary>
    internal class strings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Welvitor.OfficeAddin.Processing.UI.strings", typeof(strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string PPDlg_BookmarkRelationsProcessing
        {
            get { return ResourceManager.GetString("PPDlg_BookmarkRelationsProcessing", resourceCulture); }
        }

        internal static string PPDlg_CheckHeaderFooterStroy
        {
            get { return ResourceManager.GetString("PPDlg_CheckHeaderFooterStroy", resourceCulture); }
        }

        internal static string PPDlg_CollectBodyHyperlinks
        {
            get { return ResourceManager.GetString("PPDlg_CollectBodyHyperlinks", resourceCulture); }
        }

        internal static string PPDlg_CollectEndnotes
        {
            get { return ResourceManager.GetString("PPDlg_CollectEndnotes", resourceCulture); }
        }

        internal static string PPDlg_CollectFooterHyperlinks
        {
            get { return ResourceManager.GetString("PPDlg_CollectFooterHyperlinks", resourceCulture); }
        }

        internal static string PPDlg_CollectFootnotes
        {
            get { return ResourceManager.GetString("PPDlg_CollectFootnotes", resourceCulture); }
        }

        internal static string PPDlg_CollectHeaderFooterHyperlinks
        {
            get { return ResourceManager.GetString("PPDlg_CollectHeaderFooterHyperlinks", resourceCulture); }
        }

        internal static string PPDlg_CollectHeaderHyperlinks
        {
            get { return ResourceManager.GetString("PPDlg_CollectHeaderHyperlinks", resourceCulture); }
        }

        internal static string PPDlg_CollectInlineShapesHyperlink
        {
            get { return ResourceManager.GetString("PPDlg_CollectInlineShapesHyperlink", resourceCulture); }
        }

        internal static string PPDlg_CollectReferenceFields
        {
            get { return ResourceManager.GetString("PPDlg_CollectReferenceFields", resourceCulture); }
        }

        internal static string PPDlg_CollectWordBookmarks
        {
            get { return ResourceManager.GetString("PPDlg_CollectWordBookmarks", resourceCulture); }
        }

        internal static string PPDlg_ConvertHeading
        {
            get { return ResourceManager.GetString("PPDlg_ConvertHeading", resourceCulture); }
        }

        internal static string PPDlg_ConvertHeadings
        {
            get { return ResourceManager.GetString("PPDlg_ConvertHeadings", resourceCulture); }
        }

        internal static string PPDlg_DocumentRepagination
        {
            get { return ResourceManager.GetString("PPDlg_DocumentRepagination", resourceCulture); }
        }

        internal static string PPDlg_Title
        {
            get { return ResourceManager.GetString("PPDlg_Title", resourceCulture); }
        }

        internal static string PPDlg_WriteDataXML
        {
            get { return ResourceManager.GetString("PPDlg_WriteDataXML", resourceCulture); }
        }
    }
}
