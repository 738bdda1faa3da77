using LibAssembly;
using LibLicense.Enums;
using LibLicense.Extentions;
using LibLicense.Models;
using LibMessage;
using Reactive.Bindings;
using System;
using System.Reactive.Linq;
using System.Windows.Media;

namespace LibLicense.ViewModels
{
    public class AboutViewModel
    {
        public ReactiveProperty<string> ProductName { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<ImageSource> Icon { get; set; } = new ReactiveProperty<ImageSource>();
        public ReactiveProperty<string> Version { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Copyright { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Company { get; set; } = new ReactiveProperty<string>();

        public ReactiveProperty<string> PublishName { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<LicenseTypes> LicenseType { get; set; } = new ReactiveProperty<LicenseTypes>();
        public ReactiveProperty<int> Count { get; set; } = new ReactiveProperty<int>();
        public ReactiveProperty<string> LicenseTypeName { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> LicenseTypeDescription { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<bool?> DialogResult { get; set; } = new ReactiveProperty<bool?>();

        /// <summary>
        /// Drives whether DeleteLicenseCommand can execute, and is filled once from Reg in the
        /// constructor.
        /// </summary>
        public ReactiveProperty<bool> IsProduct = new ReactiveProperty<bool>();

        public ReactiveCommand DeleteLicenseCommand { get; set; } = new ReactiveCommand();
        public ReactiveCommand OkCommand { get; set; } = new ReactiveCommand();

        /// <summary>
        /// Design-time constructor; it assumes ExcelDiff_V5.
        /// </summary>
        [Obsolete("デザイン用")]
        public AboutViewModel() : this(ProductTypes.ExcelDiff_V5)
        {
        }

        public AboutViewModel(ProductTypes productType)
        {

            //--------------------
            // プロパティ
            //--------------------

            ProductName.Value = AssemblyHelper.Product;
            Icon.Value = AssemblyHelper.Icon.ToBitmap().ToImageSource();
            var ver = AssemblyHelper.Version;
            Version.Value = $"{ver.Major}.{ver.Minor}.{ver.Build}";
            Copyright.Value = AssemblyHelper.Copyright;
            Company.Value = AssemblyHelper.Company;

            var reg = new Reg(productType);

            IsProduct.Value = reg.IsProduct();
            if (IsProduct.Value == true)
            {
                //ライセンスキー読み込み
                var model = new ProductLicense(productType, reg.GetLicenseKey());

                // Joins the licensee name and site with no separator, so "Foo" and "Bar" become
                // "FooBar".
                PublishName.Value = $"{model.PublishName}{model.PublishSite}";
                LicenseType.Value = model.LicenseType;
                Count.Value = model.Count;
                LicenseTypeName.Value = model.LicenseType.GetName();
                LicenseTypeDescription.Value = model.LicenseType.GetDescription();
            }
            else
            {
                setTrialUser();
            }

            //ライセンス削除
            DeleteLicenseCommand = IsProduct.ToReactiveCommand();
            DeleteLicenseCommand.Subscribe(() =>
            {
                if (MyMessage.ShowQuestion(Properties.Resources.msgLicenseDelete) == System.Windows.MessageBoxResult.Yes)
                {
                    //レジストリ上のキーを削除する
                    reg.DeleteLicenseKey();
                    setTrialUser();
                    MyMessage.ShowInfo(Properties.Resources.msgLicenseDeleted);
                }
            });
            //OK
            OkCommand.Subscribe(() =>
            {
                DialogResult.Value = true;
            });
        }

        /// <summary>
        /// Resets the licensee, count and type text to trial placeholders. It is used both at load
        /// time and after a key is deleted.
        /// </summary>
        private void setTrialUser()
        {
            PublishName.Value = Properties.Resources.trialUser;
            Count.Value = 0;
            LicenseTypeName.Value = "-";
            LicenseTypeDescription.Value = "-";
        }
    }
}
