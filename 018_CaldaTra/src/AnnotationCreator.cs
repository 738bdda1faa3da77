using TallComponents.PDF;
using TallComponents.PDF.Annotations;

namespace CaldaTra;

/// <summary>
/// Base for converters between toolkit annotations and message annotations, in both directions.
/// </summary>
public abstract class AnnotationCreator
{
    public AnnotationIDProvider IDProvider
    {
        // The getter is protected, so subclasses can reach the provider but callers can only set
        // it at initialisation.
        protected get;
        init;
    }

    /// <summary>
    /// Creates the XFA interpretation of the TCAnnotation interpretation
    /// </summary>
    /// <param name="page">The TallComponents Page object containing the object</param>
    /// <param name="tcBaseAnnotation">The underlying TallComponents Annotation object</param>
    /// <returns>The message based interpretation of the annotation</returns>
    public abstract BaseAnnotation Create(Page page, Annotation tcBaseAnnotation, XfaDocument document);

    /// <summary>
    /// Creates a TallComponents Annotation object from a message based BaseAnnotation
    /// </summary>
    /// <param name="page">The TallComponents object containing the annotation</param>
    /// <param name="annotation">The message based annotation</param>
    /// <returns>A TallComponents Annotation object</returns>
    public abstract Annotation CreateImplementation(Page page, BaseAnnotation annotation);
    /// <summary>
    /// Applies the message annotation's values to an existing toolkit annotation instead of
    /// creating a new one.
    /// </summary>
    public abstract void UpdateImplementation(Page page, BaseAnnotation annotation, Annotation tcAnnotation);

    /// <summary>
    /// Gets a list of all Annotation objects that are referenced by the BaseAnnotation
    /// </summary>
    public abstract IList<Annotation> ExtractReferences(Annotation tcBaseAnnotation);

    /// <summary>
    /// Generate unique ID of annotation
    /// </summary>
    protected string GenerateID(Annotation tcAnnotation)
    {
        // A null annotation gets an empty ID instead of a call into the provider. IDProvider must
        // be set before any non-null annotation is passed in.
        if (tcAnnotation == null)
            return "";
        return IDProvider.GetID(tcAnnotation).ToString();
    }
}
