/*
 * Lets a view model close a WPF dialog through binding: whenever the attached DialogResult value
 * on a Window changes, it is copied to Window.DialogResult.
 */
using System.Windows;

namespace LibMessage {
   public static class DialogResultHelper {
        public static readonly DependencyProperty DialogResultProperty =
            DependencyProperty.RegisterAttached("DialogResult", typeof(bool?), typeof(DialogResultHelper),
            new PropertyMetadata((d, e) => { if (d is Window w) w.DialogResult = e.NewValue as bool?; }));
        public static void SetDialogResult(Window target, bool? value) {
            target.SetValue(DialogResultProperty, value);
        }
    }
}
