/*
 * A wizard page that gives the supplied view model a reference to itself, then binds to it.
 */
using System.Windows.Controls;
using LibLicense.ViewModels;

namespace LibLicense.Views
{
    public partial class LicenseEntryPage1 : Page
    {
        public LicenseEntryPage1(LicenseEntryPage1ViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Page = this;
            DataContext = viewModel;
        }
    }
}
