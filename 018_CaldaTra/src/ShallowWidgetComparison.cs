/*
 * Matches widgets by a small key instead of full content: the exact runtime type, Name and
 * SplitStartHeight. Radio buttons add Value to the key, and text widgets add Multiline and
 * AllowRichText. Position, dimensions and entered values of every other widget kind are ignored,
 * so collections keyed by this comparer treat such widgets as the same entry.
 */
namespace CaldaTra;

using System.Diagnostics.CodeAnalysis;

public class ShallowWidgetComparison : EqualityComparer<BaseWidget>
{
    [SuppressMessage("Style", "IDE0270:Use coalesce expression", Justification = "Check is more readable with `if` statement.")]
    [SuppressMessage("Style", "IDE0046:Convert to conditional expression", Justification = "Check is more readable with `if` statement.")]
    public override bool Equals(BaseWidget? widget1, BaseWidget? widget2)
    {
        // Two nulls match; a single null never matches anything.
        if (widget1 == null && widget2 == null)
        {
            return true;
        }

        if (widget1 == null || widget2 == null)
        {
            return false;
        }

        // Requires the exact same runtime type, so a subclass instance never matches an instance
        // of its parent class.
        if (widget1.GetType() != widget2.GetType())
        {
            return false;
        }

        if (widget1.Name != widget2.Name)
        {
            return false;
        }

        if (widget1.SplitStartHeight != widget2.SplitStartHeight)
        {
            return false;
        }

        // The check is for the exact type, so a class derived from RadioButtonWidget does not get
        // the extra Value comparison. Both casts succeed because the types were already found
        // equal.
        if (widget1.GetType() == typeof(RadioButtonWidget))
        {
            var radioButtonWidget1 = (RadioButtonWidget)widget1;
            var radioButtonWidget2 = (RadioButtonWidget)widget2;
            if (radioButtonWidget1.Value != radioButtonWidget2.Value)
            {
                return false;
            }
        }

        // Two text widgets with the same name still differ if one is multiline or rich text and
        // the other is not.
        if (widget1.GetType() == typeof(TextWidget))
        {
            var textWidget1 = (TextWidget)widget1;
            var textWidget2 = (TextWidget)widget2;
            if (textWidget1.Multiline != textWidget2.Multiline)
            {
                return false;
            }

            if (textWidget1.AllowRichText != textWidget2.AllowRichText)
            {
                return false;
            }
        }

        return true;
    }

    [SuppressMessage("Style", "IDE0046:Convert to conditional expression", Justification = "Rule triggers because of code analyzer bug.")]
    public override int GetHashCode(BaseWidget widget)
    {
        var hash = new HashCode();
        hash.Add(widget.Name);
        hash.Add(widget.WidgetType);
        hash.Add(widget.SplitStartHeight);

        if (widget.GetType() == typeof(RadioButtonWidget))
        {
            hash.Add(((RadioButtonWidget)widget).Value);
        }

        if (widget.GetType() == typeof(TextWidget))
        {
            hash.Add(((TextWidget)widget).Multiline);
        }

        return hash.ToHashCode();
    }
}
