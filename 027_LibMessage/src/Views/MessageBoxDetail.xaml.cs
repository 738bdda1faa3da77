/*
 * Window code-behind whose ViewModel property stores and reads a MessageBoxDetailViewModel through
 * DataContext, returning null if DataContext holds another type.
 */
using LibMessage.ViewModels;
using System.Windows;

namespace LibMessage.Views {
    public partial class MessageBoxDetail : Window {
        public MessageBoxDetailViewModel ViewModel {
            set {
                DataContext = value;
            }
            get {
                return DataContext as MessageBoxDetailViewModel;
            }
        }
        public MessageBoxDetail() {
            InitializeComponent();
        }
    }
}
