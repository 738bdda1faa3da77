/*
 * Builds a TextWidget model from a PDF text form field and writes new values back into such a
 * field. CreateSpecific copies the field's name, value, formatted value and text options into the
 * widget. Update changes the field only when the incoming value differs.
 */
using System.Diagnostics.CodeAnalysis;
using Serilog;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Jobs;
using TallComponents.PDF.Jobs.Tasks;
using TallComponents.PDF.Jobs.Trees;
using TallComponents.PDF.Layout;
using TallComponents.PDF.Layout.CharacterProperties;
using TallComponents.PDF.Layout.Fonts;
using TallComponents.PDF.Layout.ParagraphProperties;
using TallComponents.PDF.TextExtractions;

namespace CaldaTra
{
    public class TextWidgetCreator : WidgetCreator
    {
        public override BaseWidget CreateSpecific(TallComponents.PDF.Page page, Widget widget)
        {

            var sourceField = widget.Field as TextField;
            
            var newWidget = new TextWidget
            {
                Name = sourceField.FullName,
                Value = sourceField.RichText ? System.Net.WebUtility.HtmlDecode(sourceField.Value): (sourceField as ValueField).Value,
                FormattedValue = sourceField.RichText ? System.Net.WebUtility.HtmlDecode(((ValueField)sourceField).FormattedValue): (sourceField as ValueField).FormattedValue,
                Multiline = sourceField.Multiline,
                AllowRichText = sourceField.RichText,
                Tooltip = (sourceField as TallComponents.PDF.Forms.Fields.Field).ToolTip,
                Comb = sourceField.Comb,
                MaxCharacters = sourceField.MaxLength,
                Visuals = new BaseVisualSettings(),
            };

            return newWidget;
        }

        public override bool Update(TallComponents.PDF.Forms.Fields.Field field, UpdateParamaters updateParameters)
        {
            var textField = field as TextField;
            // The result tells the caller whether the field changed. An equal value returns false
            // and leaves the field untouched.
            if (textField.Value == updateParameters.Value) return false;

            textField.Value = updateParameters.Value;
            return true;
        }
    }
}
