/*
 * Adapts custom annotations read from a PDF into the program's CustomAnnotation model. Reading
 * yields an empty model with no properties copied, updating and reference extraction do nothing,
 * and creating a new library annotation is not supported.
 */
using System;
using System.Collections.Generic;
using TallComponents.PDF;
using TCCustomAnnotation = TallComponents.PDF.Annotations.CustomAnnotations.CustomAnnotation;

namespace CaldaTra
{
    public class CustomAnnotationCreator : AnnotationCreator<TCCustomAnnotation, CustomAnnotation>
    {
        protected override TCCustomAnnotation CreateDefaultImplementation()
        {
            // Any path that needs a fresh library annotation gets NotImplementedException here, so
            // custom annotations can only be read, not created.
            throw new NotImplementedException("Cannot create a custom annotation.");
        }

        protected override void UpdateImplementationSpecific(CustomAnnotation annotation, TCCustomAnnotation tcAnnotation,
                                                             bool isNew)
        {
        }

        protected override BaseAnnotation CreateSpecific(TCCustomAnnotation tcAnnotation)
        {
            return new CaldaTra.CustomAnnotation();
        }

        protected override void ExtractReferencesSpecific(TCCustomAnnotation tcAnnotation, List<TallComponents.PDF.Annotations.Annotation> references)
        {
        }
    }
}
