/*
 * Computes per-page differences between two document contents. ChangeDetector holds one detector
 * per element kind (shapes, widgets, annotations), each defaulting to a shared
 * DefaultChangeDetector. CalculateDifference walks pages by index, feeds each page's before and
 * after element lists to those detectors and gathers the results into a DocumentDifference.
 * Widgets and annotations get added, removed and updated lists; shapes get only added and removed.
 */
using Serilog;
using System.Diagnostics;

namespace CaldaTra;

public class DefaultChangeDetector : ChangeDetector<BaseShape, ChangeCollections.GenericChanges<BaseShape>>,
    ChangeDetector<BaseWidget, ChangeCollections.GenericChangesWithUpdates<BaseWidget>>,
    ChangeDetector<BaseAnnotation, ChangeCollections.GenericChangesWithUpdates<BaseAnnotation>>
{
    private static readonly EqualityComparer<BaseWidget> widgetComparer = new ShallowWidgetComparison();
    private static readonly EqualityComparer<BaseAnnotation> annotationComparer = new ShallowAnnotationComparison();

    /// <summary>
    /// Added and Removed are set differences under comparer. Updated keeps elements of after that
    /// comparer matches in before, but only when no matched before element is equal to them under
    /// the type's own IEquatable equality. Example: before [A] and after [A'], where comparer
    /// matches A with A' but A.Equals(A') is false, gives Added [], Removed [] and Updated [A'].
    /// Intersect and Except yield distinct elements, so duplicates within a list collapse to one.
    /// </summary>
    private ChangeCollections.GenericChangesWithUpdates<BaseType> DetectChanges<BaseType>(IList<BaseType> before, IList<BaseType> after,EqualityComparer<BaseType> comparer) where BaseType : IEquatable<BaseType>
    {
        var updated = after.Intersect(before, comparer).ToList();
        var beforePlusUpdated = before.Intersect(after, comparer).ToList();
        return 
            new ChangeCollections.GenericChangesWithUpdates<BaseType>() {
                Added = after.Except(before, comparer).ToList(),
                Removed = before.Except(after, comparer).ToList(),
                Updated = updated.Except(beforePlusUpdated).ToList()
            };
    }
    public ChangeCollections.GenericChangesWithUpdates<BaseWidget> DetectChanges(IList<BaseWidget> before, IList<BaseWidget> after)
    {
        return this.DetectChanges(before, after, DefaultChangeDetector.widgetComparer);
    }

    public ChangeCollections.GenericChangesWithUpdates<BaseAnnotation> DetectChanges(IList<BaseAnnotation> before, IList<BaseAnnotation> after)
    {
        return this.DetectChanges(before, after, DefaultChangeDetector.annotationComparer);
    }

    /// <summary>
    /// Shapes use only their default equality, so a changed shape is reported as one removed entry
    /// plus one added entry rather than as an update.
    /// </summary>
    public ChangeCollections.GenericChanges<BaseShape> DetectChanges(IList<BaseShape> before, IList<BaseShape> after)
    {
        return new ChangeCollections.GenericChanges<BaseShape>()
        {
            Added = after.Except(before).ToList(),
            Removed = before.Except(after).ToList()
        };
    }
}

public class ChangeDetector
{
    private readonly ChangeDetector<BaseShape, ChangeCollections.GenericChanges<BaseShape>> shapeComparer;
    private readonly ChangeDetector<BaseWidget, ChangeCollections.GenericChangesWithUpdates<BaseWidget>>
        widgetComparer;
    private readonly ChangeDetector<BaseAnnotation, ChangeCollections.GenericChangesWithUpdates<BaseAnnotation>>
        annotationComparer;

    static private readonly DefaultChangeDetector defaultDetector = new DefaultChangeDetector();
    
