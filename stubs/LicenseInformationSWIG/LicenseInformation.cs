// Stand-in for the licence library's wrapper (LicenseInformationSWIG), which can't be had.
// It never reports an activated licence and holds no serial number: the trial runs from the
// product's first-run date (HKCU ...\Settings\Preferences\kPreferences, value kFirstRunDate,
// "<tag> <seconds since 1970>") for TrialLength = 14 days, and is expired after that; before a
// first run it reports the trial as not started.
using System;
using Microsoft.Win32;

namespace LicenseInformationSWIG
{
  public class LicenseInformation
  {
    public const int TrialLength = 14;

    private const string PreferencesPath = @"SOFTWARE\Welvitor\Pro\13\Settings\Preferences\kPreferences";

    private DateTime? firstRunDate;

    public LicenseInformation()
    {
      RefreshLicenceState();
    }

    public void RefreshLicenceState()
    {
      firstRunDate = null;
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PreferencesPath))
      {
        string line = key == null ? null : key.GetValue("kFirstRunDate") as string;
        string[] tokens = line == null ? new string[0] : line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
        long seconds;
        if (tokens.Length >= 2 && long.TryParse(tokens[1], out seconds))
        {
          firstRunDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
        }
      }
    }

    public ERegistrationStatus GetLicenseStatus()
    {
      if (firstRunDate == null)
      {
        return ERegistrationStatus.kERegistrationStatusStarting;
      }

      return GetTrialDaysRemaining() > 0
        ? ERegistrationStatus.kERegistrationStatusEvaluation
        : ERegistrationStatus.kERegistrationStatusTrialExpired;
    }

    public int GetTrialDays()
    {
      return TrialLength;
    }

    public int GetTrialDaysRemaining()
    {
      if (firstRunDate == null)
      {
        return 0;
      }

      int daysUsed = (int)Math.Floor((DateTime.UtcNow - firstRunDate.Value).TotalDays);
      return Math.Max(0, Math.Min(TrialLength, TrialLength - daysUsed));
    }

    public string GetSerialNumber()
    {
      return string.Empty;
    }

    public string GetLicenseStatusString(ERegistrationStatus status)
    {
      switch (status)
      {
        case ERegistrationStatus.kERegistrationStatusStarting:
          return "NotStarted";
        case ERegistrationStatus.kERegistrationStatusEvaluation:
          return "Trial";
        case ERegistrationStatus.kERegistrationStatusTrialExpired:
          return "TrialExpired";
        default:
          return "Activated";
      }
    }
  }
}
