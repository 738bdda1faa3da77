using System.Windows;
using LibLicense.ViewModels;

namespace LibLicense.Views
{
    /// <summary>
    /// Trial dialog; ShowDialog returns true when the trial goes on or a licence was registered.
    /// </summary>
    public partial class LicenseView : Window
    {
        public LicenseView(LicenseViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Window = this;
            DataContext = viewModel;
        }
    }
}