    public ChangeDetector(
        ChangeDetector<BaseShape, ChangeCollections.GenericChanges<BaseShape>>? shapeComparer = null,
        ChangeDetector<BaseWidget, ChangeCollections.GenericChangesWithUpdates<BaseWidget>>? widgetComparer = null,
        ChangeDetector<BaseAnnotation, ChangeCollections.GenericChangesWithUpdates<BaseAnnotation>>?
            annotationComparer = null)
    {
        // Each null argument falls back to the single static DefaultChangeDetector, which is
        // shared by every ChangeDetector instance.
        this.shapeComparer = shapeComparer ?? ChangeDetector.defaultDetector;
        this.widgetComparer = widgetComparer ?? ChangeDetector.defaultDetector;
        this.annotationComparer = annotationComparer ?? ChangeDetector.defaultDetector;
    }
    

    public ChangeCollections.DocumentDifference CalculateDifference(DocumentContent beforeContent,
        DocumentContent afterContent)
    {
        Stopwatch? stopwatch = null;
        // Timing is measured only when Information logging is enabled; otherwise the stopwatch
        // stays null and the closing log line is skipped.
        if (Log.Logger.IsEnabled(Serilog.Events.LogEventLevel.Information))
        {
            stopwatch = Stopwatch.StartNew();
        }
        
        Log.Debug("CalculateDifference");
        var pageDifferences = new ChangeCollections.DocumentDifference()
        {
            Pages = new List<ChangeCollections.DifferencePage>()
        };



        var beforePages = beforeContent.Pages;
        var afterPages = afterContent.Pages;
        // Pages are paired by index, and indexes of both contents are visited. Width and
        // height come from the after page when it exists, else from the before page.
        for (var i = 0; i < Math.Max(beforePages.Count(), afterPages.Count()); i++)
        {
            Log.Debug("Analyzing page {PageIndex}", i);
            var pageDiff = new ChangeCollections.DifferencePage()
            {
                PageIndex = i,
                Width = (i < afterPages.Count() ? afterPages[i] : beforePages[i]).Width,
                Height = (i < afterPages.Count() ? afterPages[i] : beforePages[i]).Height
            };

            // True when index i lies inside that list. With 2 before pages and 3 after pages,
            // index 2 gives beforeExisted false and afterExisted true, so that page is marked
            // added.
            var beforeExisted = beforePages.Count >= i + 1;
            var afterExisted = afterPages.Count >= i + 1;
            if (!beforeExisted && afterExisted)
            {
                pageDiff.IsAdded = true;
            }
            else if (beforeExisted && !afterExisted)
            {
                pageDiff.IsRemoved = true;
            }

            // A missing page counts as an empty list, so every element on the existing side
            // becomes added or removed. Elements are read from each page's Added lists.
            var widgetBefore = beforeExisted ? beforePages[i].Widgets.Added : new List<BaseWidget>();
            var widgetAfter = afterExisted ? afterPages[i].Widgets.Added : new List<BaseWidget>();
            pageDiff.Widgets = this.widgetComparer.DetectChanges(widgetBefore, widgetAfter);

            var shapesBefore = beforeExisted ? beforePages[i].Shapes.Added : new List<BaseShape>();
            var shapesAfter = afterExisted ? afterPages[i].Shapes.Added : new List<BaseShape>();
            pageDiff.Shapes = this.shapeComparer.DetectChanges(shapesBefore, shapesAfter);

            var annotationBefore = beforeExisted ? beforePages[i].Annotations.Added : new List<BaseAnnotation>();
            var annotationAfter = afterExisted ? afterPages[i].Annotations.Added : new List<BaseAnnotation>();
            pageDiff.Annotations = this.annotationComparer.DetectChanges(annotationBefore, annotationAfter);

            pageDifferences.Pages.Add(pageDiff);
        }

        if (stopwatch != null)
        {
            stopwatch.Stop();
            Log.Information("CalculateDifference took {ElapsedMilliseconds} ms", stopwatch.ElapsedMilliseconds);
        }

        return pageDifferences;
    }
}
