/*
 * A wizard page that links its view model to both the page and its host window. ViewModel and
 * Window may be set in either order.
 */
using System.Windows;
using System.Windows.Controls;
using LibLicense.ViewModels;

namespace LibLicense.Views
{
    public partial class LicenseEntryPage2 : Page
    {
        public LicenseEntryPage2()
        {
            InitializeComponent();
        }

        public LicenseEntryPage2ViewModel ViewModel
        {
            get { return DataContext as LicenseEntryPage2ViewModel; }
            set
            {
                value.Page = this;
                value.Window = Window;
                DataContext = value;
            }
        }

        private Window window;
        public Window Window
        {
            get { return window; }
            set
            {
                window = value;
                // Passes on a window set after the view model, so the view model always has the
                // latest window.
                if (ViewModel != null) ViewModel.Window = value;
            }
        }
    }
}
