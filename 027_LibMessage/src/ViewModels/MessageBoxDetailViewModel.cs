/*
 * View model for the detailed error dialog. It holds the title, message and detail as reactive
 * properties. The Copy command puts text on the clipboard, while OK and Cancel set DialogResult to
 * true or false, which the view can bind on to close itself.
 */
using LibMessage.Properties;
using Reactive.Bindings;
using System;
using System.Windows;

namespace LibMessage.ViewModels {
    public class MessageBoxDetailViewModel {
        public ReactiveProperty<string> Title { get; set; }
            = new ReactiveProperty<string>();
        public ReactiveProperty<string> Message { get; set; }
            = new ReactiveProperty<string>();
        public ReactiveProperty<string> Detail { get; set; }
            = new ReactiveProperty<string>();
        public ReactiveCommand CopyCommand { get; set; }
            = new ReactiveCommand();
        public ReactiveCommand OkCommand { get; set; }
            = new ReactiveCommand();
        public ReactiveCommand CancelCommand { get; set; }
            = new ReactiveCommand();
        public ReactiveProperty<bool?> DialogResult { get; set; }
            = new ReactiveProperty<bool?>();

        /// <summary>
        /// Fills the dialog with fixed sample values; because it is marked Obsolete, any caller
        /// gets a build warning.
        /// </summary>
        [Obsolete]
        public MessageBoxDetailViewModel()
            : this("ToPDF", "システムエラーが発生しました。", Resources.sampleErrorDetail) {
        }

        public MessageBoxDetailViewModel(string product, string message, string detail) {
            Title.Value = product;
            Message.Value = message;
            Detail.Value = detail;
            CopyCommand.Subscribe(() => {
                // Uses the constructor's message argument rather than Message.Value, so later
                // changes to Message are not copied; the two parts are joined with CRLF.
                Clipboard.SetText(message + "\r\n" + Detail.Value);
            });
            OkCommand.Subscribe(() => {
                DialogResult.Value = true;
            });
            CancelCommand.Subscribe(() => {
                DialogResult.Value = false;
            });
        }
    }
}
