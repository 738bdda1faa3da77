/*
 * Static entry points for showing user messages, each titled with AssemblyHelper.Product. The
 * typed Show methods funnel into showSub, which marshals onto the WPF application's dispatcher
 * when called from another thread. When no Application exists, showSub shows a desktop-only box
 * instead. ShowException reports cancellations as plain information and otherwise opens the
 * MessageBoxDetail window with the full exception text.
 */
using LibAssembly;
using LibMessage.Extentions;
using LibMessage.Properties;
using LibMessage.ViewModels;
using LibMessage.Views;
using log4net;
using Microsoft.VisualBasic;
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace LibMessage {
    public class MyMessage {
        /// <summary>
        /// Uses the Visual Basic InputBox, which returns an empty string when the user cancels.
        /// </summary>
        public static string InputBox(string text, string defaultValue = "") {
            string title = AssemblyHelper.Product;
            return Interaction.InputBox(text, title, defaultValue);
        }
        public static void ShowInfo(string message) => showSub(message, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        /// <summary>
        /// text is a composite format string filled from args, so literal braces must be doubled;
        /// the same holds for ShowWar.
        /// </summary>
        public static MessageBoxResult ShowInfoYesNo(string text, params object[] args) =>
            showSub(string.Format(text, args), MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
        public static void ShowWar(string text, params object[] args) =>
            showSub(string.Format(text, args), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        public static void ShowErr(string message) => showSub(message, MessageBoxButton.OK, MessageBoxImage.Hand);

        public static MessageBoxResult ShowQuestion(string message) =>
            showSub(message, MessageBoxButton.YesNo, MessageBoxImage.Question);
        public static void ShowException(Exception ex) {
            var logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            // A cancellation is shown as an informational notice, not as an error.
            if (ex is OperationCanceledException) {
                ShowInfo(ex.Message);
                return;
            } else if (ex is AggregateException aggregateException) {
                // Flatten unwraps nested AggregateExceptions, so a cancellation at any depth is
                // found, and only the first one's message is shown.
                var exs = aggregateException.Flatten().InnerExceptions;
                if (exs.OfType<OperationCanceledException>().Any()) {
                    var oce = exs.OfType<OperationCanceledException>().First();
                    ShowInfo(oce.Message);
                    return;
                }
            }
            // The summary uses the innermost exception's message, while detail keeps the full
            // ToString text with the stack traces.
            string message = string.Format(Resources.msgUnexpected, ex.GetOriginalException().Message);
            var title = AssemblyHelper.Product;
            var detail = ex.ToString();
            var vm = new MessageBoxDetailViewModel(title, message, detail);
            if (Application.Current is object) {
                // ShowDialog must run on the dispatcher thread; Invoke blocks the calling thread
                // until the dialog closes.
                if (Application.Current.Dispatcher.CheckAccess()) {
                    new MessageBoxDetail() { ViewModel = vm }.ShowDialog();
                } else {
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => new MessageBoxDetail() { ViewModel = vm }.ShowDialog()));
                }
            } else {
                new MessageBoxDetail() { ViewModel = vm }.ShowDialog();
            }
        }

        private static MessageBoxResult showSub(string message, MessageBoxButton button, MessageBoxImage icon) {
            string product = AssemblyHelper.Product;
            if (Application.Current is object) {
                if (Application.Current.Dispatcher.CheckAccess()) {
                    return MessageBox.Show(message, product, button, icon);
                } else {
                    return (MessageBoxResult)Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                        new Func<MessageBoxResult>(() => MessageBox.Show(message, product, button, icon)));
                }
            } else {
                // With no Application there is no dispatcher; DefaultDesktopOnly shows the box on
                // the active desktop, with Yes passed as the default result.
                return MessageBox.Show(message, product, button, icon, MessageBoxResult.Yes, MessageBoxOptions.DefaultDesktopOnly);
            }
        }
    }
}
