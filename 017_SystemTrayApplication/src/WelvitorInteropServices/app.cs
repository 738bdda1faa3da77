using LicenseInformationSWIG;
using MetricsCSharp;
using WelvitorInteropServices;
using NotificationsManager;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using WorkflowsManager;

/// <summary>
/// Version constants for this build; the numeric and string forms are kept separately, so changing
/// one set means changing the matching one by hand.
/// </summary>
internal class WelvitorVersion
{
    public const int MAJOR = 13;
    public const int MINOR = 13;
    public const int PATCH = 2;
    public const int BUILD = 242;
    public const string MAJOR_STRING = "13";
    public const string MINOR_STRING = "13";
    public const string PATCH_STRING = "2";
    public const string BUILD_STRING = "242";
    /// <summary>
    /// Dotted form of the four numbers above, in MAJOR.MINOR.PATCH.BUILD order.
    /// </summary>
    public const string STRING = "13.13.2.242";
}

namespace WelvitorInteropServices
{
    /// <summary>
    /// Exposes methods provided by services_c.dll to C#.
    /// </summary>
    public class Services
    {
        /// <summary>
        /// Method to free native strings.
        /// </summary>
        /// <param name="str">The native string that will be freed.</param>
        [DllImport("services_c.dll", EntryPoint = "free_str")]
        private static extern void FreeString(IntPtr str);

        /// <summary>
        /// Converts the string pointed to by a IntPtr into a a C# string.
        /// The native string is freed from memory.
        /// </summary>
        /// <param name="str">The IntPtr that points to the string.</param>
        /// <returns>A C# string equal to the string pointed to by the IntPtr.</returns>
        public static string PtrToStringAuto(IntPtr str)
        {
            // The managed copy has to be taken before the native buffer is released below, because
            // the pointer is invalid once freed.
            string stringToBeReturned = System.Runtime.InteropServices.Marshal.PtrToStringAuto(str);
            // The buffer is released through the library's own free_str rather than a managed
            // allocator, because it was allocated inside services_c.dll.
            FreeString(str);
            return stringToBeReturned;
        }

        /// <summary>
        /// Converts the string pointed to by a IntPtr into a a C# string.
        /// The native string is freed from memory.
        /// </summary>
        /// <param name="str">The IntPtr that points to the string.</param>
        /// <returns>A C# string equal to the string pointed to by the IntPtr.</returns>
        public static string PtrToStringAnsi(IntPtr str)
        {
            // Same order as the Auto variant: copy the string first, then free it, since the
            // pointer must not be read after FreeString.
            string stringToBeReturned = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(str);
            FreeString(str);
            return stringToBeReturned;
        }
    }
}

namespace WelvitorInteropServices
{
    /// <summary>
    /// Provides a path to the workflow filenames.
    /// </summary>
    public class WorkflowFilenamesProvider
    {
        /// <summary>
        /// Method to copy the filenames from the install directory to AppData, then returns the location they were copied to.
        /// </summary>
        /// <param name="workflow_type">The type of the workflow to copy.</param>
        /// <returns>A pointer to the path in AppData where the workflow filenames were copied.</returns>
        [DllImport("services_c.dll", EntryPoint = "copy_and_get_from_app_data")]
        private static extern IntPtr Copy_and_get_from_app_data(int workflow_type);

        /// <summary>
        /// The types of workflows whose filenames can be copied.
        /// </summary>
        public enum WorkflowType
        {
            EditTextAndImages,
            Esign,
            CreateAndOrganize,
            ConvertAndCombine,
            ReviewAndMarkup,
        }

        /// <summary>
        /// Copies the filenames from the install directory to AppData, then returns the location they were copied to.
        /// </summary>
        /// <param name="workflowType">The type of the workflow to copy.</param>
        /// <returns>The path, in AppData, that the filenames were copied to.</returns>
        public static string CopyAndGetFromAppData(WorkflowType workflowType)
        {
            // The enum travels as its underlying int. The returned pointer is freed by
            // PtrToStringAuto, so callers must never free it again.
            return Services.PtrToStringAuto(Copy_and_get_from_app_data(Convert.ToInt32(workflowType)));
        }
    }
}

