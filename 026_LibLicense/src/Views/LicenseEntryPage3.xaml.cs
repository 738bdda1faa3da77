using System.Windows;
using System.Windows.Controls;

namespace LibLicense.Views
{
    /// <summary>
    /// Last wizard page, shown once the key is registered; OK closes the wizard with true.
    /// </summary>
    public partial class LicenseEntryPage3 : Page
    {
        public Window Window { get; set; }

        public LicenseEntryPage3()
        {
            InitializeComponent();
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            Window.DialogResult = true;
            Window.Close();
        }
    }
}
