/*
 * Exposes the fixed product name ToPDF as a bindable property.
 */
using Reactive.Bindings;

namespace ToPDF.ViewModels
{
    class LicenseViewModel
    {
        public ReactiveProperty<string> ProductName { get; set; } = new ReactiveProperty<string>(initialValue: "ToPDF", mode: ReactivePropertyMode.Default);

    }
}
