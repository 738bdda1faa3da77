/*
 * Reads markup annotations of types the program does not model into UnknownMarkup records, which
 * keep only the library's Name plus the common markup fields. Updating and creating these
 * annotations throw NotSupportedException.
 */
using System;

using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Shapes;

namespace CaldaTra
{
	public class UnknownMarkupCreator : MarkupAnnotationCreator<TallComponents.PDF.Annotations.Markups.UnknownMarkup, CaldaTra.UnknownMarkup>
	{
		protected override void UpdateMarkupImplementationSpecific(CaldaTra.UnknownMarkup markup, TallComponents.PDF.Annotations.Markups.UnknownMarkup tcMarkup, bool isNew)
		{
			throw new NotSupportedException();
		}
		protected override TallComponents.PDF.Annotations.Markups.UnknownMarkup CreateDefaultImplementation()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Name is the only type-specific value carried over.
		/// </summary>
		protected override CaldaTra.UnknownMarkup CreateMarkupSpecific(TallComponents.PDF.Annotations.Markups.UnknownMarkup tcUnknownMarkup)
		{
			return new CaldaTra.UnknownMarkup() { Name = tcUnknownMarkup.Name };
		}
	}
}
