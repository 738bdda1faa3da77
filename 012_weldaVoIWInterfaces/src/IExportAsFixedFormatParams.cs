/*
 * Carries the settings for exporting a document to a fixed format over COM. Each property has a
 * fixed DispId, so late-bound callers reach it by number rather than by name.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.IWInterfaces
{
    [ComVisible(true)]
    [Guid("883A89CC-9BAC-46CF-AC7B-0A42C7D4AE0B")]
    public interface IExportAsFixedFormatParams
    {
        /// <summary>
        /// DispIds run 1 to 8 in declaration order; renumbering any of them breaks late-bound
        /// callers that depend on the old numbers.
        /// </summary>
        [DispId(1)]
        object OutputFileName { get; set; }
        [DispId(2)]
        bool OpenAfterExport { get; set; }
        [DispId(3)]
        bool KeepIRM { get; set; }
        [DispId(4)]
        bool BitmapMissingFonts { get; set; }
        [DispId(5)]
        bool UseISO19005_1 { get; set; }
        [DispId(6)]
        OptimizeFor ExportOptimizeFor { get; set; }
        [DispId(7)]
        IWEnumSaveDisposition SaveDisposition { get; set; }
        [DispId(8)]
        bool RelateToFixedFormatDocument {get;set;}
    }
}
