using NetOffice.WordApi;

namespace Welvitor.OfficeAddin.Net.ExtensionMethods
{
	public static class ApplicationExt
	{
		/// <summary>
		/// Quits the application without saving the normal template.
		/// </summary>
		public static void CloseApp(this Application App)
		{
			if (App != null)
			{
				Template normalTemplate = App.NormalTemplate;
				if (null != normalTemplate)
				{
					// Marked saved so that Quit neither saves nor prompts for the normal template.
					normalTemplate.Saved = true;
				}
				normalTemplate?.Dispose();
				App.Quit(false);
				App.Dispose();
				App = null;
			}
		}
	}

	public static class DocumentExt
	{
		/// <summary>
		/// Closes the document without saving.
		/// </summary>
		public static void CloseDoc(this Document Doc)
		{
			if (Doc != null)
			{
				// false discards unsaved changes.
				Doc.Close(false);
				Doc.Dispose();
				Doc = null;
			}
		}
	}
}
