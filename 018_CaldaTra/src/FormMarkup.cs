/*
 * Factory contracts that build a page's popup or markup implementation from its annotation, the
 * markup factory also receiving an appearance shape collection.
 */
using TallComponents.PDF;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF.Shapes;

namespace CaldaTra;

public interface PopupImplementationCreator
{
    public Popup CreatePopupImplementation(Page page, PopupAnnotation popup);
}

public interface MarkupImplementationCreator
{
    public Markup CreateMarkupImplementation(Page page, MarkupAnnotation markup, ShapeCollection appearance);
}
