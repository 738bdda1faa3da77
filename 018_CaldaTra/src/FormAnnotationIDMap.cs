using TallComponents.PDF.Annotations;

namespace CaldaTra;

/// @brief interface for provider/consumer pair to set/get ID's for annotations
/// extracted from forms

// Creating a new ID for the extracted object causes problems, since it is left at
// the back of the list, instead of retaining the position of the original. So any
// already-extracted annotations on a page may have different IDs from the same page
// extracted afterwards.
//
// This provider carries the form's ID as a proxy for the extracted annotation's ID.
// The form's ID will correspond to the ID of the originating annotation on the form
// annotation list.
public interface AnnotationIDProvider
{
    /// <summary>
    /// Returns the ID from the originating form annotation, not a newly allocated one, so an
    /// annotation keeps the same ID whatever order pages are extracted in.
    /// </summary>
    int GetID(Annotation annotation);
}

/// interface for a consumer of annotation IDs
public interface AnnotationIDMap
{
    /// <summary>
    /// Maps an id to an ID specified in an annotation.
    /// </summary>
    /// <param name="id">The original internal ID of the annotation as it appears in the form.</param>
    /// <param name="mappedID">
    /// The new manual ID as it would be set by an annotation: we need to know this to be able
    /// to match it up with the initial pass, since it will have been extracted on initial pass
    /// with a form ID, but Hummingbird will only know the manual ID of the extracted object
    /// </param>
    void MapID(int id, int mappedID);
}
