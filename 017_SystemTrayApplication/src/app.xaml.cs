using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using AppDataStorage;
using MetricsCSharp;
using Microsoft.Win32;

namespace SystemTrayApplication
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    ///
    public partial class App : Application
    {
        public App()
        {
            // Produces %AppData%\Welvitor\Pro\13\configuration.json; the "13" is fixed here and
            // separately in GetSettingsFromRegistry.
            string configFilePath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath
                (Environment.SpecialFolder.ApplicationData), "Welvitor\\Pro\\"), WelvitorVersion.MAJOR_STRING), "configuration.json");
            // A config file that is missing or unreadable is not fatal: ConfigurationFile stays
            // null and every config lookup falls back to its default.
            try
            {
                this.ConfigurationFile = new JsonFile(configFilePath);
            }
            catch (JsonFileException exception)
            {
                Console.WriteLine(exception);
            }

            // This check has to come after the config file is loaded, because it reads the enabled
            // flag from that file.
            if (!SystemTrayApplicationEnabled())
            {
                System.Windows.Application.Current.Shutdown();
                // Returning leaves SystemTrayIcon and LicenseWatcher null, so code that runs after
                // shutdown begins must allow for that, as Application_Exit does.
                return;
            }

            // Must run before anything that reads WelvitorProExePath, the install source, or the UI
            // culture it may set on this thread.
            GetSettingsFromRegistry();
            this.LicenseWatcher = new LicenseWatcher();
            this.SystemTrayIcon = new SystemTrayIcon();
        }

        /// <summary>
        /// The icon used for the tray icon.
        /// </summary>
        public SystemTrayIcon SystemTrayIcon { get; private set; }

        /// <summary>
        /// The path to the exe for Welvitor Pro.
        /// </summary>
        public string WelvitorProExePath { get; private set; }

        /// <summary>
        /// The install source for Welvitor Pro.
        /// </summary>
        public string WelvitorProInstallSource { get; private set; }

        /// <summary>
        /// ISO 639 two-character language code for Welvitor Pro.
        /// </summary>
        public string ShortLanguage { get; private set; }

        /// <summary>
        /// The time of first run.
        /// </summary>
        public long TimeFirstRun { get; private set; }

        /// <summary>
        /// Class that monitors and provides information about licensing state.
        /// </summary>
        public LicenseWatcher LicenseWatcher { get; private set; }

        /// <summary>
        /// Provides access to the configuration file used by the system tray application.
        /// </summary>
        public JsonFile ConfigurationFile { get; private set; }

        /// <summary>
        /// Handles the starup of the application.
        /// </summary>
        /// <remarks>
        /// This triggers the creation of the MainWindow, which the system tray application will stay open until closed.
        /// </remarks>
        /// <param name="sender">The object that sent the startup event (in this case, the app).</param>
        /// <param name="e">Arguments for the StartupEvent.</param>
        public void App_Startup(object sender, StartupEventArgs e)
        {
            // The app is kept alive by MainWindow, which starts hidden; its constructor reads
            // App.ConfigurationFile, so the App constructor must already have run.
            this.MainWindow = new MainWindow();
        }

        /// <summary>
        /// Records a simple metrics event with no context.
        /// </summary>
        /// <param name="eventName">The name of the event to be recorded.</param>
        public void SendMetricsEvent(string eventName)
        {
            SendMetricsEvent(eventName, string.Empty);
        }

        /// <summary>
        /// Records a metrics event.
        /// </summary>
        /// <param name="eventName">The name of the event to be recorded.</param>
        /// <param name="eventContext">Any extra info that should get sent as well, leave blank for none.</param>
        public void SendMetricsEvent(string eventName, string eventContext)
        {
            // Failures while sending metrics are swallowed on purpose, so telemetry can never
            // break a UI action; this also covers a null LicenseWatcher.
            try
            {
                Metrics.RecordEvent_FromSTA(
                    this.WelvitorProInstallSource,
                    Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpper(),
                    eventName,
                    this.LicenseWatcher.GetLicenseStatusString(),
                    this.LicenseWatcher.SerialNumber,
                    eventContext);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets a new <see cref="TimerOptions"/> object.
        /// </summary>
        /// <param name="timerName">The name of the timer to be constructed.</param>
        /// <param name="dueTimeInSeconds">The initial wait before running the timer. (Seconds)</param>
        /// <param name="periodInSeconds">The period of time between subsequent runs of the timer. (Seconds)</param>
        /// <returns>A new <see cref="TimerOptions"/> object.</returns>
        public TimerOptions GetTimerOptions(string timerName, int dueTimeInSeconds, int periodInSeconds)
        {
            return new TimerOptions(timerName, dueTimeInSeconds, periodInSeconds, ConfigurationFile);
        }

        /// <summary>
        /// Opens the Welvitor Pro app.
        /// </summary>
        /// <param name="fileToOpen">An optional specific file to open in Welvitor Pro.</param>
        public void LaunchWelvitorExe(string fileToOpen = null)
        {
            // With no exe path found in the registry, launching does nothing and reports nothing.
            if (!string.IsNullOrEmpty(this.WelvitorProExePath))
            {
                if (fileToOpen != null)
                {
                    // The file path is wrapped in quotes so a path containing spaces reaches the
                    // exe as a single argument.
                    System.Diagnostics.Process.Start(this.WelvitorProExePath, $"\"{fileToOpen}\"");
                }
                else
                {
                    System.Diagnostics.Process.Start(this.WelvitorProExePath);
                }
            }
        }

        /// <summary>
        /// Gets the number of days passed since the product was first run.
        /// </summary>
        /// <returns>The number of days currently passed since the product was first run.</returns>
        public int GetDaySinceFirstRun()
        {
            // A value of 0 means the first-run date is unknown or failed to parse, and gives 0
            // days.
            if (TimeFirstRun != 0)
            {
                var today = DateTime.Now;
                var timeFirstRun = new DateTime(TimeFirstRun);
                // Counts the first day as day 1: a first run earlier today gives 0 whole days + 1
                // = 1, and one 36 hours ago gives 1 + 1 = 2.
                var dayCount = today.Subtract(timeFirstRun).Days + 1;
                return dayCount;
            }

            return 0;
        }

        /// <summary>
        /// The app is enabled unless the config file explicitly sets
        /// system_tray_application.enabled to false.
        /// </summary>
        private bool SystemTrayApplicationEnabled()
        {
            var booleanValue = true;
            if (ConfigurationFile != null)
            {
                var configValue = this.ConfigurationFile.GetBooleanValue(
                    "system_tray_application.enabled");
                if (configValue != null)
                {
                    booleanValue = configValue.Value;
                }
            }

            return booleanValue;
        }

        /// <summary>
        /// Maps the exe's version-resource language name to a two-letter code; any other language
        /// returns null and the caller uses "en".
        /// </summary>
        private string GetShortLanguage(string exePath)
        {
            var longLanguage = FileVersionInfo.GetVersionInfo(exePath);
            // Matched by substring, so regional names such as "German (Germany)" still match.
            if (longLanguage.Language.Contains("Italian"))
            {
                return "it";
            }

            if (longLanguage.Language.Contains("Spanish"))
            {
                return "es";
            }

            if (longLanguage.Language.Contains("German"))
            {
                return "de";
            }

            if (longLanguage.Language.Contains("French"))
            {
                return "fr";
            }

            if (longLanguage.Language.Contains("Dutch"))
            {
                return "nl";
            }

            return null;
        }

        private void GetSettingsFromRegistry()
        {
            var majorVersion = "13";
            var regKey = $@"SOFTWARE\Welvitor\Pro\{majorVersion}\settings";
            // Read from HKLM; if the key is missing, ShortLanguage stays null rather than "en".
            var key = Registry.LocalMachine.OpenSubKey(regKey);
            if (key != null)
            {
                this.WelvitorProExePath = (string)key.GetValue("exepath");
                this.WelvitorProInstallSource = (string)key.GetValue("installsource");
                this.ShortLanguage = File.Exists(this.WelvitorProExePath)
                    ? GetShortLanguage(this.WelvitorProExePath)
                    : null;
                if (this.ShortLanguage != null)
                {
                    // Setting the UI culture here affects only the thread running the constructor,
                    // which is the UI thread that later reads CurrentUICulture for metrics.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(this.ShortLanguage);
                }
                else
                {
                    this.ShortLanguage = "en";
                }
            }

            // Per-user preferences are read from HKCU under the same versioned path as the machine
            // settings.
            key = Registry.CurrentUser.OpenSubKey($@"{regKey}\Preferences\kPreferences");
            if (key != null)
            {
                var firstRunUnixTimestampSeconds = (string)key.GetValue("kFirstRunDate");
                if (firstRunUnixTimestampSeconds != null)
                {
                    try
                    {
                        // The first three characters of the stored value are skipped before
                        // parsing the seconds; a value that is too short or not numeric throws and
                        // is caught below.
                        this.TimeFirstRun = Metrics.SecondsTimeToTicksTime(
                            long.Parse(firstRunUnixTimestampSeconds.Substring(3)));
                    }
                    catch (Exception)
                    {
                        // 0 is the "unknown" sentinel that GetDaySinceFirstRun checks for.
                        this.TimeFirstRun = 0;
                    }
                }
            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // May be null if the app shut down early because it was disabled in the config file.
            if (this.SystemTrayIcon != null)
            {
                this.SystemTrayIcon.Dispose();
            }
        }
    }
}
