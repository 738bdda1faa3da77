/*
 * Shows or hides a footer based on the license status held by the running App's LicenseWatcher,
 * and builds the buy-now and contact-sales links from that same state. The constructor reads the
 * current status once, then subscribes to StatusChanged so later changes also update
 * FooterVisibility, which raises PropertyChanged for bound views. Both URL methods gather the same
 * inputs from the running App: install source, registration status, trial days remaining, short
 * language and days since first run. They pass these to UrlCreator with the same location value.
 */
using WelvitorInteropServices;
using System;
using System.Windows;
using System.ComponentModel;

namespace SystemTrayApplication
{
	/// <summary>
	/// Footer Message  view model that hooks to existing <see cref="LicenseWatcher"/> notifying subscribers whenever license status changes.
	/// </summary>
	public class FooterViewModel : INotifyPropertyChanged
	{
		private Visibility footerVisibility;

		/// <summary>
		/// FooterViewModel constructor that runs and updates footer visibility.
		/// </summary>
		public FooterViewModel ()
		{
			// The status is read before subscribing so the footer starts in the correct state
			// instead of waiting for the first change.
			var newStatus = (System.Windows.Application.Current as App).LicenseWatcher.LicenseStatus;
			UpdateFooterVisibility (newStatus);

			(System.Windows.Application.Current as App).LicenseWatcher.StatusChanged += delegate (object o, EventArgs e) {
				// The handler casts the plain EventArgs to LicenseWatcher.StatusChangedEventArgs
				// to get at the new status.
				LicenseWatcher.StatusChangedEventArgs statusChanged = e as LicenseWatcher.StatusChangedEventArgs;

				UpdateFooterVisibility (statusChanged.Status);
			};
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public Visibility FooterVisibility
		{
			get { return this.footerVisibility; }
			set
			{
				this.footerVisibility = value;

				if (this.PropertyChanged != null) {
					this.PropertyChanged (this, new PropertyChangedEventArgs ("FooterVisibility"));
				}
			}
		}

		public string GetBuyWelvitorProButtonUrl ()
		{
			string installSource = ((App)System.Windows.Application.Current).WelvitorProInstallSource;
			
			LicenseWatcher lw = (System.Windows.Application.Current as App).LicenseWatcher;
			LicenseInformationSWIG.ERegistrationStatus registrationStatus = lw.LicenseStatus;
			int trialDaysRemaining = lw.TrialDaysRemaining;
			string shortLanguage = (System.Windows.Application.Current as App).ShortLanguage;
			int daysSinceFirstrun = (System.Windows.Application.Current as App).GetDaySinceFirstRun ();
            
			// The only difference from GetContactSalesButtonUrl is which UrlCreator method
			// receives these values.
			return UrlCreator.GetBuyNowUrl (UrlCreator.Location.Sta, installSource, registrationStatus, trialDaysRemaining, 
				shortLanguage, daysSinceFirstrun);
		}

		public string GetContactSalesButtonUrl ()
		{
			string installSource = ((App)System.Windows.Application.Current).WelvitorProInstallSource;

			LicenseWatcher lw = (System.Windows.Application.Current as App).LicenseWatcher;
			LicenseInformationSWIG.ERegistrationStatus registrationStatus = lw.LicenseStatus;
			int trialDaysRemaining = lw.TrialDaysRemaining;
			string shortLanguage = (System.Windows.Application.Current as App).ShortLanguage;
			int daysSinceFirstrun = (System.Windows.Application.Current as App).GetDaySinceFirstRun ();
            
			return UrlCreator.GetContactSalesUrl (UrlCreator.Location.Sta, installSource, registrationStatus, trialDaysRemaining, 
				shortLanguage, daysSinceFirstrun);
		}

		/// <summary>
		/// Only the activated status collapses the footer, and every other status value makes it
		/// visible.
		/// </summary>
		private void UpdateFooterVisibility (LicenseInformationSWIG.ERegistrationStatus status)
		{
			if (status == (LicenseInformationSWIG.ERegistrationStatus.kERegistrationStatusActivated)) {
				FooterVisibility = System.Windows.Visibility.Collapsed;
			} else {
				FooterVisibility = System.Windows.Visibility.Visible;
			}
		}

	}
}
