using System.IO;
using System.Windows;
using ToPDF.ViewModels;

namespace ToPDF.Views
{
    /// <summary>
    /// The file list window; files and folders dropped on it are added to the list.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly FileListViewModel viewModel;

        public MainWindow(FileListViewModel viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;
            viewModel.Window = this;
            DataContext = viewModel;
        }

        private void Window_Drop(object sender, DragEventArgs e)
        {
            if (!viewModel.IsNormal.Value || !(e.Data.GetData(DataFormats.FileDrop) is string[] paths)) return;
            foreach (var path in paths)
            {
                if (Directory.Exists(path)) viewModel.AddFolder(path);
                else viewModel.AddFiles(new[] { path });
            }
        }
    }
}