namespace WelvitorInteropServices
{
    /// <summary>
    /// Helper functions for constructing URLs.
    /// </summary>
    public class UrlCreator
    {
        /// <summary>
        /// Indicates the location in the app where the button to which the URL will be attached is.
        /// </summary>
        public enum Location
        {
            AboveRibbon,
            OnRibbon,
            Sta // System tray application
        }

        /// <summary>
        /// Gets a Buy Now Url. The URL is constructed with parameters appended to a hardcoded string.
        /// </summary>
        /// <returns>A constructed URL, with parameters attached.</returns>
        [DllImport("services_c.dll", EntryPoint = "get_buy_now_url", CharSet = CharSet.Ansi)]
        private static extern IntPtr Get_buy_now_url(int location, string installSource, int licenseStatus,
            int trialDaysRemaining, string language, int daysFromFirstRun);

        /// <summary>
        /// Gets a Contact Sales Url. The URL is constructed with parameters appended to a hardcoded string.
        /// </summary>
        /// <returns>A constructed URL, with parameters attached.</returns>
        [DllImport("services_c.dll", EntryPoint = "get_contact_sales_url", CharSet = CharSet.Ansi)]
        private static extern IntPtr Get_contact_sales_url(int location, string installSource, int licenseStatus,
            int trialDaysRemaining, string language, int daysFromFirstRun);

        /// <summary>
        /// Getter for the Buy Now URL.
        /// </summary>
        /// <param name="location">The location in the app from which the function is called.</param>
        /// <param name="installSource">The installation source of the app.</param>
        /// <param name="licenseStatus">The current license status of the app.</param>
        /// <param name="trialDaysRemaining">The number of days remaining on a trial. 0 if unregistered.</param>
        /// <param name="language">The current language.</param>
        /// <param name="daysFromFirstRun">The number of days since first run. 0 if not activated.</param>
        /// <returns>The constructed Buy Now URL.</returns>
        public static string GetBuyNowUrl(Location location, string installSource,
            ERegistrationStatus licenseStatus, int trialDaysRemaining, string language, int daysFromFirstRun)
        {
            // Strings are marshalled as ANSI going in and read back as ANSI, so the result must go
            // through PtrToStringAnsi and not the Auto variant. The helper also frees the native
            // buffer.
            return Services.PtrToStringAnsi(Get_buy_now_url(
                Convert.ToInt32(location),
                installSource,
                Convert.ToInt32(licenseStatus),
                trialDaysRemaining,
                language,
                daysFromFirstRun));
        }

        /// <summary>
        /// Getter for the Contact Sales URL.
        /// </summary>
        /// <param name="location">The location in the app from which the function is called.</param>
        /// <param name="installSource">The installation source of the app.</param>
        /// <param name="licenseStatus">The current license status of the app.</param>
        /// <param name="trialDaysRemaining">The number of days remaining on a trial. 0 if unregistered.</param>
        /// <param name="language">The current language.</param>
        /// <param name="daysFromFirstRun">The number of days since first run. 0 if not activated.</param>
        /// <returns>The constructed Contact Sales URL.</returns>
        public static string GetContactSalesUrl(Location location, string installSource,
            ERegistrationStatus licenseStatus, int trialDaysRemaining, string language, int daysFromFirstRun)
        {
            // Same marshalling and ownership rules as GetBuyNowUrl: the native buffer is freed by
            // PtrToStringAnsi after the copy is made.
            return Services.PtrToStringAnsi(Get_contact_sales_url(
                Convert.ToInt32(location),
                installSource,
                Convert.ToInt32(licenseStatus),
                trialDaysRemaining,
                language,
                daysFromFirstRun));
        }
    }
}
