using System;
using System.Globalization;
using System.Threading;

namespace weldaVo.Utilities
{
    /// <summary>
    /// While alive, the current thread formats and looks up resources in Locale.EffectiveLocale;
    /// disposing it puts the thread's former cultures back.
    /// </summary>
    public sealed class CultureInfoAware : IDisposable
    {
        private readonly CultureInfo _previousCulture;
        private readonly CultureInfo _previousUICulture;

        public CultureInfoAware()
        {
            _previousCulture = Thread.CurrentThread.CurrentCulture;
            _previousUICulture = Thread.CurrentThread.CurrentUICulture;
            CultureInfo locale = Locale.EffectiveLocale;
            if (locale != null)
            {
                Thread.CurrentThread.CurrentCulture = locale;
                Thread.CurrentThread.CurrentUICulture = locale;
            }
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _previousCulture;
            Thread.CurrentThread.CurrentUICulture = _previousUICulture;
        }
    }
}
