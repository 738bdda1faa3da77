// Stand-in for the licence library's wrapper (LicenseInformationSWIG), which can't be had.
namespace LicenseInformationSWIG
{
  public enum ERegistrationStatus
  {
    kERegistrationStatusStarting,
    kERegistrationStatusEvaluation,
    kERegistrationStatusTrialExpired,
    kERegistrationStatusActivated
  }
}
