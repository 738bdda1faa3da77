// Stand-in for the PDF engine the add-in drives (native, not in the tree).
using System;

/// <summary>Marks a run of conversions that belong together; Converter.BatchDepth tells whether one is open.</summary>
public class ConverterBatch : IDisposable
{
    public ConverterBatch()
    {
        Welvitor.PdfCommon.Net.Engine.Converter.BatchDepth++;
    }

    public void Dispose()
    {
        Welvitor.PdfCommon.Net.Engine.Converter.BatchDepth--;
    }
}
