/*
 * Backs the startup license dialog. It computes how many trial days remain from the model's
 * install date and TrialDay, and uses that number for the status text, the text color and a
 * progress range. Buy opens the purchase URL, and Exit sets DialogResult to false. TrialStart can
 * execute only while trial days remain, and it sets DialogResult to true. Register opens the
 * license-entry wizard as a modal child, and a true result from the wizard also sets DialogResult
 * to true.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Media;
using LibAssembly;
using LibLicense.Extentions;
using LibLicense.Models;
using LibLicense.Views;
using Reactive.Bindings;

namespace LibLicense.ViewModels
{
    public class LicenseViewModel
    {
        public ReactiveProperty<string> ProductName { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> MessageThankYou { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> MessageShareware { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> MessageStatus { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<Brush> StatusForeColor { get; set; } = new ReactiveProperty<Brush>();
        public ReactiveProperty<ImageSource> Icon { get; set; } = new ReactiveProperty<ImageSource>();
        public ReactiveProperty<int> Max { get; set; } = new ReactiveProperty<int>();
        public ReactiveProperty<int> Current { get; set; } = new ReactiveProperty<int>();
        public ReactiveProperty<bool> IsTrial { get; set; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool?> DialogResult { get; set; } = new ReactiveProperty<bool?>();

        public ReactiveCommand BuyCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand RegisterCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand ExitCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand TrialStartCommand { get; set; } = new ReactiveCommand();

        public Window Window { get; set; }

        /// <summary>
        /// Design-time constructor that uses TestLicenseModel.
        /// </summary>
        [Obsolete("デザイン用")]
        public LicenseViewModel() : this(new TestLicenseModel())
        {
        }

        public LicenseViewModel(LicenseModel model)
        {
            ProductName.Value = AssemblyHelper.Product;
            MessageThankYou.Value = string.Format(Properties.Resources.msgTankYou, ProductName.Value);
            MessageShareware.Value = string.Format(Properties.Resources.msgShareWare, ProductName.Value);
            Icon.Value = AssemblyHelper.Icon.ToBitmap().ToImageSource();

            // Only whole days count. With TrialDay 30 and an install 10 days ago, span.Days is 10
            // and tmp is 20, so the trial is active. An install 30 or more days ago gives 0 or
            // less, so the trial has expired.
            var span = DateTime.Today - model.GetInstallDate();
            var tmp = (model.TrialDay - span.Days);
            IsTrial.Value = tmp > 0;

            MessageStatus.Value = IsTrial.Value ? string.Format(Properties.Resources.msgStatus, tmp) : string.Format(Properties.Resources.msg_TrialExpired, model.TrialDay);
            // Uses black text while the trial is running and red text once it has expired.
            StatusForeColor.Value = IsTrial.Value ? Brushes.Black : Brushes.Red;
            Max.Value = model.TrialDay;
            // Can go negative after expiry, for example -5 when the install was 35 days ago with a
            // 30-day trial.
            Current.Value = tmp;

            BuyCommand.Subscribe(() =>
            {
                try
                {
                    // Starts the URL through the shell. The catch falls back to launching the
                    // browser executable directly with the same URL.
                    System.Diagnostics.Process.Start(model.PurchaseUrl);
                }
                catch (Exception)
                {
                    //2007年1月マイクロソフト社のアップデートで、.netから直接IEを呼び出すことが抑止されたため
                    System.Diagnostics.Process.Start("iexplore.exe", model.PurchaseUrl);
                }

            });
            ExitCommand.Subscribe(() =>
            {
                DialogResult.Value = false;
            });
            // Rebuilt from IsTrial, so the trial can no longer be started once tmp is 0 or less.
            TrialStartCommand = IsTrial.ToReactiveCommand();
            TrialStartCommand.Subscribe(() =>
            {
                DialogResult.Value = true;
            });

            RegisterCommand.Subscribe(() =>
            {
                // Opens the wizard for the same product type as this dialog.
                var vm = new LicenseEntryPage1ViewModel(model.ProductType);
                vm.Window = Window;
                var win = new LicenseEntryView(vm);
                win.Owner = Window;
                // Only a true result from the wizard sets DialogResult here. If the wizard was
                // cancelled, this dialog keeps its current state.
                if (win.ShowDialog().Value)
                {
                    DialogResult.Value = true;
                }
            });
        }
    }
}
