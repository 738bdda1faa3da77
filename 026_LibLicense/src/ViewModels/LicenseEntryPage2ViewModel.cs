/*
 * Serves as the license-entry confirmation page. It copies the licensee, type and count from the
 * parsed ProductLicense once, at construction. Next registers the key and then moves to page 3,
 * passing on only the Window. Prev returns to page 1, and Cancel closes the dialog with false.
 * Page and Window must be set by the view before these commands fire.
 */
using LibLicense.Enums;
using LibLicense.Extentions;
using LibLicense.Models;
using LibLicense.Views;
using Reactive.Bindings;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LibLicense.ViewModels
{
    public class LicenseEntryPage2ViewModel
    {
        //LicenseEntryPage1ViewModelから引き継ぎ
        public ReactiveProperty<string> PublishName { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<LicenseTypes> LicenseType { get; set; } = new ReactiveProperty<LicenseTypes>();
        public ReactiveProperty<int> Count { get; set; } = new ReactiveProperty<int>();
        public ReactiveProperty<string> LicenseTypeName { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> LicenseTypeDescription { get; set; } = new ReactiveProperty<string>();

        public ReactiveCommand NextCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand PrevCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand CancelCommand { get; set; } = new ReactiveCommand();

        public Window Window { get; set; }
        public Page Page { get; set; }

        /// <summary>
        /// Design-time constructor that builds a ToPDF license.
        /// </summary>
        [Obsolete("デザイン用")]
        public LicenseEntryPage2ViewModel() : this(new ProductLicense(ProductTypes.ToPDF, "LICENSE_KEY_PLACEHOLDER"))
        {
        }

        public LicenseEntryPage2ViewModel(ProductLicense model)
        {
            // Joins the name and site with no separator, as the about dialog does.
            PublishName.Value = $"{model.PublishName}{model.PublishSite}";
            LicenseType.Value = model.LicenseType;
            Count.Value = model.Count;
            LicenseTypeName.Value = model.LicenseType.GetName();
            LicenseTypeDescription.Value = model.LicenseType.GetDescription();

            PrevCommand.Subscribe(() =>
            {
                // Navigation service GoBack throws when there is no back entry, so it is guarded
                // by CanGoBack.
                if (Page.NavigationService.CanGoBack)
                {
                    Page.NavigationService.GoBack();
                }
            });
            NextCommand.Subscribe(() =>
            {
                // Registration happens before navigation, so if RegisterKey throws, page 3 is
                // never shown and the user stays on this page.
                model.RegisterKey();
                Page.NavigationService.Navigate(new LicenseEntryPage3()
                {
                    Window = Window
                });

            });

            // Cancel here discards the parsed key, because RegisterKey has not been called yet.
            CancelCommand.Subscribe(() =>
            {
                Window.DialogResult = false;
                Window.Close();
            });

        }
    }
}
