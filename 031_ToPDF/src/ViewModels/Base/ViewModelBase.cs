/*
 * Disposes, by reflection, every non-null public property whose declared type implements
 * IDisposable; properties typed otherwise are skipped even if their value is disposable.
 */
namespace ToPDF.ViewModels.Base
{
    using System;
    using System.Linq;
    using System.Reactive.Disposables;

    public abstract class ViewModelBase : IDisposable
    {
        public virtual void Dispose()
        {
            this.GetType().GetProperties().Where(a => typeof(IDisposable).IsAssignableFrom(a.PropertyType))
    .ToList()
    .ForEach(a => (a.GetValue(this) as IDisposable)?.Dispose());
        }
    }
}
