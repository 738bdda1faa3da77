using System;
using System.Linq;
using weldaVo.Utilities;
using weldaVo.IWInterfaces;
using weldaVo.Work.RestServices;
namespace weldaVo.iwObjects
{
    /// <summary>
    /// Contains the drive settings and drive version info
    /// </summary>
    public class WRestDriveSettings : IWRestDriveSettings
    {

        /// <summary>
        /// Drive Native root path.
        /// </summary>
        public string NativeRootPath { get; private set; }

        /// <summary>
        /// Drive version.
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// Flag to indicate if the user selected sync single document or entire library.
        /// </summary>
        public bool SyncSingleDocument { get; private set; }

        /// <summary>
        /// Parses the drive settings returned by the drive api.
        /// </summary>
        /// <returns></returns>
        public static IWRestDriveSettings Parse(DriveApiData input)
        {
            // Returns null when the input is null, lacks a version, or has no native root path in
            // the reply or the registry; any exception is logged and also yields null.
            Log.TraceEnter();
            IWRestDriveSettings result = null;
            try
            {
                if (IsValidInput(input))
                {
                    result =
                        new WRestDriveSettings
                        {
                            NativeRootPath = input.NativeRootPath,
                            Version = input.Version,
                            SyncSingleDocument = (input.Features != null) && input.Features.SyncSingleDocument
                        };
                }
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.ERROR, e);
            }
            // Logs an empty string rather than null when parsing produced no settings.
            Log.TraceExit(result?.Version ?? "");
            return result;
        }

        /// <summary>
        /// Validate input fro drive settings api
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static private bool IsValidInput(DriveApiData input)
        {
            if ((object)input == null)
            {
                Log.Debug("invalid input: null object");
                return false;
            }
            if (string.IsNullOrEmpty(input.Version))
            {
                Log.Debug("invalid input: missing drive version");
                return false;
            }
            // Only an empty root path falls back to the registry; a path given in the reply always
            // wins over the registry value.
            if (string.IsNullOrEmpty(input.NativeRootPath))
            {
                //get the drive native root path from the registry
                using (var dkey = IWorkRegistry.CurrentUser().OpenSubKey("Software\\weldaVo\\Drive", false))
                {
                    // A missing key or value leaves the input unchanged, so the check below fails
                    // it.
                    var val = dkey?.GetValue("native_root_path", null);
                    // This writes the registry value back into the caller's input object, so the
                    // caller sees the filled-in path after parsing.
                    if (val != null) input.NativeRootPath = val.ToString().Trim();
                }
                if (string.IsNullOrEmpty(input.NativeRootPath))
                {
                    Log.Debug("invalid input: missing drive native root path");
                    return false;
                }
            }
            return true;
        }
    }
}
