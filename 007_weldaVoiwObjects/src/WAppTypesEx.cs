/*
 * Forwards every type look-up to a wrapped WAppTypes and carries the REST client it was built
 * with.
 */
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// The type mapping of one server, as the server object hands it out.
    /// </summary>
    public class WAppTypesEx : IWAppTypes
    {
        private readonly WAppTypes _appTypes;

        public WAppTypesEx(WAppTypes appTypes, IiClientV2 restService)
        {
            // A null type list is replaced by an empty WAppTypes, so look-ups return no types
            // instead of throwing.
            _appTypes = appTypes ?? new WAppTypes();
            RestService = restService;
        }

        /// <summary>
        /// Not used by the look-ups here; only exposed to callers.
        /// </summary>
        public IiClientV2 RestService { get; }

        public IWAppType ItemByApp_Extension(string ext) => _appTypes.ItemByApp_Extension(ext);

        public IWAppType ItemByApp_ID(string ID) => _appTypes.ItemByApp_ID(ID);

        public IWAppType[] GetAppTypesByExtensions(string commaSeparated) => _appTypes.GetAppTypesByExtensions(commaSeparated);

        public string GetCommaSeparatedTypeIDsByExtensions(string commaSeparated) => _appTypes.GetCommaSeparatedTypeIDsByExtensions(commaSeparated);

        public IWAppType[] FindAppTypesByExtension(string extension) => _appTypes.FindAppTypesByExtension(extension);
    }
}
