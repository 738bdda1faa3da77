/*
 * Abstract layer over the license library. LicenseNotificationCreator depends only on
 * LicenseWrapper, and LicenseWrapperDefault forwards each call to a single LicenseInformation
 * created together with it.
 */
using LicenseInformationSWIG;

namespace NotificationsManager
{
  public abstract class LicenseWrapper
  {
    public abstract ERegistrationStatus GetLicenseStatus();
    public abstract int GetNumTrialDays();
    public abstract int GetNumTrialDaysRemaining();
  }

  public class LicenseWrapperDefault : LicenseWrapper
  {
    private LicenseInformation license = new LicenseInformation();

    public override ERegistrationStatus GetLicenseStatus()
    {
      return license.GetLicenseStatus();
    }

    public override int GetNumTrialDays()
    {
      return license.GetTrialDays();
    }

    public override int GetNumTrialDaysRemaining()
    {
      return license.GetTrialDaysRemaining();
    }
  }
}
