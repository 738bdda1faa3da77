/*
 * Converts PDF password fields into PasswordWidget objects carrying the stored value. Update
 * writes new text back only when it differs from the current value, and returns whether it wrote.
 */
using TallComponents.PDF;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
namespace CaldaTra;

public class PasswordWidgetCreator : WidgetCreator
{
    public override BaseWidget CreateSpecific(Page page, Widget widget)
    {
        var passwordField = widget.Field as PasswordField;
        return new PasswordWidget
        {
            Name = passwordField.FullName,
            Value = passwordField.Value,
            Tooltip = passwordField.ToolTip,
            Visuals = new BaseVisualSettings()
        };
    }

    public override bool Update(Field field, UpdateParamaters updateParameters)
    {
        var passwordField = field as PasswordField;
        if (passwordField.Value == updateParameters.Value)
        {
            return false;
        }

        passwordField.Value = updateParameters.Value;
        return true;
    }
}
