/*
 * Turns Ink annotations into a placeholder UnknownMarkup named "Ink"; building a default Ink is
 * refused.
 */
using TallComponents.PDF.Annotations.Markups;

namespace CaldaTra;

public class InkMarkupCreator : MarkupAnnotationCreator<Ink, UnknownMarkup>
{
    protected override Ink CreateDefaultImplementation()
    {
        // Always throws, so this creator never produces a default Ink.
        throw new NotSupportedException();
    }

    protected override UnknownMarkup? CreateMarkupSpecific(Ink tcUnknownMarkup)
    {
        return new UnknownMarkup()
        {
            Name = "Ink"
        };
    }
}
