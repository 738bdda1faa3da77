// Stand-in for the PDF engine the add-in drives (native, not in the tree).
using System.Collections.Generic;
using Welvitor.PdfCommon.Net.Api;
using Welvitor.PdfCommon.Net.Engine;

/// <summary>Makes converters for an Office document (its automation object) or for a file.</summary>
public class ConverterFactory
{
    private static ConverterFactory instance;

    /// <summary>Events raised through RaiseEventCreationSuccessWithLanguageInfo, as "name|language".</summary>
    public static readonly List<string> RaisedEvents = new List<string>();

    public static ConverterFactory Instance()
    {
        return instance ?? (instance = new ConverterFactory());
    }

    public IConverter ConverterFromDocument(object document)
    {
        return new Converter(SourceReader.FromDocument(document));
    }

    public IConverter ConverterFromFile(string fileName)
    {
        return new Converter(SourceReader.FromFile(fileName));
    }

    public static FResults RaiseEventCreationSuccessWithLanguageInfo(string eventName, string languageName)
    {
        lock (RaisedEvents)
        {
            RaisedEvents.Add(eventName + "|" + languageName);
        }
        return FResults.OK;
    }
}
