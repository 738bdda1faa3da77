/*
 * Computes per-page differences between two document content snapshots. CalculateDifference walks
 * the pages of the after snapshot. For each page it feeds the before and after widget, shape and
 * annotation lists into the DetectChanges overloads. It collects added, removed and, for widgets
 * and annotations, updated items into one DocumentDifference. Widgets and annotations are compared
 * with shallow comparers held in static fields, and shapes with their default equality.
 */
using System.Diagnostics;
using Serilog;

namespace CaldaTra;

public static class ChangeDetection
{
    private static readonly EqualityComparer<BaseWidget> widgetComparer = new ShallowWidgetComparison();
    
    private static readonly EqualityComparer<BaseAnnotation> annotationComparer = new ShallowAnnotationComparison();

    /// <summary>
    /// Added and Removed are set differences under the supplied comparer. Updated keeps the
    /// after-side items that the comparer pairs with some before item but that differ from every
    /// paired before item by the type's own IEquatable equality. A matched item with changed
    /// content is therefore reported in its after form. Intersect and Except return distinct
    /// elements, so duplicates collapse.
    /// </summary>
    public static ChangeCollections.GenericChangesWithUpdates<BaseType> DetectChanges<BaseType>(IList<BaseType> before,
        IList<BaseType> after, EqualityComparer<BaseType> comparer) where BaseType : IEquatable<BaseType>
    {
        var alteredBeforeExpr = after.Intersect(before, comparer);
        var alteredBefore = alteredBeforeExpr.ToList();
        var alteredAfter = before.Intersect(after, comparer).ToList();

        return new ChangeCollections.GenericChangesWithUpdates<BaseType>()
        {
            Added = after.Except(before, comparer).ToList(),
            Removed = before.Except(after, comparer).ToList(),
            Updated = alteredBefore.Except(alteredAfter).ToList(),
        };
    }

    /// <summary>
    /// Shapes have no updated list: under default equality, a shape whose content differs is
    /// reported as one removal plus one addition.
    /// </summary>
    public static ChangeCollections.GenericChanges<BaseShape> DetectChanges(IList<BaseShape> before,
        IList<BaseShape> after)
    {
        return new ChangeCollections.GenericChanges<BaseShape>()
        {
            Added = after.Except(before).ToList(),
            Removed = before.Except(after).ToList(),
        };
    }

    public static ChangeCollections.DocumentDifference? CalculateDifference(DocumentContent beforeContent,
        DocumentContent afterContent
    )
    {
        // Timing is only measured when Information logging is enabled.
        Stopwatch? sw = null;
        if (Log.Logger.IsEnabled(Serilog.Events.LogEventLevel.Information))
        {
            sw = Stopwatch.StartNew();
        }

        Log.Debug("CalculateDifference");

        ChangeCollections.DocumentDifference difference = new ChangeCollections.DocumentDifference();
        difference.Pages = [];

        IList<ContentPage> beforePages = beforeContent.Pages;
        IList<ContentPage> afterPages = afterContent.Pages;

        for (int i = 0; i < afterPages.Count; i++)
        {
            Log.Debug("Analyzing page {PageIndex}", i);

            ChangeCollections.DifferencePage difPage = new ChangeCollections.DifferencePage()
            {
                PageIndex = i,
                Width = afterPages[i].Width,
                Height = afterPages[i].Height
            };

            // A page index beyond the before snapshot yields an empty before list, so all of that
            // page's items count as added.
            bool hasBeforePage = beforePages.Count >= i + 1;
            bool hasAfterPage = afterPages.Count >= i + 1;

            IList<BaseWidget> currentWidgets = hasBeforePage ? beforePages[i].Widgets.Added : [];
            IList<BaseWidget> alteredWidgets = hasAfterPage ? afterPages[i].Widgets.Added : [];

            difPage.Widgets = DetectChanges(currentWidgets, alteredWidgets, widgetComparer);

            IList<BaseShape> currentShapes = hasBeforePage ? beforePages[i].Shapes.Added : [];
            IList<BaseShape> alteredShapes = hasAfterPage ? afterPages[i].Shapes.Added : [];
            difPage.Shapes = DetectChanges(currentShapes, alteredShapes);

            IList<BaseAnnotation> currentAnnotations = hasBeforePage ? beforePages[i].Annotations.Added : [];
            IList<BaseAnnotation> alteredAnnotations = hasAfterPage ? afterPages[i].Annotations.Added : [];

            difPage.Annotations = DetectChanges(currentAnnotations, alteredAnnotations, annotationComparer);
            difference.Pages.Add(difPage);
        }

        if (sw != null)
        {
            sw.Stop();
            Log.Information("CalculateDifference took {ElapsedMilliseconds} ms", sw.ElapsedMilliseconds);
        }

        return difference;
    }
}
