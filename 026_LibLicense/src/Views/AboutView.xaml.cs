/*
 * Window whose ViewModel property reads and writes DataContext, and returns null when the context
 * holds no AboutViewModel.
 */
using System.Windows;
using LibLicense.ViewModels;

namespace LibLicense.Views
{
    public partial class AboutView : Window
    {
        public AboutViewModel ViewModel
        {
            get { return DataContext as AboutViewModel; }
            set { DataContext = value; }
        }

        public AboutView()
        {
            InitializeComponent();
        }
    }
}
