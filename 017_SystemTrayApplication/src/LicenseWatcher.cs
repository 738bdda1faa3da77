/*
 * Keeps a cached copy of license status, trial days and serial number read from a
 * LicenseInformation object, and raises StatusChanged after each refresh. The constructor reads
 * the values once. It then creates a hidden zero-size WPF window whose message hook refreshes the
 * license and rereads the values when an application-defined window message arrives. Because the
 * hook is static, it reaches the watcher through the running App rather than through this
 * instance.
 */
using System;
using LicenseInformationSWIG;

namespace SystemTrayApplication
{
    public class LicenseWatcher
    {
        public class StatusChangedEventArgs : EventArgs
        {
            public ERegistrationStatus Status { get; set; }
        }
        public event EventHandler StatusChanged;

        private LicenseInformation license = new LicenseInformation();
        private ERegistrationStatus licenseStatus;
        public ERegistrationStatus LicenseStatus
        {
            get
            {
                return licenseStatus;
            }
            private set
            {
                // The serial number is reread only when the status changes, or on the first set
                // while it is still null.
                if (value != licenseStatus || SerialNumber == null)
                {
                    licenseStatus = value;
                    SerialNumber = license.GetSerialNumber();
                }
            }
        }

        public int TrialDays { get; private set; }

        public int TrialDaysRemaining { get; private set; }

        public string SerialNumber { get; private set; }

        private const int LicenseInformationUpdatePeriodInSeconds = 60;

        System.Windows.Window windowMsgHook;

        public LicenseWatcher()
        {
            //Initial update
            UpdateLicenseInformation();

            // Initialize a helper window to receive window messages that signal a license information change
            windowMsgHook = new System.Windows.Window { Width = 0, Height = 0, WindowStyle = System.Windows.WindowStyle.None, ShowInTaskbar = false, ShowActivated = false, Title = "Welvitor Pro SysTray" };
            windowMsgHook.SourceInitialized += delegate(object o, EventArgs e)
            {
              System.Windows.Interop.HwndSource hWndSDK = System.Windows.Interop.HwndSource.FromHwnd((new System.Windows.Interop.WindowInteropHelper(windowMsgHook)).Handle);
              hWndSDK.AddHook(WndProc);
            };
            // Showing then hiding the window creates its handle, which fires SourceInitialized and
            // installs the hook, while leaving nothing on screen.
            windowMsgHook.Show();
            windowMsgHook.Hide();
        }

        public string GetLicenseStatusString()
        {
            return license.GetLicenseStatusString(LicenseStatus);
        }

        public void RefreshLicenceState()
        {
            license.RefreshLicenceState();
        }

        public void UpdateLicenseInformation()
        {
            LicenseStatus = license.GetLicenseStatus();
            TrialDays = license.GetTrialDays();
            TrialDaysRemaining = license.GetTrialDaysRemaining();

            // Subscribers receive StatusChangedEventArgs through a plain EventHandler, so they
            // must cast the args to read Status; the event fires even when no value changed.
            StatusChangedEventArgs args = new StatusChangedEventArgs { Status = LicenseStatus };
            OnStatusChanged(args);
        }

        protected void OnStatusChanged(EventArgs e)
        {
            StatusChanged?.Invoke(this, e);
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == 32778) //0x800A (WM_APP + 10) application-defined message
            {
                //Try to refresh cache
                ((App)System.Windows.Application.Current).LicenseWatcher.RefreshLicenceState();
                ((App)System.Windows.Application.Current).LicenseWatcher.UpdateLicenseInformation();
                // Marking the message handled keeps it from reaching any later hook or the
                // window's default handling.
                handled = true;
            }
            return IntPtr.Zero;
        }
    }
}
