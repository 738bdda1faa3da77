using System.IO;
using System.Linq;
using System.Windows;
using LibLicense.Enums;
using LibLicense.Models;
using LibLicense.Views;
using ToPDF.Models;
using ToPDF.ViewModels;
using ToPDF.Views;

namespace ToPDF
{
    /// <summary>
    /// Start: reads the command line, shows the trial dialog while the product is not registered,
    /// then opens the file list with the given paths, and with /e converts them and closes.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The trial dialog is the first window; closing it must not end the program by itself.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            var arg = new ArgModel(e.Args);

            if (!new Reg(ProductTypes.ToPDF).IsProduct())
            {
                var license = new LicenseView(new LibLicense.ViewModels.LicenseViewModel(new Models.LicenseModel()));
                if (license.ShowDialog() != true)
                {
                    Shutdown();
                    return;
                }
            }

            var vm = new FileListViewModel();
            // Options given on the command line replace the saved ones.
            if (e.Args.Any(a => a.StartsWith("/InputTo=", System.StringComparison.CurrentCultureIgnoreCase))) vm.InputTo.Value = arg.Input.Folder;
            if (arg.Input.FolderName != "") vm.InputFolderName.Value = arg.Input.FolderName;
            if (arg.Input.PreFix != "") vm.InputPreFix.Value = arg.Input.PreFix;
            if (arg.Input.PostFix != "") vm.InputPostFix.Value = arg.Input.PostFix;
            if (e.Args.Any(a => a.StartsWith("/OutputTo=", System.StringComparison.CurrentCultureIgnoreCase))) vm.OutputTo.Value = arg.Output.Folder;
            if (arg.Output.FolderName != "") vm.OutputFolderName.Value = arg.Output.FolderName;
            if (arg.Output.PreFix != "") vm.OutputPreFix.Value = arg.Output.PreFix;
            if (arg.Output.PostFix != "") vm.OutputPostFix.Value = arg.Output.PostFix;

            foreach (var path in arg.TargetPaths)
            {
                if (Directory.Exists(path)) vm.AddFolder(path);
                else vm.AddFiles(new[] { path });
            }

            var window = new MainWindow(vm);
            MainWindow = window;
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            window.Show();

            if (arg.IsExecute && vm.ToPdfCommand.CanExecute())
            {
                vm.FinishOnComplete = true;
                vm.ToPdfCommand.Execute();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            ToPDF.Properties.Settings.Default.Save();
            base.OnExit(e);
        }
    }
}
