// Stand-in for the PDF engine the add-in drives (native, not in the tree).
using System;

/// <summary>One conversion of a document or file to PDF.</summary>
public interface IConverter : IDisposable
{
    IConverterSettings Settings();
    TaskStatement Print();
    void PreProcessDocument(string xmlFileName);
}
