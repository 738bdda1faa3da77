/*
 * Serves as the first license-entry page. Each change to LicenseKey is parsed into a
 * ProductLicense for the given product. NextCommand is enabled only while a parse has succeeded,
 * and it navigates to page 2 with the parsed model. Window and Page must be assigned by the view
 * before any command runs.
 */
using LibLicense.Enums;
using LibLicense.Models;
using LibLicense.Views;
using Reactive.Bindings;
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;

namespace LibLicense.ViewModels
{
    public class LicenseEntryPage1ViewModel
    {
        public ReactiveProperty<string> LicenseKey { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<ProductLicense> ProductLicense { get; set; } = new ReactiveProperty<ProductLicense>();

        public ReactiveCommand NextCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand CancelCommand { get; set; } = new ReactiveCommand();

        public Window Window { get; set; }
        public Page Page { get; set; }

        [Obsolete("デザイン用")]
        public LicenseEntryPage1ViewModel() : this(ProductTypes.ExcelDiff_V5)
        {
        }

        public LicenseEntryPage1ViewModel(ProductTypes product)
        {
            // Runs on each new key text. Any exception thrown while building or reading the key
            // sets ProductLicense to null, so invalid text simply disables Next instead of
            // surfacing an error.
            LicenseKey.Subscribe(a =>
            {
                try
                {
                    var model = new ProductLicense(product);
                    model.ReadKey(a);
                    ProductLicense.Value = model;
                }
                catch (Exception)
                {
                    ProductLicense.Value = null;
                }
            });
            // Replaces the initializer's command, so it can execute only while ProductLicense
            // holds a parsed, non-null model.
            NextCommand = ProductLicense.Select(a => a != null).ToReactiveCommand();
            NextCommand.Subscribe(() =>
            {
                // Hands the already parsed model to page 2, so the key is not read again there.
                var vm = new LicenseEntryPage2ViewModel(ProductLicense.Value);
                Page.NavigationService.Navigate(new LicenseEntryPage2()
                {
                    ViewModel = vm,
                    Window = Window
                });
            });

            CancelCommand.Subscribe(() =>
            {
                // Closes the whole dialog with false, which ends the wizard from the first page.
                Window.DialogResult = false;
                Window.Close();
            });
        }
    }
}
