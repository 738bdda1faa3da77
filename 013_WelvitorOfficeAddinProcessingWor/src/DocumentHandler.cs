/*
 * Walks an open Word document through NetOffice and gathers navigation data into an XML file.
 * Heading paragraphs become a tree of outline entries, and hyperlinks, REF/PAGEREF fields,
 * footnote and endnote marks become clickable regions with page destinations; Word bookmarks are
 * gathered first so links can be resolved against them. DocumentProcessing runs the steps in a
 * fixed order on a background worker, and every step resets the progress caption and bar and polls
 * CancellationPending. Positions that Word measures from the page top are flipped to a
 * bottom-origin Y by subtracting a page height from PageHeight, which picks its source from the
 * shared _context. Results build up in the handler's lists and dictionaries and are written once
 * by WriteData.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Welvitor.OfficeAddin.Processing.Containers;
using Welvitor.OfficeAddin.Processing.Enum;
using Welvitor.OfficeAddin.Processing.Struct;
using Welvitor.OfficeAddin.Processing.UI;
using Welvitor.OfficeAddin.Processing.Xml;
using NetOffice;
using NetOffice.OfficeApi.Enums;
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;
using Welvitor.OfficeAddin.Net.Common;
using Welvitor.OfficeAddin.Net.UI.Properties;

namespace Welvitor.OfficeAddin.Processing.Word
{
    /// <summary>
    /// The collections below are filled by the collectors and never cleared, so a second
    /// DocumentProcessing call on the same instance adds to what the first one gathered.
    /// </summary>
    public class DocumentHandler
    {
        /// <summary>
        /// Decides where PageHeight gets a page height. When it is null or Body-typed, the range's
        /// own page setup is read; HeaderFooter and TextBox contexts supply a stored height
        /// instead. The hyperlink collectors swap it as they move between body, text boxes and
        /// headers/footers, and CollectHyperlinks reads it to decide whether header/footer links
        /// are copied to later pages.
        /// </summary>
        private IContext _context;
        private readonly Document _document;
        private readonly ProgressForm _progressForm;
        private readonly Application _wordApplication;
        private readonly string _xmlPath;
        /// <summary>
        /// Both flag initialisers are replaced by the constructor arguments, which are the only
        /// values DocumentProcessing reads.
        /// </summary>
        private readonly bool _detectActiveElements = true;
        private readonly bool _convertHeadingsToBookmarks = true;
        /// <summary>
        /// Header kinds that exist as story ranges, filled by CheckHeaderFooterStories and applied
        /// to every section; the list is appended to and never cleared.
        /// </summary>
        private readonly List<WdHeaderFooterIndex> _headerIndices = new List<WdHeaderFooterIndex>();
        private readonly List<WdHeaderFooterIndex> _footerIndices = new List<WdHeaderFooterIndex>();
        /// <summary>
        /// Every clickable region found, kept in discovery order, which is the order WriteData
        /// emits them. A link that wraps over several lines contributes one entry per line, and a
        /// header/footer link can add one copy per later page.
        /// </summary>
        private readonly List<HyperlinkInformation> _hyperlinkCollection = new List<HyperlinkInformation>();
        /// <summary>
        /// Maps a Word bookmark name to its page, Left and bottom-origin Top. It is filled by
        /// CollectWordBookmarks together with the "_top" entry and read by FillDestination.
        /// </summary>
        private readonly Dictionary<string, DestinationInformation> _wordBookmarkCollection = new Dictionary<string, DestinationInformation>();
        /// <summary>
        /// Maps an outline level to the headings found with that level, in the order
        /// ConvertHeadings found them.
        /// </summary>
        private Dictionary<int, List<BookmarkInformation>> _fullBookmarkDictionary = new Dictionary<int, List<BookmarkInformation>>();
        /// <summary>
        /// Maps a 1-based discovery index to an outline level: index k is the k-th distinct level
        /// that ConvertHeadings met. BookmarkRelationsProcessing walks these indices downwards to
        /// pair each level with the one discovered just before it.
        /// </summary>
        private Dictionary<int, int> _indexToLevelDictionary = new Dictionary<int, int>();
        /// <summary>
        /// Root entries of the heading tree. It stays null until BookmarkRelationsProcessing finds
        /// at least one heading, and WriteData skips the tree while it is null.
        /// </summary>
        private List<BookmarkInformation> _topLevelBookmarkInformations;
        /// <summary>
        /// Filled first in DocumentProcessing and returned by PageHeight whenever a range's
        /// PageSetup cannot be read.
        /// </summary>
        private float _cachedDocumentPageHeight = 0;
        /// <summary>
        /// Used only by CacheDocumentPageHeight when the document's own PageSetup cannot be read.
        /// </summary>
        private const float LetterPageHeightInPoints = 792.0f; // 11 inches in points

        /// <summary>
        /// Turns each footnote's reference mark into one or more link regions whose destination is
        /// the footnote text. UpdateTextBounds supplies one region per line of the mark, and all of
        /// them share the destination computed once per note.
        /// </summary>
        private void CollectFootnotes()
        {
            if (NeedToStop())
            {
                return;
            }

            _progressForm.SetText(strings.PPDlg_CollectFootnotes);
            // Every collector restarts the shared progress bar at 0, so the bar shows only the
            // current step's progress.
            _progressForm.BgWorker.ReportProgress(0);

            try
            {
                var footnotes = _document.Footnotes;
                int footnoteCount = footnotes.Count;

                // With no footnotes the bar is set to full and the method returns before any COM
                // item is read.
                if (footnoteCount == 0)
                {
                    _progressForm.BgWorker.ReportProgress(100);
                    return;
                }

                // Word collections are 1-based, so the loop runs from 1 to Count inclusive.
                for (int footnoteIndex = 1; footnoteIndex <= footnoteCount; footnoteIndex++)
                {
                    // Integer division gives a whole percent; for example, note 3 of 8 reports 3 *
                    // 100 / 8 = 37.
                    _progressForm.BgWorker.ReportProgress(footnoteIndex * 100 / footnoteCount);

                    // A cancel found here returns at once and skips the final ReportProgress(100).
                    if (NeedToStop())
                    {
                        return;
                    }

                    // Each note has its own try, so a failure logs that note's index and the loop
                    // goes on with the next note.
                    try
                    {
                        var footnote = footnotes[footnoteIndex];
                        var footnoteRange = footnote.Reference;
                        object footnotePageNumber = footnoteRange.Information(WdInformation.wdActiveEndPageNumber);

                        // Template for the regions: UpdateTextBounds clones it once per line, so
                        // every region carries this note type, page, bookmark flag and empty
                        // description.
                        var footnoteHyperlink = new HyperlinkInformation
                        {
                            NoteType = NoteType.FootNote,
                            Page = { Value = footnotePageNumber },
                            IsBookmarkTarget = true,
                            Description = { Value = string.Empty }
                        };

                        var footnoteHyperlinks = UpdateTextBounds(footnoteRange, footnoteHyperlink);

                        // A mark that yields no bounds adds nothing, and the destination reads
                        // below are skipped.
                        if (footnoteHyperlinks.Count == 0) continue;

                        var footnoteTextRange = footnote.Range;
                        // The destination page is read from the reference mark's range, while X
                        // and Y come from the footnote text range.
                        object destinationPage = footnoteRange.Information(WdInformation.wdActiveEndPageNumber);
                        object destinationX = footnoteTextRange.Information(WdInformation.wdHorizontalPositionRelativeToPage);
                        object destinationYinPoints = footnoteTextRange.Information(WdInformation.wdVerticalPositionRelativeToPage);
                        // Flips Word's top-measured Y to a bottom-origin value; on a 792 pt page a
                        // note at Y 700 gives 92.
                        float destinationY = PageHeight(footnoteRange) - Convert.ToSingle(destinationYinPoints);

                        // All line regions of one mark point to the same destination.
                        foreach (var hyperlinkInformation in footnoteHyperlinks)
                        {
                            hyperlinkInformation.Destination.Page.Value = destinationPage;
                            hyperlinkInformation.Destination.Top.Value = destinationY;
                            hyperlinkInformation.Destination.Left.Value = destinationX;
                            _hyperlinkCollection.Add(hyperlinkInformation);
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(Level.Error, "DocumentHandler.CollectFootnotes, Foot note index: {0}, Exception: {1}", footnoteIndex, exception.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.CollectFootnotes, Exception: {0}", exception.ToString());
            }

            _progressForm.BgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Does the same as CollectFootnotes for endnotes, but the destination page is the last
        /// page of the note's section or of the whole document, depending on where the document
        /// places endnotes.
        /// </summary>
        private void CollectEndnotes()
        {
            if (NeedToStop())
            {
                return;
            }

            _progressForm.SetText(strings.PPDlg_CollectEndnotes);
            _progressForm.BgWorker.ReportProgress(0);

            try
            {
                var endnotes = _document.Endnotes;
                int endnoteCount = endnotes.Count;

                if (endnoteCount == 0)
                {
                    _progressForm.BgWorker.ReportProgress(100);
                    return;
                }

                for (int noteIndex = 1; noteIndex <= endnoteCount; noteIndex++)
                {
                    _progressForm.BgWorker.ReportProgress(noteIndex * 100 / endnoteCount);

                    if (NeedToStop())
                    {
                        return;
                    }

                    try
                    {
                        var endnote = endnotes[noteIndex];
                        var endnoteRange = endnote.Reference;
                        object endnotePageNumber = endnoteRange.Information(WdInformation.wdActiveEndPageNumber);
                        // Location belongs to the Endnotes collection, not the single note, so
                        // every endnote in one run gets the same NoteType.
                        var endnoteLocation = endnotes.Location;

                        NoteType noteType = endnoteLocation == WdEndnoteLocation.wdEndOfSection
                                                ? NoteType.EndNoteSection
                                                : NoteType.EndNoteDocument;

                        var endnoteHyperlink = new HyperlinkInformation
                        {
                            NoteType = noteType,
                            Page = { Value = endnotePageNumber },
                            IsBookmarkTarget = true,
                            Description = { Value = string.Empty }
                        };

                        var endnoteHyperlinks = UpdateTextBounds(endnoteRange, endnoteHyperlink);

                        if (endnoteHyperlinks.Count == 0) continue;

                        var endnoteTextRange = endnote.Range;
                        object destinationX = endnoteTextRange.Information(WdInformation.wdHorizontalPositionRelativeToPage);
                        object destinationYinPoints = endnoteTextRange.Information(WdInformation.wdVerticalPositionRelativeToPage);

                        object destinationPage;
                        float destinationY;

                        // Section endnotes take their page from the end of the section holding the
                        // reference. A reference range that spans more than one section throws
                        // NotSupportedException; the per-note catch logs it and the note is
                        // skipped.
                        if (noteType == NoteType.EndNoteSection)
                        {
                            var sections = endnoteRange.Sections;

                            if (sections.Count != 1)
                            {
                                throw new NotSupportedException();
                            }

                            var currentSection = sections[1];
                            var currentSectionRange = currentSection.Range;
                            // Duplicating the section range and moving Start to End collapses it
                            // to an insertion point at the section's end, so Information reports
                            // the page on which the section ends, where its endnotes are printed.
                            var currentSectionLastPageRange = currentSectionRange.Duplicate;
                            currentSectionLastPageRange.Start = currentSectionRange.End;
                            destinationPage = currentSectionLastPageRange.Information(WdInformation.wdActiveEndPageNumber);
                            // This stores the height of that final page; the note's own Y is
                            // subtracted from it when the destinations are filled below.
                            destinationY = PageHeight(currentSectionLastPageRange);
                        }
                        else
                        {
                            // Document-level endnotes use the end of the last section, that is,
                            // the document's final page.
                            var documentSections = _document.Sections;
                            var documentSection = documentSections.Last;
                            var documentSectionRange = documentSection.Range;
                            var documentSectionLastPageRange = documentSectionRange.Duplicate;
                            documentSectionLastPageRange.Start = documentSectionRange.End;
                            destinationPage = documentSectionLastPageRange.Information(WdInformation.wdActiveEndPageNumber);
                            destinationY = PageHeight(documentSectionLastPageRange);
                        }

                        foreach (var hyperlinkInformation in endnoteHyperlinks)
                        {
                            hyperlinkInformation.Destination.Page.Value = destinationPage;
                            // Top = final page height minus the note text's Y; for example, 792 -
                            // 650 = 142.
                            hyperlinkInformation.Destination.Top.Value = destinationY - Convert.ToSingle(destinationYinPoints);
                            hyperlinkInformation.Destination.Left.Value = destinationX;
                            _hyperlinkCollection.Add(hyperlinkInformation);
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(Level.Error, "DocumentHandler.CollectEndnotes, End note index: {0}, Exception: {1}", noteIndex, exception.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.CollectEndnotes, Exception: {0}", exception.ToString());
            }

            _progressForm.BgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Makes link regions for REF and PAGEREF fields that carry the \h switch, which Word uses
        /// for clickable cross-references. The region is the field result, and the target is the
        /// bookmark named in the field code, resolved through _wordBookmarkCollection.
        /// </summary>
        private void CollectReferenceFields()
        {
            if (NeedToStop())
            {
                return;
            }

            _progressForm.SetText(strings.PPDlg_CollectReferenceFields);
            _progressForm.BgWorker.ReportProgress(0);

            try
            {
                var documentFields = _document.Fields;
                int fieldsCount = documentFields.Count;

                if (fieldsCount == 0)
                {
                    _progressForm.BgWorker.ReportProgress(100);
                    return;
                }

                for (int fieldIndex = 1; fieldIndex <= fieldsCount; fieldIndex++)
                {
                    _progressForm.BgWorker.ReportProgress(fieldIndex * 100 / fieldsCount);

                    if (NeedToStop())
                    {
                        return;
                    }

                    try
                    {
                        var field = documentFields[fieldIndex];
                        var fieldType = field.Type;

                        // Every other field type is skipped before its code text is read.
                        if (fieldType != WdFieldType.wdFieldPageRef && fieldType != WdFieldType.wdFieldRef) continue;

                        var fieldRange = field.Code;
                        var fieldText = fieldRange.Text;

                        if (string.IsNullOrEmpty(fieldText)) continue;

                        // The switch is found by a case-insensitive search anywhere in the code
                        // text, so \H counts as well.
                        bool isCorrectReference = fieldText.IndexOf(@"\h", StringComparison.OrdinalIgnoreCase) >= 0;

                        if (!isCorrectReference) continue;

                        // Split() with no arguments splits on whitespace and keeps empty entries.
                        // Field code text usually starts with a space, so " REF Name \h " gives
                        // ["", "REF", "Name", "\h", ""] and index 2 is the bookmark name.
                        string[] splittedText = fieldText.Split();

                        // Codes with fewer than three parts have no name at index 2 and are
                        // skipped.
                        if (splittedText.Length < 3) continue;

                        var fieldResult = field.Result;
                        // The region's page is the page on which the visible field result ends.
                        var fieldPage = fieldResult.Information(WdInformation.wdActiveEndPageNumber);
                        var fieldDescription = fieldResult.Text;

                        var fieldHyperlink = new HyperlinkInformation
                        {
                            IsBookmarkTarget = true,
                            Page = { Value = fieldPage },
                            Description = { Value = fieldDescription },
                            Destination = { BookmarkNameId = splittedText[2] }
                        };

                        // This only resolves if CollectWordBookmarks has already run; otherwise
                        // the destination falls back to zeros.
                        FillDestination(fieldHyperlink);

                        var fieldHyperlinks = UpdateTextBounds(fieldResult, fieldHyperlink);
                        // The field result can wrap, so one field may add several line regions.
                        _hyperlinkCollection.AddRange(fieldHyperlinks);
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(Level.Error, "DocumentHandler.CollectReferenceFields, Reference field index: {0}, Exception: {1}", fieldIndex, exception.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.CollectReferenceFields, Exception: {0}", exception.ToString());
            }

            _progressForm.BgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Records the page, Left and bottom-origin Top of each named Word bookmark into
        /// _wordBookmarkCollection, then adds the "_top" entry. Link collectors that run later look
        /// targets up here.
        /// </summary>
        private void CollectWordBookmarks()
        {
            if (NeedToStop())
            {
                return;
            }

            _progressForm.SetText(strings.PPDlg_CollectWordBookmarks);
            _progressForm.BgWorker.ReportProgress(0);

            Bookmarks docBookmarks = null;
            bool originalShowHidden = false;

            try
            {
                docBookmarks = _document.Bookmarks;
                // Hidden bookmarks, whose names begin with an underscore (such as the ones
                // cross-references point to), are counted and indexed only while ShowHidden is
                // true. The original setting is saved here and restored in the finally block,
                // including after the early returns.
                originalShowHidden = docBookmarks.ShowHidden;
                docBookmarks.ShowHidden = true;

                int bookmarkCount = docBookmarks.Count;

                // A document without bookmarks still gets the "_top" entry.
                if (bookmarkCount == 0)
                {
                    AddPredefinedBookmarks();
                    _progressForm.BgWorker.ReportProgress(100);
                    return;
                }

                for (int bookmarkIndex = 1; bookmarkIndex <= bookmarkCount; bookmarkIndex++)
                {
                    _progressForm.BgWorker.ReportProgress(bookmarkIndex * 100 / bookmarkCount);

                    if (NeedToStop())
                    {
                        return;
                    }

                    try
                    {
                        var bookmark = docBookmarks[bookmarkIndex];
                        var bookmarkStoryType = bookmark.StoryType;

                        // Bookmarks inside footnote, endnote and comment stories are not recorded,
                        // so links to them get FillDestination's zero destination.
                        switch (bookmarkStoryType)
                        {
                            case WdStoryType.wdFootnotesStory:
                            case WdStoryType.wdEndnotesStory:
                            case WdStoryType.wdCommentsStory:
                                continue;
                        }

                        var bookmarkRange = bookmark.Range;
                        var destination = new DestinationInformation();

                        // At this stage of DocumentProcessing _context is still null, so
                        // PageHeight tries a frame section first, then the range's page setup,
                        // then the cached height.
                        float bookmarkPageHeight = PageHeight(bookmarkRange);
                        string bookmarkName = bookmark.Name;
                        object bookmarkDestinationX = bookmarkRange.Information(WdInformation.wdHorizontalPositionRelativeToPage);
                        object bookmarkDestinationYinPoints = bookmarkRange.Information(WdInformation.wdVerticalPositionRelativeToPage);
                        object bookmarkDestinationPage = bookmarkRange.Information(WdInformation.wdActiveEndPageNumber);

                        destination.Left.Value = bookmarkDestinationX;
                        // Flip to bottom-origin: a bookmark at Y 100 on a 792 pt page is stored
                        // with Top 692.
                        destination.Top.Value = bookmarkPageHeight - Convert.ToSingle(bookmarkDestinationYinPoints);
                        destination.Page.Value = bookmarkDestinationPage;
                        // Dictionary.Add throws if the name is already present; the per-bookmark
                        // catch logs that and the first entry is kept.
                        _wordBookmarkCollection.Add(bookmarkName, destination);
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(Level.Error, "DocumentHandler.CollectWordBookmarks, Bookmark index: {0}, Exception: {1}", bookmarkIndex, exception.ToString());
                    }
                }

                // "_top" is added only after the loop completes; a cancel inside the loop returns
                // without it.
                AddPredefinedBookmarks();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.CollectWordBookmarks, Exception: {0}", exception.ToString());
            }
            finally
            {
                // Runs on every exit from the try, so the user's ShowHidden setting is never left
                // changed.
                if (docBookmarks != null) docBookmarks.ShowHidden = originalShowHidden;
            }

            _progressForm.BgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Adds a "_top" destination at the top-left corner of page 1, so links whose SubAddress is
        /// "_top" resolve like named bookmarks.
        /// </summary>
        private void AddPredefinedBookmarks()
        {
            var topOfFirstPageDestination = new DestinationInformation();
            var sections = _document.Sections;
            var firstDocumentSection = sections[1];
            var firstDocumentSectionRange = firstDocumentSection.Range;

            // If the first section's page setup cannot be read, the range is treated as empty and
            // no entry is added.
            if (IsRangeEmpty(firstDocumentSectionRange)) return;

            // The top edge in bottom-origin coordinates equals the full page height, for example
            // 792 on an 11-inch page.
            float firstPageTopYinPoints = PageHeight(firstDocumentSectionRange);

            topOfFirstPageDestination.Left.Value = 0;
            topOfFirstPageDestination.Top.Value = firstPageTopYinPoints;
            topOfFirstPageDestination.Page.Value = 1;
            // A real bookmark already stored as "_top" takes priority and is not replaced.
            if (!_wordBookmarkCollection.ContainsKey("_top"))
            {
                _wordBookmarkCollection.Add("_top", topOfFirstPageDestination);
            }
        }

        /// <summary>
        /// Returns false for null or for a hyperlink whose Address cannot be read. Any exception
        /// from the read counts as not accessible.
        /// </summary>
        private static bool IsHyperlinkAccessible(Hyperlink hyperlink)
        {
            if (hyperlink == null) return false;

            bool isAccessible = true;

            try
            {
                // The value is read only to see whether the read throws; the variable itself is
                // not used.
                string hyperlinkAddress = hyperlink.Address;
            }
            catch
            {
                isAccessible = false;
            }

            return isAccessible;
        }

        /// <summary>
        /// Installs a new SimpleContext before the main-story hyperlinks are collected. The same
        /// context remains in place for the inline-shape pass that CollectHyperlinks() runs next.
        /// </summary>
        private void CollectBodyHyperlinks()
        {
            _progressForm.SetText(strings.PPDlg_CollectBodyHyperlinks);
            _context = new SimpleContext();
            var hyperlinks = _document.Hyperlinks;
            CollectHyperlinks(hyperlinks);
        }

        /// <summary>
        /// The StoryRanges indexer throws for a story the document does not have; any exception
        /// here counts as "not present".
        /// </summary>
        private static bool IsStoryExists(StoryRanges storyRanges, WdStoryType type)
        {
            bool result = true;

            try
            {
                var storyRange = storyRanges[type];
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Records which header and footer kinds exist by probing the six header/footer story
        /// types. Each found story adds its WdHeaderFooterIndex to _headerIndices or
        /// _footerIndices; the lists are appended to, so each call adds again.
        /// </summary>
        private void CheckHeaderFooterStories()
        {
            _progressForm.SetText(strings.PPDlg_CheckHeaderFooterStroy);
            var storyRanges = _document.StoryRanges;
            WdStoryType[] storyTypes = new[]
            {
                WdStoryType.wdPrimaryHeaderStory,
                WdStoryType.wdPrimaryFooterStory,
                WdStoryType.wdFirstPageHeaderStory,
                WdStoryType.wdFirstPageFooterStory,
                WdStoryType.wdEvenPagesHeaderStory,
                WdStoryType.wdEvenPagesFooterStory
            };

            foreach (var storyType in storyTypes)
            {
                // Missing stories are skipped, so later lookups only touch header/footer kinds
                // that exist somewhere in the document.
                if (!IsStoryExists(storyRanges, storyType)) continue;

                switch (storyType)
                {
                    case WdStoryType.wdFirstPageHeaderStory:
                        _headerIndices.Add(WdHeaderFooterIndex.wdHeaderFooterFirstPage);
                        break;
                    case WdStoryType.wdFirstPageFooterStory:
                        _footerIndices.Add(WdHeaderFooterIndex.wdHeaderFooterFirstPage);
                        break;
                    case WdStoryType.wdEvenPagesHeaderStory:
                        _headerIndices.Add(WdHeaderFooterIndex.wdHeaderFooterEvenPages);
                        break;
                    case WdStoryType.wdEvenPagesFooterStory:
                        _footerIndices.Add(WdHeaderFooterIndex.wdHeaderFooterEvenPages);
                        break;
                    case WdStoryType.wdPrimaryHeaderStory:
                        _headerIndices.Add(WdHeaderFooterIndex.wdHeaderFooterPrimary);
                        break;
                    case WdStoryType.wdPrimaryFooterStory:
                        _footerIndices.Add(WdHeaderFooterIndex.wdHeaderFooterPrimary);
                        break;
                    default:
                        // The array holds exactly the six cases above, so this branch is not
                        // reached with the current array.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Collects header and footer links section by section. For each section it stores that
        /// section's page height, first and last page numbers and header/footer existence flags in
        /// one shared HeaderFooterContext, then processes headers before footers.
        /// </summary>
        private void CollectHeaderFooterHyperlinks()
        {
            CheckHeaderFooterStories();
            _context = new HeaderFooterContext();
            _progressForm.SetText(strings.PPDlg_CollectHeaderFooterHyperlinks);
            var sections = _document.Sections;
            int documentSectionCount = sections.Count;
            for (int sectionIndex = 1; sectionIndex <= documentSectionCount; sectionIndex++)
            {
                // The cast relies on the HeaderFooterContext assigned just above; nothing inside
                // the loop replaces _context.
                var context = (HeaderFooterContext)_context;
                var section = sections[sectionIndex];
                var sectionPageSetup = section.PageSetup;
                // While this section is processed, PageHeight returns this value for every range,
                // since header/footer ranges are not tied to one body page.
                context.PageHeight = sectionPageSetup.PageHeight;
                var sectionRange = section.Range;
                // Collapsing one copy to the section end and another to its start gives the last
                // and first page numbers; a section laid out on pages 4 to 9 gives pageFrom 4 and
                // pageTo 9.
                var lastPageRange = sectionRange.Duplicate;
                lastPageRange.Start = sectionRange.End;
                var firstPageRange = sectionRange.Duplicate;
                firstPageRange.End = sectionRange.Start;
                object pageFrom = firstPageRange.Information(WdInformation.wdActiveEndPageNumber);
                object pageTo = lastPageRange.Information(WdInformation.wdActiveEndPageNumber);
                context.StartPageNumber = pageFrom;
                context.EndPageNumber = pageTo;
                var documentSectionHeaders = section.Headers;
                // The existence flags are stored per section; CollectHyperlinks reads the
                // even-page and first-page flags to decide which later pages get copies of a link.
                foreach (var headerIndex in _headerIndices)
                {
                    var header = documentSectionHeaders[headerIndex];
                    bool exist = header.Exists;
                    context.SetHeaderState(headerIndex, exist);
                }
                var documentSectionFooters = section.Footers;
                foreach (var footerIndex in _footerIndices)
                {
                    var footer = documentSectionFooters[footerIndex];
                    bool exist = footer.Exists;
                    context.SetFooterState(footerIndex, exist);
                }
                CollectHeaderHyperlinks(documentSectionHeaders);
                CollectFooterHyperlinks(documentSectionFooters);
            }
        }

        /// <summary>
        /// Collects the text hyperlinks and inline-shape hyperlinks of one header or footer kind,
        /// but only if that kind exists in the section. HeaderFooterType must be set before
        /// CollectHyperlinks runs, because its page-copying rules depend on it.
        /// </summary>
        private void ProcessHeaderFooter(HeadersFooters item, WdHeaderFooterIndex wdHeaderFooterIndex)
        {
            var headerFooter = item[wdHeaderFooterIndex];
            bool exists = headerFooter.Exists;
            if (exists)
            {
                // The "as" cast yields null unless the caller has installed a HeaderFooterContext,
                // and the next line would then throw.
                var context = _context as HeaderFooterContext;
                context.HeaderFooterType = wdHeaderFooterIndex;
                var headerFooterRange = headerFooter.Range;
                var hyperlinks = headerFooterRange.Hyperlinks;
                CollectHyperlinks(hyperlinks);
                var shapes = headerFooterRange.InlineShapes;
                CollectInlineShapesHyperlink(shapes);
            }
        }

        /// <summary>
        /// Runs ProcessHeaderFooter for each header kind recorded by CheckHeaderFooterStories.
        /// </summary>
        private void CollectHeaderHyperlinks(HeadersFooters documentSectionHeaders)
        {
            _progressForm.SetText(strings.PPDlg_CollectHeaderHyperlinks);
            foreach (var headerIndex in _headerIndices)
            {
                ProcessHeaderFooter(documentSectionHeaders, headerIndex);
            }
        }

        /// <summary>
        /// Runs ProcessHeaderFooter for each footer kind recorded by CheckHeaderFooterStories.
        /// </summary>
        private void CollectFooterHyperlinks(HeadersFooters documentSectionFooters)
        {
            _progressForm.SetText(strings.PPDlg_CollectFooterHyperlinks);
            foreach (var footerIndex in _footerIndices)
            {
                ProcessHeaderFooter(documentSectionFooters, footerIndex);
            }
        }

        /// <summary>
        /// Runs the main-story hyperlinks, then the document's inline shapes, then text-box shapes,
        /// in that order. An exception escaping one pass skips the passes after it and is logged
        /// here.
        /// </summary>
        private void CollectHyperlinks()
        {
            try
            {
                CollectBodyHyperlinks();
                var inlineShapes = _document.InlineShapes;
                CollectInlineShapesHyperlink(inlineShapes);
                CollectShapeTextRangeHyperlink();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.CollectHyperlinks, Exception: {0}", exception.ToString());
            }
        }

        /// <summary>
        /// Collects hyperlinks inside text-box shapes. Each text box gets a new TextBoxContext
        /// holding the page height of its anchor, so PageHeight uses that height for every range
        /// inside the box.
        /// </summary>
        private void CollectShapeTextRangeHyperlink()
        {
            try
            {
                var shapes = _document.Shapes;
                int shapeCount = shapes.Count;
                for (int shapeIndex = 1; shapeIndex <= shapeCount; shapeIndex++)
                {
                    try
                    {
                        var shape = shapes[shapeIndex];
                        // Only text boxes are handled; other shapes are skipped.
                        if (shape.Type != MsoShapeType.msoTextBox)
                            continue;
                        var textFrame = shape.TextFrame;
                        var textRange = textFrame.TextRange;
                        var hyperlinks = textRange.Hyperlinks;
                        // The context is cleared after this loop, so collectors that run later in
                        // DocumentProcessing do not see it in PageHeight.
                        _context = new TextBoxContext();
                        var context = (TextBoxContext)_context;

                        // The anchor is the body range the shape is attached to; its page setup
                        // gives the height of the page on which the box appears.
                        var anchor = shape.Anchor;
                        float pageHeight = 0;
                        var pageSetup = anchor.PageSetup;

                        try
                        {
                            // Try to get page setup from anchor first
                            pageHeight = pageSetup.PageHeight;
                        }
                        catch
                        {
                            // Fallback to document-level page setup
                            pageHeight = _document.PageSetup.PageHeight;
                        }

                        // Must be set before CollectHyperlinks, which reaches PageHeight through
                        // the bounds helpers.
                        context.PageHeight = pageHeight;
                        CollectHyperlinks(hyperlinks);
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(Level.Error, "DocumentHandler.CollectShapeTextRangeHyperlink, Shape index: {0}, Exception: {1}", shapeIndex, exception.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.CollectShapeTextRangeHyperlink, Exception: {0}", exception.ToString());
            }

            _context = null;
        }

        /// <summary>
        /// Adds one region per inline shape that has a readable hyperlink, and the region is the
        /// shape's whole rectangle. Progress is reported after each shape, whether it succeeded or
        /// failed.
        /// </summary>
        private void CollectInlineShapesHyperlink(InlineShapes inlineShapes)
        {
            _progressForm.SetText(strings.PPDlg_CollectInlineShapesHyperlink);
            _progressForm.BgWorker.ReportProgress(0);

            try
            {
                int shapeCount = inlineShapes.Count;

                for (int shapeIndex = 1; shapeIndex <= shapeCount; shapeIndex++)
                {
                    try
                    {
                        var inlineShape = inlineShapes[shapeIndex];
                        // Reading Hyperlink on a shape without a link does not stop the loop:
                        // IsHyperlinkAccessible rejects it, or the per-shape catch logs it.
                        var inlineShapeHyperlink = inlineShape.Hyperlink;

                        if (!IsHyperlinkAccessible(inlineShapeHyperlink)) continue;

                        // An empty Address marks a link inside the document; its target bookmark
                        // name is in SubAddress.
                        var shapeHyperlink = new HyperlinkInformation { IsBookmarkTarget = string.IsNullOrEmpty(inlineShapeHyperlink.Address) };

                        if (shapeHyperlink.IsBookmarkTarget)
                        {
                            shapeHyperlink.Address.Value = string.Empty;
                            shapeHyperlink.Destination.BookmarkNameId = inlineShapeHyperlink.SubAddress;
                            FillDestination(shapeHyperlink);
                        }
                        else
                        {
                            shapeHyperlink.Address.Value = inlineShapeHyperlink.Address;
                        }

                        // The screen tip becomes the description written with the region.
                        shapeHyperlink.Description.Value = inlineShapeHyperlink.ScreenTip;
                        UpdateInlineShapeBounds(inlineShape, shapeHyperlink);

                        _hyperlinkCollection.Add(shapeHyperlink);
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(Level.Error, "DocumentHandler.CollectInlineShapesHyperlink, Inline shape index: {0}, Exception: {1}", shapeIndex, exception.ToString());
                    }

                    _progressForm.BgWorker.ReportProgress(shapeIndex * 100 / shapeCount);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.CollectInlineShapesHyperlink, Exception: {0}", exception.ToString());
            }

            _progressForm.BgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Turns each entry of a Hyperlinks collection into bottom-origin regions and adds them to
        /// _hyperlinkCollection. Text links give one region per line and shape links give one
        /// rectangle. In a header/footer context, copies are also added for later pages of the
        /// section that repeat the same header or footer.
        /// </summary>
        private void CollectHyperlinks(Hyperlinks hyperlinks)
        {
            if (NeedToStop())
            {
                return;
            }

            _progressForm.BgWorker.ReportProgress(0);

            try
            {
                int hyperlinkCount = hyperlinks.Count;

                if (hyperlinkCount == 0)
                {
                    _progressForm.BgWorker.ReportProgress(100);
                    return;
                }

                for (int hyperlinkIndex = 1; hyperlinkIndex <= hyperlinkCount; hyperlinkIndex++)
                {
                    _progressForm.BgWorker.ReportProgress(hyperlinkIndex * 100 / hyperlinkCount);

                    if (NeedToStop())
                    {
                        return;
                    }

                    try
                    {
                        Hyperlink hyperlink = null;
                        try
                        {
                            hyperlink = hyperlinks[hyperlinkIndex]; // it should go to COMException (Property is unsupported in the current Web Page context.)
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                            // The item cannot be read in this context, so it is skipped without a
                            // log entry.
                            continue;
                        }


                        if (!IsHyperlinkAccessible(hyperlink)) continue;

                        // Only shape and range link types are handled below; every other type is
                        // skipped by the final else.
                        MsoHyperlinkType hyperlinkType = hyperlink.Type;
                        // Same rule as for inline shapes: no Address means an internal link
                        // resolved through FillDestination.
                        var hyperlinkInformation = new HyperlinkInformation { IsBookmarkTarget = string.IsNullOrEmpty(hyperlink.Address) };

                        if (hyperlinkInformation.IsBookmarkTarget)
                        {
                            hyperlinkInformation.Address.Value = string.Empty;
                            hyperlinkInformation.Destination.BookmarkNameId = hyperlink.SubAddress;
                            FillDestination(hyperlinkInformation);
                        }
                        else
                        {
                            hyperlinkInformation.Address.Value = hyperlink.Address;
                        }

                        hyperlinkInformation.Description.Value = hyperlink.ScreenTip;
                        var hyperlinkInformations = new List<HyperlinkInformation>();

                        // The shape's anchor range is reached by selecting the shape and reading
                        // the application's Selection. This changes the user's selection in Word.
                        if (hyperlinkType == MsoHyperlinkType.msoHyperlinkShape)
                        {
                            var hyperlinkShape = hyperlink.Shape;
                            hyperlinkShape.Select();
                            var selection = _wordApplication.Selection;
                            var range = selection.Range;
                            var inlineShapes = range.InlineShapes;
                            // If the selection holds inline shapes, the link is not recorded here.
                            // Inside a text box those shapes are passed to
                            // CollectInlineShapesHyperlink; body inline shapes are gathered
                            // separately from _document.InlineShapes.
                            if (inlineShapes.Count != 0)
                            {
                                if (_context != null && _context.Type == ContextType.TextBox)
                                {
                                    CollectInlineShapesHyperlink(inlineShapes);
                                }

                                continue;
                            }

                            // The page of the anchor range becomes the page of the shape's region.
                            object hyperlinkPageNumber = range.Information(WdInformation.wdActiveEndPageNumber);
                            hyperlinkInformation.Page.Value = hyperlinkPageNumber;
                            UpdateShapeBounds(hyperlinkShape, range, hyperlinkInformation);
                            hyperlinkInformations.Add(hyperlinkInformation);
                        }
                        else if (hyperlinkType == MsoHyperlinkType.msoHyperlinkRange)
                        {
                            var hyperlinkRange = hyperlink.Range;
                            object hyperlinkPageNumber = hyperlinkRange.Information(WdInformation.wdActiveEndPageNumber);
                            hyperlinkInformation.Page.Value = hyperlinkPageNumber;
                            // Text links are split into per-line regions, each cloned from
                            // hyperlinkInformation.
                            hyperlinkInformations.AddRange(UpdateTextBounds(hyperlinkRange, hyperlinkInformation));
                        }
                        else
                            continue;

                        // Nothing to record, so header/footer copies are skipped as well.
                        if (hyperlinkInformations.Count == 0) continue;

                        bool headerFooterAdditionalHyperlinkExists = false;

                        if (_context != null)
                        {
                            switch (_context.Type)
                            {
                                case ContextType.HeaderFooter:
                                    var hfContext = _context as HeaderFooterContext;
                                    var headerFooterType = hfContext.HeaderFooterType;
                                    // Page numbers come from Information as COM objects and are
                                    // converted to int for the page arithmetic below.
                                    int docPageStart = Convert.ToInt32(hfContext.StartPageNumber);
                                    int docPageEnd = Convert.ToInt32(hfContext.EndPageNumber);
                                    int hyperlinkPage = Convert.ToInt32(hyperlinkInformation.Page.Value);

                                    switch (headerFooterType)
                                    {
                                        // A primary header/footer link repeats on later pages of
                                        // the section. If even-page header and footer both exist,
                                        // only every second page repeats it; for example, a link
                                        // on page 3 of a section ending on page 7 is copied to 5
                                        // and 7. Without them it is copied to 4, 5, 6 and 7.
                                        case WdHeaderFooterIndex.wdHeaderFooterPrimary:
                                            if (hfContext.IsHeaderExist(WdHeaderFooterIndex.wdHeaderFooterEvenPages) &&
                                                hfContext.IsFooterExist(WdHeaderFooterIndex.wdHeaderFooterEvenPages))
                                            {
                                                for (int freePage = hyperlinkPage + 2; freePage <= docPageEnd; freePage = freePage + 2)
                                                {
                                                    var copyHyperlinkInformation = hyperlinkInformation.Clone(); // clone is required
                                                    copyHyperlinkInformation.Page.Value = freePage;
                                                    _hyperlinkCollection.Add(copyHyperlinkInformation);
                                                }
                                            }
                                            else
                                            {
                                                for (int freePage = hyperlinkPage + 1; freePage <= docPageEnd; freePage++)
                                                {
                                                    var copyHyperlinkInformation = hyperlinkInformation.Clone();
                                                    copyHyperlinkInformation.Page.Value = freePage;
                                                    _hyperlinkCollection.Add(copyHyperlinkInformation);
                                                }
                                            }

                                            // If first-page header and footer both exist and the
                                            // link sits on page 1, the page-1 regions themselves
                                            // are not added; the later-page copies made above are
                                            // still kept.
                                            if (hfContext.IsHeaderExist(WdHeaderFooterIndex.wdHeaderFooterFirstPage) &&
                                                hfContext.IsFooterExist(WdHeaderFooterIndex.wdHeaderFooterFirstPage) &&
                                                hyperlinkPage == 1)
                                            {
                                                headerFooterAdditionalHyperlinkExists = true;
                                            }

                                            break;
                                        // A first-page header/footer appears on one page only, so
                                        // no copies are made.
                                        case WdHeaderFooterIndex.wdHeaderFooterFirstPage:
                                            // do nothing
                                            break;
                                        case WdHeaderFooterIndex.wdHeaderFooterEvenPages:
                                            // Even-page links are moved onto an even page and then
                                            // copied every second page; for example, page 3
                                            // becomes 4 and copies go to 6, 8 and so on up to the
                                            // section's last page.
                                            if (hyperlinkPage % 2 != 0)
                                            {
                                                hyperlinkPage = hyperlinkPage + 1; // Getting first even page
                                                hyperlinkInformation.Page.Value = hyperlinkPage;
                                            }

                                            for (int freePage = hyperlinkPage + 2; freePage <= docPageEnd; freePage = freePage + 2)
                                            {
                                                var copyHyperlinkInformation = hyperlinkInformation.Clone();
                                                copyHyperlinkInformation.Page.Value = freePage;
                                                _hyperlinkCollection.Add(copyHyperlinkInformation);
                                            }

                                            break;
                                        default:
                                            // An unknown header/footer kind throws; the per-link
                                            // catch logs it and the link is dropped.
                                            throw new ArgumentOutOfRangeException();
                                    }

                                    break;
                            }
                        }

                        // In every other case the regions built above are added once.
                        if (!headerFooterAdditionalHyperlinkExists)
                        {
                            _hyperlinkCollection.AddRange(hyperlinkInformations);
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(Level.Error, "DocumentHandler.CollectHyperlinks, Hyperlink index: {0}, Exception: {1}", hyperlinkIndex, exception.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.CollectHyperlinks, Exception: {0}", exception.ToString());
            }

            _progressForm.BgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Treats a range whose PageSetup access raises a COMException as empty; any other
        /// exception is not caught here.
        /// </summary>
        private bool IsRangeEmpty(Range range)
        {
            bool result = false;

            try
            {
                float pageHeight = range.PageSetup.PageHeight;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Stores the Word objects, the output path and the progress form; no Word call is made
        /// until DocumentProcessing.
        /// </summary>
        public DocumentHandler(bool convertHeadingsToBookmarks, bool detectActiveElements, Document document, string xmlPath, Application wordApplication, ProgressForm progressForm)
        {
            _convertHeadingsToBookmarks = convertHeadingsToBookmarks;
            _detectActiveElements = detectActiveElements;
            _document = document;
            _xmlPath = xmlPath;
            _wordApplication = wordApplication;
            _progressForm = progressForm;
        }

        /// <summary>
        /// Runs the whole pipeline in a fixed order. The page height is cached first for
        /// PageHeight's fallback, and the document is repaginated so page numbers and positions are
        /// current. Headings are converted, then bookmarks, links, fields and notes are collected,
        /// headings are linked into a tree, and the XML is written. Any escaping exception is
        /// logged and ends the run.
        /// </summary>
        public void DocumentProcessing()
        {
            try
            {
                // Must come first: PageHeight falls back to the cached value whenever a range's
                // PageSetup fails.
                CacheDocumentPageHeight();
                
                ForceRepagination();
                if (_convertHeadingsToBookmarks)
                {
                    ConvertHeadings();
                }
                if (_detectActiveElements)
                {
                    // Bookmarks must be collected before the link and field collectors, since
                    // FillDestination reads _wordBookmarkCollection.
                    CollectWordBookmarks();
                    CollectHyperlinks();
                    CollectReferenceFields();
                    CollectEndnotes();
                    CollectFootnotes();
                }
                if (_convertHeadingsToBookmarks)
                {
                    // Needs the per-level lists that ConvertHeadings filled.
                    BookmarkRelationsProcessing();
                }
                // Writes even when both options are off, but WriteData returns without writing if
                // cancellation is pending.
                WriteData();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.DocumentProcessing, Exception: {0}", exception.ToString());
            }
        }

        /// <summary>
        /// The single cancellation source: every step checks the background worker's
        /// CancellationPending flag.
        /// </summary>
        private bool NeedToStop()
        {
            return _progressForm.BgWorker.CancellationPending;
        }

        /// <summary>
        /// Creates the XML file at _xmlPath and writes the heading tree, if one was built, followed
        /// by every collected link region in collection order. The cancellation check comes before
        /// the writer is created, so a cancelled run writes nothing.
        /// </summary>
        private void WriteData()
        {
            if (NeedToStop())
            {
                return;
            }

            _progressForm.SetText(strings.PPDlg_WriteDataXML);

            using (var xmlDataWriter = new XmlDataWriter(_xmlPath))
            {
                xmlDataWriter.Initialize();
                if (_topLevelBookmarkInformations != null)
                {
                    xmlDataWriter.AddBookmarkTree(_topLevelBookmarkInformations);
                }

                foreach (var hyperlinkInformation in _hyperlinkCollection)
                {
                    xmlDataWriter.AddHyperlinkItem(hyperlinkInformation);
                }
            }
        }

        /// <summary>
        /// Repaginating makes the page numbers and positions that Information returns match the
        /// current layout. Selecting the document keeps it the target of
        /// _wordApplication.Selection, which ConvertHeadings and the shape-link path use.
        /// </summary>
        private void ForceRepagination()
        {
            _progressForm.SetText(strings.PPDlg_DocumentRepagination);
            _progressForm.BgWorker.ReportProgress(0);
            try
            {
                _document.Repaginate();
                _document.Select();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.ForceRepagination, Exception: {0}", exception.ToString());
            }

            _progressForm.BgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Copies the page, Left and Top of the named Word bookmark into the link's destination. A
        /// name that is not in _wordBookmarkCollection gives page 0 at 0,0.
        /// </summary>
        private void FillDestination(HyperlinkInformation hyperlinkInformation)
        {
            if (_wordBookmarkCollection.ContainsKey(hyperlinkInformation.Destination.BookmarkNameId))
            {
                var destination = _wordBookmarkCollection[hyperlinkInformation.Destination.BookmarkNameId];
                hyperlinkInformation.Destination.Page.Value = destination.Page.Value;
                hyperlinkInformation.Destination.Left.Value = destination.Left.Value;
                hyperlinkInformation.Destination.Top.Value = destination.Top.Value;
            }
            else
            {
                hyperlinkInformation.Destination.Page.Value = 0;
                hyperlinkInformation.Destination.Left.Value = 0;
                hyperlinkInformation.Destination.Top.Value = 0;
            }
        }

        /// <summary>
        /// Sets the page and a bottom-origin rectangle for an inline shape from its range position
        /// plus its size. With page height 792, Y 100 and height 50, Top is 692 and Bottom is 642.
        /// </summary>
        private void UpdateInlineShapeBounds(InlineShape shape, HyperlinkInformation hyperlinkInformation)
        {
            var shapeRange = shape.Range;
            object hyperlinkPageNumber = shapeRange.Information(WdInformation.wdActiveEndPageNumber);
            hyperlinkInformation.Page.Value = hyperlinkPageNumber;
            float pageHeight = PageHeight(shapeRange);
            float x = Convert.ToSingle(shapeRange.Information(WdInformation.wdHorizontalPositionRelativeToPage));
            float h = Convert.ToSingle(shapeRange.Information(WdInformation.wdVerticalPositionRelativeToPage));
            hyperlinkInformation.Top.Value = pageHeight - h;
            hyperlinkInformation.Left.Value = x;
            hyperlinkInformation.Bottom.Value = pageHeight - (h + shape.Height);
            hyperlinkInformation.Right.Value = x + shape.Width;
        }

        /// <summary>
        /// The anchor range position is offset by the shape's Left and Top, then flipped with the
        /// page height. With anchor (72, 100), shape offset (10, 20), height 40 and page 792: x is
        /// 82, Top is 672 and Bottom is 632.
        /// </summary>
        private void UpdateShapeBounds(Shape shape, Range range, HyperlinkInformation hyperlinkInformation)
        {
            float pageHeight = PageHeight(range);
            float x = Convert.ToSingle(range.Information(WdInformation.wdHorizontalPositionRelativeToPage));
            float y = Convert.ToSingle(range.Information(WdInformation.wdVerticalPositionRelativeToPage));
            x += shape.Left;
            y += shape.Top;
            hyperlinkInformation.Top.Value = pageHeight - y;
            hyperlinkInformation.Left.Value = x;
            hyperlinkInformation.Bottom.Value = pageHeight - (y + shape.Height);
            hyperlinkInformation.Right.Value = x + shape.Width;
        }

        /// <summary>
        /// Returns the page height used to flip Y values. With no context, or a Body context, a
        /// range inside a frame uses its first section's height, otherwise the range's own page
        /// setup, and the cached document height if that read fails. HeaderFooter and TextBox
        /// contexts return the height stored by their collector.
        /// </summary>
        private float PageHeight(Range range)
        {
            if (_context == null)
            {
                float pageHeight;
                // Ranges inside frames are checked first, before the range's own PageSetup is
                // tried.
                if (IsFrameRange(range, out pageHeight))
                {
                    return pageHeight;
                }
                try
                {
                    var rangePageSetup = range.PageSetup;
                    pageHeight = rangePageSetup.PageHeight;
                    return pageHeight;
                }
                catch (Exception ex)
                {
                    // Logged at Info level only, because the cached height is used as the answer.
                    Logger.Log(Level.Info, "PageHeight: Unable to access range PageSetup, using cached document PageSetup. Exception: {0}", ex.Message);
                    return _cachedDocumentPageHeight;
                }
            }

            float result;
            var contextType = _context.Type;

            switch (contextType)
            {
                case ContextType.Body:
                    float pageHeightValue;
                    if (IsFrameRange(range, out pageHeightValue))
                    {
                        result = pageHeightValue;
                    }
                    else
                    {
                        try
                        {
                            var rangePageSetup = range.PageSetup;
                            pageHeightValue = rangePageSetup.PageHeight;
                            result = pageHeightValue;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Info, "PageHeight: Unable to access range PageSetup in Body context, using cached document PageSetup. Exception: {0}", ex.Message);
                            result = _cachedDocumentPageHeight;
                        }
                    }

                    break;
                case ContextType.HeaderFooter:
                    // The context type claims HeaderFooter, so any other class behind it throws
                    // instead of returning a wrong height.
                    var hfContext = _context as HeaderFooterContext;

                    if (hfContext == null)
                    {
                        throw new NullReferenceException("Wrong context.");
                    }

                    result = hfContext.PageHeight;
                    break;
                case ContextType.TextBox:
                    var tbContext = _context as TextBoxContext;

                    if (tbContext == null)
                    {
                        throw new NullReferenceException("Wrong context.");
                    }

                    result = tbContext.PageHeight;
                    break;
                default:
                    // A context type outside the three handled here throws.
                    throw new ArgumentOutOfRangeException();
            }

            return result;
        }

        /// <summary>
        /// For a range containing frames, returns the height of its first section's page setup. It
        /// returns false with 0 when there are no frames or that setup cannot be read.
        /// </summary>
        private static bool IsFrameRange(Range range, out float pageHeight)
        {
            var frames = range.Frames;
            if (frames.Count > 0)
            {
                var section = range.Sections[1];
                try
                {
                    var sectionPageSetup = section.PageSetup;
                    float pageHeightValue = sectionPageSetup.PageHeight;
                    pageHeight = pageHeightValue;
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Info, "IsFrameRange: Unable to access section PageSetup. Exception: {0}", ex.Message);
                    pageHeight = 0;
                    return false;
                }
            }

            pageHeight = 0;
            return false;
        }

        /// <summary>
        /// Builds one clone of the given link per line of the range, using GetRangeBounds for the
        /// top-measured box. Top is set to Y and Bottom to Y plus height, and CorrectTextRangeY
        /// then flips both to bottom-origin.
        /// </summary>
        private List<HyperlinkInformation> UpdateTextBounds(Range hyperlinkRange, HyperlinkInformation hyperlink)
        {
            Logger.Log(Level.Info, "UpdateTextBounds");
            var result = new List<HyperlinkInformation>();
            var rangeBounds = GetRangeBounds(hyperlinkRange);

            foreach (var rangeBound in rangeBounds)
            {
                var hyperlinkInformation = hyperlink.Clone();
                hyperlinkInformation.Top.Value = rangeBound.Y;
                hyperlinkInformation.Left.Value = rangeBound.X;
                hyperlinkInformation.Right.Value = rangeBound.X + rangeBound.Width;
                hyperlinkInformation.Bottom.Value = rangeBound.Y + rangeBound.Height;
                CorrectTextRangeY(hyperlinkRange, hyperlinkInformation);
                result.Add(hyperlinkInformation);
            }

            return result;
        }

        /// <summary>
        /// Raises fontSize to the LineSpacing of any paragraph whose rule is "at least" or
        /// "exactly"; for example, 12 pt text with exact 18 pt spacing gives 18. Other spacing
        /// rules leave it unchanged.
        /// </summary>
        private void ConsiderParagraphLineSpacing(Paragraphs paragraphs, ref float fontSize)
        {
            int paragraphsCount = paragraphs.Count;
            for (int index = 1; index <= paragraphsCount; index++)
            {
                var paragraph = paragraphs[index];
                var oldLineSpacingRule = paragraph.LineSpacingRule;
                if (oldLineSpacingRule != WdLineSpacing.wdLineSpaceAtLeast &&
                    oldLineSpacingRule != WdLineSpacing.wdLineSpaceExactly)
                    continue;

                float spacing = paragraph.LineSpacing;
                if (fontSize < spacing)
                    fontSize = spacing;
            }
        }

        /// <summary>
        /// Measures the rectangles a text range takes on the page, one per line, in top-measured
        /// coordinates. The height is the largest font size in the range. Word returns positions
        /// only for insertion points, so a range on one line is measured from its two ends, and a
        /// longer one is walked character by character to find where lines break.
        /// </summary>
        private List<RangeBound> GetRangeBounds(Range range)
        {
            Logger.Log(Level.Info, "CONVERT LINKS ====== GetRangeBounds CALLED ======");
            var result = new List<RangeBound>();
            float maxFontSize = GetMaxFontSize(range);
            // Full-width characters are taken as one em wide and others as half an em; with a 12
            // pt maximum that gives 12 or 6.
            float charWidth = range.CharacterWidth == WdCharacterWidth.wdWidthFullWidth ? maxFontSize : (maxFontSize / 2);
            var document = range.Document;
            // Zero-length ranges at Start and End are insertion points, whose page positions
            // Information can report.
            var firstCharRange = document.Range(range.Start, range.Start);
            var lastCharRange = document.Range(range.End, range.End);
            float firstCharY = Convert.ToSingle(firstCharRange.Information(WdInformation.wdVerticalPositionRelativeToPage));
            float lastCharY = Convert.ToSingle(lastCharRange.Information(WdInformation.wdVerticalPositionRelativeToPage));

            // Ends closer than half a point in Y are treated as one line.
            if (Math.Abs(firstCharY - lastCharY) < 0.5f)
            {
                bool hasIndentation = false;
                // Only the paragraph of the first character is checked for indentation.
                if (firstCharRange.Paragraphs.Count > 0)
                {
                    try
                    {
                        var paragraph = firstCharRange.Paragraphs[1];
                        hasIndentation = Math.Abs(paragraph.LeftIndent) > 0.1f || Math.Abs(paragraph.FirstLineIndent) > 0.1f;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Info, "GetRangeBounds: Unable to access paragraph indent properties. Exception: {0}", ex.Message);
                        hasIndentation = false;
                    }
                }

                // Without indentation the box runs from the first insertion point to the last, at
                // the range's line Y.
                if (!hasIndentation)
                {
                    float firstCharX = Convert.ToSingle(firstCharRange.Information(WdInformation.wdHorizontalPositionRelativeToPage));
                    float lastCharX = Convert.ToSingle(lastCharRange.Information(WdInformation.wdHorizontalPositionRelativeToPage));
                    
                    result.Add(new RangeBound
                    {
                        X = firstCharX,
                        Y = firstCharY,
                        Width = Math.Abs(lastCharX - firstCharX),
                        Height = maxFontSize
                    });

                    return result;
                }
                else
                {
                    // Single-line but indented
                    float firstCharX = Convert.ToSingle(firstCharRange.Information(WdInformation.wdHorizontalPositionRelativeToPage));
                    float lastCharX = Convert.ToSingle(lastCharRange.Information(WdInformation.wdHorizontalPositionRelativeToPage));

                    try
                    {
                        var paragraph = firstCharRange.Paragraphs[1];
                        
                        // Centred or right-aligned text can report a start X that is off from
                        // where the text really begins, so AdjustStartXForCenterRight may move it.
                        bool isCenterOrRight = paragraph.Alignment == WdParagraphAlignment.wdAlignParagraphCenter ||
                                             paragraph.Alignment == WdParagraphAlignment.wdAlignParagraphRight;
                        
                        float width;
                        if (isCenterOrRight)
                        {
                            firstCharX = AdjustStartXForCenterRight(document, range.Start, range.End, firstCharX, charWidth);
                            width = Math.Abs(lastCharX - firstCharX);
                        }
                        else
                        {
                            var paragraphStartRange = paragraph.Range;
                            paragraphStartRange.End = paragraphStartRange.Start;
                            float paragraphStartY = Convert.ToSingle(paragraphStartRange.Information(WdInformation.wdVerticalPositionRelativeToPage));
                            // The range is on its paragraph's first line when its Y matches the Y
                            // of the paragraph start.
                            bool isFirstLine = Math.Abs(firstCharY - paragraphStartY) < 0.5f;
                            
                            if (range.End > range.Start)
                            {
                                if (isFirstLine)
                                {
                                    // Right boundary and left edge move together: with firstX 108,
                                    // lastX 300, LeftIndent 36 and FirstLineIndent 18, width is
                                    // 300 - 36 - 18 - 108 = 138 and X ends up 162, so the right
                                    // edge stays at 300.
                                    float rightBoundary = lastCharX - paragraph.LeftIndent - paragraph.FirstLineIndent;
                                    width = Math.Abs(rightBoundary - firstCharX);
                                }
                                else
                                {
                                    float rightBoundary = lastCharX - paragraph.LeftIndent;
                                    width = Math.Abs(rightBoundary - firstCharX);
                                }
                            }
                            else
                            {
                                // A collapsed range has Start equal to End and keeps its measured
                                // distance without the indent shift.
                                width = Math.Abs(lastCharX - firstCharX);
                            }
                            
                            // Indents are added after the width is computed, which is what keeps
                            // the box's right edge at lastCharX.
                            firstCharX += paragraph.LeftIndent;
                            if (isFirstLine)
                            {
                                firstCharX += paragraph.FirstLineIndent;
                            }
                        }
                        
                        result.Add(new RangeBound
                        {
                            X = firstCharX,
                            Y = firstCharY,
                            Width = width,
                            Height = maxFontSize
                        });

                        return result;
                    }
                    catch (Exception ex)
                    {
                        // If paragraph properties cannot be read, the plain measured box is
                        // returned without indent or alignment changes.
                        Logger.Log(Level.Info, "GetRangeBounds: Unable to access paragraph properties for single-line indented text. Exception: {0}", ex.Message);
                        result.Add(new RangeBound
                        {
                            X = firstCharX,
                            Y = firstCharY,
                            Width = Math.Abs(lastCharX - firstCharX),
                            Height = maxFontSize
                        });
                        return result;
                    }
                }
            }

            // Each tuple is one visual line: first and last character positions, start and end X,
            // the line's Y and the start of the paragraph it belongs to.
            var lines = new List<(int LineStart, int LineEnd, float StartX, float EndX, float LineY, int ParaStart)>();
            // Paragraph settings are read once per paragraph start, which saves COM calls when a
            // range crosses many lines of the same paragraph.
            var paraCache = new Dictionary<int, (float LeftIndent, float FirstLineIndent, float FirstCharY, WdParagraphAlignment Alignment)>();
            
            float currentLineY = firstCharY;
            float currentStartX = Convert.ToSingle(firstCharRange.Information(WdInformation.wdHorizontalPositionRelativeToPage));
            int currentLineStart = range.Start;
            
            // Stays 0 when the first character has no paragraph; lines keyed to 0 are not adjusted
            // later.
            int paragraphStart = 0;
            if (firstCharRange.Paragraphs.Count > 0)
            {
                paragraphStart = firstCharRange.Paragraphs[1].Range.Start;
                if (!paraCache.ContainsKey(paragraphStart))
                {
                    try
                    {
                        var paragraph = firstCharRange.Paragraphs[1];
                        var paragraphStartRange = paragraph.Range;
                        paragraphStartRange.End = paragraphStartRange.Start;
                        paraCache[paragraphStart] = (paragraph.LeftIndent, paragraph.FirstLineIndent, 
                            Convert.ToSingle(paragraphStartRange.Information(WdInformation.wdVerticalPositionRelativeToPage)), paragraph.Alignment);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Info, "GetRangeBounds: Unable to access paragraph properties for first char. Exception: {0}", ex.Message);
                        // A paragraph that cannot be read is cached as left-aligned with no
                        // indent, with its first line at the current Y.
                        paraCache[paragraphStart] = (0, 0, firstCharY, WdParagraphAlignment.wdAlignParagraphLeft);
                    }
                }
            }
            
            float prevX = currentStartX;
            // Every position after Start is probed with two Information calls, so the cost grows
            // with the range length.
            for (int i = range.Start + 1; i <= range.End; i++)
            {
                var charRange = document.Range(i, i);
                float charY = Convert.ToSingle(charRange.Information(WdInformation.wdVerticalPositionRelativeToPage));
                float charX = Convert.ToSingle(charRange.Information(WdInformation.wdHorizontalPositionRelativeToPage));
                
                // A Y change of half a point or more closes the current line. That line ends at
                // the previous position, and its EndX is the left edge of its last character.
                if (Math.Abs(charY - currentLineY) >= 0.5f)
                {
                    lines.Add((currentLineStart, i - 1, currentStartX, prevX, currentLineY, paragraphStart));
                    currentLineY = charY;
                    currentStartX = charX;
                    currentLineStart = i;
                    
                    if (charRange.Paragraphs.Count > 0)
                    {
                        int newParagraphStart = charRange.Paragraphs[1].Range.Start;
                        if (newParagraphStart != paragraphStart && !paraCache.ContainsKey(newParagraphStart))
                        {
                            try
                            {
                                var paragraph = charRange.Paragraphs[1];
                                var paragraphStartRange = paragraph.Range;
                                paragraphStartRange.End = paragraphStartRange.Start;
                                paraCache[newParagraphStart] = (paragraph.LeftIndent, paragraph.FirstLineIndent, 
                                    Convert.ToSingle(paragraphStartRange.Information(WdInformation.wdVerticalPositionRelativeToPage)), paragraph.Alignment);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(Level.Info, "GetRangeBounds: Unable to access paragraph properties at index {0}. Exception: {1}", i, ex.Message);
                                // An unreadable paragraph falls back to left alignment with no
                                // indent, starting at this line's Y.
                                paraCache[newParagraphStart] = (0, 0, charY, WdParagraphAlignment.wdAlignParagraphLeft);
                            }
                        }
                        // The line's paragraph is tracked even when its settings came from the
                        // cache.
                        paragraphStart = newParagraphStart;
                    }
                }
                prevX = charX;
            }
            
            float lastCharXFinal = Convert.ToSingle(lastCharRange.Information(WdInformation.wdHorizontalPositionRelativeToPage));
            // The last line ends at the range's end insertion point, so its EndX already lies past
            // the final character.
            lines.Add((currentLineStart, range.End, currentStartX, lastCharXFinal, currentLineY, paragraphStart));
            
            foreach (var line in lines)
            {
                float adjustedStartX = line.StartX;
                float width;
                
                // Only lines with a positive cached paragraph start get the alignment and indent
                // changes; the rest keep their measured start and width.
                if (line.ParaStart > 0 && paraCache.ContainsKey(line.ParaStart))
                {
                    var paraProps = paraCache[line.ParaStart];
                    // A line is the paragraph's first line when its Y matches the paragraph
                    // start's Y, and only then is FirstLineIndent applied.
                    bool isFirstLine = Math.Abs(line.LineY - paraProps.FirstCharY) < 0.5f;
                    
                    bool isCenterOrRight = paraProps.Alignment == WdParagraphAlignment.wdAlignParagraphCenter ||
                                         paraProps.Alignment == WdParagraphAlignment.wdAlignParagraphRight;
                    
                    if (isCenterOrRight)
                    {
                        // Centred or right-aligned lines only get the start correction; indents
                        // are not added to them.
                        adjustedStartX = AdjustStartXForCenterRight(document, line.LineStart, line.LineEnd, adjustedStartX, charWidth);
                        width = Math.Abs(line.EndX - adjustedStartX);
                    }
                    else if (isFirstLine)
                    {
                        if (line.LineEnd > line.LineStart)
                        {
                            float rightBoundary = line.EndX - paraProps.LeftIndent - paraProps.FirstLineIndent;
                            width = Math.Abs(rightBoundary - adjustedStartX);
                        }
                        else
                        {
                            width = Math.Abs(line.EndX - adjustedStartX);
                        }
                        adjustedStartX += paraProps.LeftIndent;
                        adjustedStartX += paraProps.FirstLineIndent;
                    }
                    else
                    {
                        if (line.LineEnd > line.LineStart)
                        {
                            float rightBoundary = line.EndX - paraProps.LeftIndent;
                            width = Math.Abs(rightBoundary - adjustedStartX);
                        }
                        else
                        {
                            width = Math.Abs(line.EndX - adjustedStartX);
                        }
                        adjustedStartX += paraProps.LeftIndent;
                    }
                }
                else
                {
                    width = Math.Abs(line.EndX - adjustedStartX);
                }
                
                // EndX of a line that is not the range's last line is the left edge of its final
                // character, so one character width is added to cover it; with charWidth 6 a width
                // of 150 becomes 156.
                if (line.LineEnd != range.End)
                    width += charWidth;
                
                result.Add(new RangeBound
                {
                    X = adjustedStartX,
                    Y = line.LineY,
                    Width = width,
                    Height = maxFontSize
                });
            }

            return result;
        }

        /// <summary>
        /// Guards against a wrong start X on centred or right-aligned lines. It looks at the X of
        /// up to four positions after startIndex and, if the smallest is more than 5 pt from
        /// startX, returns that minimum minus half a character width. For example, startX 300,
        /// minimum 180 and charWidth 6 give 177.
        /// </summary>
        private static float AdjustStartXForCenterRight(Document doc, int startIndex, int endIndex, float startX, float charWidth)
        {
            // With at most two positions there is nothing after the start to compare against.
            if (endIndex <= startIndex + 1)
            {
                return startX; // Single char - no jump possible
            }

            // Check first few characters to detect jump for centered/right text
            // Created links for paragraphs with strict center or right alignment can start at an incorrect X position
            float minX = float.MaxValue;
            // For a span from 100 to 120, checkCount is 5, so positions 101 to 104 are sampled.
            int checkCount = System.Math.Min(5, endIndex - startIndex + 1);
            
            for (int j = 1; j < checkCount; j++)
            {
                float charX = Convert.ToSingle(((_Document)doc).Range(startIndex + j, startIndex + j).Information(WdInformation.wdHorizontalPositionRelativeToPage));
                if (charX < minX) minX = charX;
            }

            // If jump detected (>5pt difference), force range to start from a different X position
            if (minX != float.MaxValue && Math.Abs(minX - startX) > 5)
            {
                return minX - charWidth / 2;
            }

            return startX;
        }

        /// <summary>
        /// Returns the range's font size, or the largest size over its words when Word reports the
        /// size as undefined for mixed sizes.
        /// </summary>
        private static float GetMaxFontSize(Range range)
        {
            var rangeFont = range.Font;
            float rangeFontSize = rangeFont.Size;
            if (rangeFontSize == Convert.ToSingle(WdConstants.wdUndefined))
            {
                rangeFontSize = GetMaxWordFontSize(range.Words);
            }

            return rangeFontSize;
        }

        /// <summary>
        /// Takes the largest word size and drops to characters for words that mix sizes; it returns
        /// 0 for an empty collection.
        /// </summary>
        private static float GetMaxWordFontSize(Words words)
        {
            float testFontSize = 0;
            int wordCount = words.Count;
            for (int index = 1; index <= wordCount; index++)
            {
                var testWordRange = words[index];
                var testWordRangeFont = testWordRange.Font;
                float wordRangeFontSize = testWordRangeFont.Size;
                if (wordRangeFontSize == Convert.ToSingle(WdConstants.wdUndefined))
                {
                    wordRangeFontSize = GetMaxCharacterFontSize(testWordRange.Characters);
                }

                testFontSize = testFontSize > wordRangeFontSize ? testFontSize : wordRangeFontSize;
            }

            return testFontSize;
        }

        /// <summary>
        /// Characters whose size is still undefined are skipped, so the result is 0 if none has a
        /// defined size.
        /// </summary>
        private static float GetMaxCharacterFontSize(Characters characters)
        {
            float testFontSize = 0;
            int characterCount = characters.Count;
            for (int index = 1; index <= characterCount; index++)
            {
                var testCharacterRange = characters[index];
                var testCharacterRangeFont = testCharacterRange.Font;
                float characterRangeFontSize = testCharacterRangeFont.Size;
                if (characterRangeFontSize == Convert.ToSingle(WdConstants.wdUndefined))
                {
                    continue;
                }

                testFontSize = testFontSize > characterRangeFontSize ? testFontSize : characterRangeFontSize;
            }

            return testFontSize;
        }

        /// <summary>
        /// Turns top-measured Top and Bottom into bottom-origin values: on a 792 pt page, Top 100
        /// and Bottom 112 become 692 and 680, so Top is above Bottom.
        /// </summary>
        private void CorrectTextRangeY(Range hyperlinkRange, HyperlinkInformation hyperlinkInformation)
        {
            float pageHeight = PageHeight(hyperlinkRange);
            hyperlinkInformation.Top.Value = pageHeight - Convert.ToSingle(hyperlinkInformation.Top.Value);
            hyperlinkInformation.Bottom.Value = pageHeight - Convert.ToSingle(hyperlinkInformation.Bottom.Value);
        }

        /// <summary>
        /// Reads the document-wide page height once; if that fails, the Letter height of 792 points
        /// is used instead.
        /// </summary>
        private void CacheDocumentPageHeight()
        {
            try
            {
                _cachedDocumentPageHeight = _document.PageSetup.PageHeight;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Unable to cache document PageHeight, will use default. Exception: {0}", ex.Message);
                _cachedDocumentPageHeight = LetterPageHeightInPoints; // Default fallback
            }
        }

        /// <summary>
        /// Maps each style's local name to its outline level as an int, leaving out body-text
        /// styles. ConvertHeadings searches for every style in this map.
        /// </summary>
        private Dictionary<string, int> GetStylesDictionary()
        {
            var result = new Dictionary<string, int>();
            _progressForm.SetText(strings.PPDlg_ConvertHeadings);
            _progressForm.BgWorker.ReportProgress(0);

            try
            {
                var styles = _document.Styles;
                int styleIndex = 1;
                int stylesCount = styles.Count;
                foreach (var documentStyle in styles)
                {
                    try
                    {
                        var outlineLevel = documentStyle.ParagraphFormat.OutlineLevel;
                        // Styles at body-text level are never headings, so they are left out.
                        if (documentStyle.ParagraphFormat.OutlineLevel == WdOutlineLevel.wdOutlineLevelBodyText)
                        {
                            continue;
                        }

                        string documentStyleNameLocal = documentStyle.NameLocal;
                        int documentStyleOutlineLevel = (int)documentStyle.ParagraphFormat.OutlineLevel;

                        // When two styles share a local name, the first one keeps its level.
                        if (!result.ContainsKey(documentStyleNameLocal))
                        {
                            result.Add(documentStyleNameLocal, documentStyleOutlineLevel);
                        }
                    }//end try
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "DocumentHandler.GetStylesDictionary, Style index: {0}, Exception: {1}", styleIndex, ex.ToString());
                    }
                    _progressForm.BgWorker.ReportProgress(styleIndex++ * 100 / stylesCount);
                }//end foreach
            }//try
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.GetStylesDictionary, Exception: {0}", exception.ToString());
            }

            _progressForm.BgWorker.ReportProgress(100);
            return result;
        }

        /// <summary>
        /// Finds every paragraph formatted with each heading style and records it in
        /// _fullBookmarkDictionary. Each entry holds the cleaned text, list number, page and
        /// bottom-origin position. The search drives the application's Selection with Find, so the
        /// user's selection moves while it runs.
        /// </summary>
        private void ConvertHeadings()
        {
            if (NeedToStop())
            {
                return;
            }

            try
            {
                var stylesDictionary = GetStylesDictionary();
                int stylesDictionaryCount = stylesDictionary.Count;
                var docSelection = _wordApplication.Selection;
                // Going to the first section puts the selection at the document start, so each
                // style's search covers the whole document from the top.
                object moveUnit = WdGoToItem.wdGoToSection;
                object moveDirection = WdGoToDirection.wdGoToFirst;
                int styleIndex = 1;
                int bookmarkLevelIndex = 1;
                _progressForm.BgWorker.ReportProgress(0);
                foreach (var style in stylesDictionary)
                {
                    if (NeedToStop())
                    {
                        return;
                    }

                    _progressForm.SetText(strings.PPDlg_ConvertHeading + " " + style.Key);
                    try
                    {
                        docSelection.GoTo(moveUnit, moveDirection);
                        var objectFind = docSelection.Find;
                        objectFind.Forward = true;
                        // An empty search text together with a style makes Find match by
                        // formatting alone.
                        objectFind.Text = "";
                        // Only the part of the name before the first comma is used as the Find
                        // style; for example, "Heading 1,Alias" searches for "Heading 1".
                        if (style.Key.Contains(","))
                        {
                            objectFind.Style = style.Key.Remove(style.Key.IndexOf(",", 0));
                        }
                        else
                        {
                            objectFind.Style = style.Key;
                        }

                        bool findResult = false;
                        Range tempRange = null;

                        // Each loop step runs Find once; the loop continues while the last Execute
                        // succeeded.
                        do
                        {
                            if (_progressForm.BgWorker.CancellationPending)
                            {
                                break;
                            }

                            try
                            {
                                // A COMException from Execute continues to the loop test using the
                                // previous findResult, so on the first attempt the style is
                                // abandoned and after a success the search is retried.
                                findResult = objectFind.Execute();
                            }
                            catch (System.Runtime.InteropServices.COMException) // The requested member of the collection does not exist.
                            {
                                continue;
                            }

                            if (!findResult)
                            {
                            }
                            else
                            {
                                var rangeFound = docSelection.Range;

                                // If Find returns the same range as the last match, moving down
                                // one paragraph takes the selection past it so the search can
                                // continue.
                                if (tempRange != null && tempRange.Start == rangeFound.Start && tempRange.End == rangeFound.End)
                                {
                                    object moveUnitParagraphDown = WdUnits.wdParagraph;
                                    object moveCountOne = 1;
                                    object doNotExtendMoveMode = WdMovementType.wdMove;
                                    docSelection.MoveDown(moveUnitParagraphDown, moveCountOne, doNotExtendMoveMode);
                                }
                                else
                                {
                                    tempRange = rangeFound;
                                    // Filter empty headings
                                    var paragraphs = rangeFound.Paragraphs;
                                    int paragraphsCount = paragraphs.Count;
                                    // A single paragraph whose own outline level is body text is
                                    // skipped; findResult is still true, so the search goes on.
                                    if (paragraphsCount == 1)
                                    {
                                        var currentParagraph = paragraphs[1];
                                        var paragraphOutlineLevel = currentParagraph.OutlineLevel;
                                        if (paragraphOutlineLevel == WdOutlineLevel.wdOutlineLevelBodyText)
                                        {
                                            continue;
                                        }
                                    }

                                    var listFormat = rangeFound.ListFormat;
                                    // The list number (such as "2.1") is cleaned of control
                                    // characters before it is used as a prefix.
                                    string listIndexString = CleanString(listFormat.ListString);
                                    object rangeFoundPageNumber = rangeFound.Information(WdInformation.wdActiveEndPageNumber);
                                    string headingText = CleanString(rangeFound.Text);

                                    // Headings whose text is empty after cleaning are not
                                    // recorded.
                                    if (String.IsNullOrEmpty(headingText))
                                    {
                                        continue;
                                    }

                                    // A numbered heading becomes, for example, "2.1" + " " +
                                    // "Scope" giving "2.1 Scope".
                                    if (!String.IsNullOrEmpty(listIndexString))
                                    {
                                        headingText = listIndexString + " " + headingText;
                                    }

                                    float topLeftX = 0;
                                    float topLeftY = 0;
                                    bool insideTextFound = false;
                                    // The position is taken from the first character that is not a
                                    // control character, so leading tabs or breaks do not shift
                                    // the destination.
                                    for (int charIndex = 1; charIndex <= rangeFound.Characters.Count; charIndex++)
                                    {
                                        if (insideTextFound)
                                        {
                                            break;
                                        }

                                        var tempCharRange = rangeFound.Characters[charIndex];
                                        switch (tempCharRange.Text)
                                        {
                                            case "\a":
                                            case "\b":
                                            case "\f":
                                            case "\n":
                                            case "\r":
                                            case "\t":
                                            case "\v":
                                                continue;
                                            default:
                                                topLeftY = Convert.ToSingle(tempCharRange.Information(WdInformation.wdVerticalPositionRelativeToPage));
                                                topLeftX = Convert.ToSingle(tempCharRange.Information(WdInformation.wdHorizontalPositionRelativeToPage));
                                                insideTextFound = true;
                                                break;
                                        }
                                    }

                                    // A heading made only of control characters falls back to the
                                    // position of the whole found range.
                                    if (!insideTextFound)
                                    {
                                        topLeftY = Convert.ToSingle(rangeFound.Information(WdInformation.wdVerticalPositionRelativeToPage));
                                        topLeftX = Convert.ToSingle(rangeFound.Information(WdInformation.wdHorizontalPositionRelativeToPage));
                                    }

                                    // _context is still null at this point, so the height comes
                                    // from frames, the range's page setup or the cache.
                                    float pageHeight = PageHeight(rangeFound);
                                    var bookmarkInformation = new BookmarkInformation
                                    {
                                        Level = style.Value,
                                        Description = { Value = headingText }
                                    };

                                    bookmarkInformation.Destination.Page.Value = rangeFoundPageNumber;
                                    // Bottom-origin Top, matching every other destination: Y 72 on
                                    // a 792 pt page gives 720.
                                    bookmarkInformation.Destination.Top.Value = pageHeight - topLeftY;
                                    bookmarkInformation.Destination.Left.Value = topLeftX;

                                    // The first heading of a new level also assigns that level the
                                    // next discovery index, which keeps the two dictionaries in
                                    // step.
                                    if (!_fullBookmarkDictionary.ContainsKey(bookmarkInformation.Level))
                                    {
                                        if (!_indexToLevelDictionary.ContainsKey(bookmarkLevelIndex))
                                        {
                                            _indexToLevelDictionary.Add(bookmarkLevelIndex, bookmarkInformation.Level);
                                            bookmarkLevelIndex++;
                                        }

                                        _fullBookmarkDictionary.Add(bookmarkInformation.Level,
                                            new List<BookmarkInformation> { bookmarkInformation });
                                    }
                                    else
                                    {
                                        _fullBookmarkDictionary[bookmarkInformation.Level].Add(bookmarkInformation);
                                    }
                                }
                            }
                        }
                        while (findResult);
                    }
                    catch (Exception exception)
                    {
                        // Per-style failures are logged with the style's position in the loop, and
                        // the next style is processed.
                        Logger.Log(Level.Error, "DocumentHandler.CollectWordBookmarks, Styles type index: {0}, Exception: {1}", styleIndex, exception.ToString());
                    }

                    // Integer percent of styles processed; the counter goes up once per style
                    // whether the search succeeded or not.
                    _progressForm.BgWorker.ReportProgress(styleIndex++ * 100 / stylesDictionaryCount);
                }
            }//try
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.ConvertHeadings, Exception: {0}", exception.ToString());
            }

            _progressForm.BgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Links the heading lists into a tree by pairing each level with the level discovered just
        /// before it, from the last discovered down to the first. The first discovered level
        /// becomes the top level stored for WriteData. With a single level nothing is linked and
        /// that list alone becomes the top level.
        /// </summary>
        private void BookmarkRelationsProcessing()
        {
            _progressForm.SetText(strings.PPDlg_BookmarkRelationsProcessing);
            _progressForm.BgWorker.ReportProgress(0);
            try
            {
                int fullBookmarkDictionaryCount = _fullBookmarkDictionary.Count;
                if (fullBookmarkDictionaryCount > 0)
                {
                    // With one level the loop is skipped and index stays 1.
                    bool interrupt = fullBookmarkDictionaryCount == 1;
                    int index = fullBookmarkDictionaryCount;
                    while (!interrupt)
                    {
                        // Levels are paired by discovery index, not by numeric level: for three
                        // levels the pairs are (3, 2) and then (2, 1).
                        int currentLevelKey = _indexToLevelDictionary[index];
                        var currentBookmarkInformations = _fullBookmarkDictionary[currentLevelKey];
                        currentBookmarkInformations.Sort();
                        index--;
                        int parentLevelKey = _indexToLevelDictionary[index];
                        var parentBookmarkInformations = _fullBookmarkDictionary[parentLevelKey];
                        parentBookmarkInformations.Sort();
                        // FindRelations only links items whose levels differ by exactly one, so a
                        // pair of non-adjacent levels produces no links.
                        FindRelations(parentBookmarkInformations, currentBookmarkInformations);
                        interrupt = index == 1;
                        // For three levels the bar shows 33 and then 66 as index falls to 2 and 1.
                        _progressForm.BgWorker.ReportProgress((fullBookmarkDictionaryCount - index) * 100 / fullBookmarkDictionaryCount);
                    }

                    // After the loop index is 1, the first discovered level, whose sorted list
                    // becomes the tree's root entries.
                    _fullBookmarkDictionary[_indexToLevelDictionary[index]].Sort();
                    SetHighBookmarkLevel(_fullBookmarkDictionary[_indexToLevelDictionary[index]]);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "DocumentHandler.BookmarkRelationsProcessing, Exception: {0}", exception.ToString());
            }
            _progressForm.BgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Makes each child a sub-entry of a parent at the next higher level that lies before it.
        /// That means an earlier page, or the same page with a larger bottom-origin Top. Both lists
        /// are walked from their ends, and a child is not reassigned once it has a parent.
        /// </summary>
        private void FindRelations(List<BookmarkInformation> parentLevelItems, List<BookmarkInformation> childLevelItems)
        {
            int parentItemsCount = parentLevelItems.Count;
            for (int index = parentItemsCount - 1; index >= 0; index--)
            {
                var parentItem = parentLevelItems[index];
                int parentLevel = parentItem.Level;
                int parentPage = Convert.ToInt32(parentItem.Destination.Page.Value);
                int parentY = Convert.ToInt32(parentItem.Destination.Top.Value);

                int childItemsCount = childLevelItems.Count;

                for (int index2 = childItemsCount - 1; index2 >= 0; index2--)
                {
                    var childItem = childLevelItems[index2];
                    // A child keeps the first parent it was given in this back-to-front scan.
                    if (childItem.HasParent()) continue;

                    int childLevel = childItem.Level;

                    // Only parents exactly one level above the child are considered.
                    if (parentLevel != childLevel - 1) continue;

                    int childPage = Convert.ToInt32(childItem.Destination.Page.Value);
                    int childY = Convert.ToInt32(childItem.Destination.Top.Value);

                    // On the same page the parent must be higher: a parent at Top 700 takes a
                    // child at Top 500, but not one at 720.
                    if (parentPage == childPage)
                    {
                        //on page y is higher, 0==bottom
                        if (parentY > childY)
                        {
                            //is parent
                            childItem.SetParent(parentItem);
                            parentItem.AddChild(childItem);
                        }
                    }
                    else if (parentPage < childPage)
                    {
                        //is parent
                        childItem.SetParent(parentItem);
                        // A parent on an earlier page is accepted whatever the Y values.
                        parentItem.AddChild(childItem);
                    }
                    else if (parentPage > childPage)
                    {
                        // Parents on later pages are never accepted.
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Stores a reference to the list, so later changes to it would be seen by WriteData.
        /// </summary>
        private void SetHighBookmarkLevel(List<BookmarkInformation> bookmarkInformations)
        {
            _topLevelBookmarkInformations = bookmarkInformations;
        }

        /// <summary>
        /// Runs Word's own CleanString, then removes every character with a code of 31 or less and
        /// trims; for example, "1.\t" becomes "1.".
        /// </summary>
        private string CleanString(string text)
        {
            string result = _wordApplication.CleanString(text);
            char[] characters = result.ToCharArray();
            var stringBuilder = new StringBuilder();
            foreach (var character in characters)
            {
                // Control characters are dropped rather than replaced, so text on either side of a
                // removed tab is joined with no space.
                if (character > 31)
                {
                    stringBuilder.Append(character);
                }
            }

            result = stringBuilder.ToString().Trim();

            return result;
        }
    }
}
