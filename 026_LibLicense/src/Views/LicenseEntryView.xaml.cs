using System.Windows;
using LibLicense.ViewModels;

namespace LibLicense.Views
{
    /// <summary>
    /// Registration wizard window; its frame walks through pages 1 to 3.
    /// </summary>
    public partial class LicenseEntryView : Window
    {
        public LicenseEntryView(LicenseEntryPage1ViewModel viewModel)
        {
            InitializeComponent();
            // The pages close this wizard, not the window that opened it.
            viewModel.Window = this;
            frame.Navigate(new LicenseEntryPage1(viewModel));
        }
    }
}
