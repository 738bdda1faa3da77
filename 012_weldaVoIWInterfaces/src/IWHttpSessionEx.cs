namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// API to expose customer specific info for DMS HTTP Session object.
    /// </summary>
    public interface IWHttpSessionEx
    {
        /// <summary>
        /// This is  Customer REST End Point as received by DMS v2 login API "api.customerdomain" .
        /// </summary>
        string CustomerRestEndPoint { get; }

        /// <summary>
        /// Value of "preferred_library" received in v2 login.
        /// </summary>
        string PreferredLibrary { get; }

        /// <summary>
        /// This will renew the auth token .
        /// </summary>
        /// <returns></returns>
        bool RenewAuthToken();

        /// <summary>
        /// This will return Customer Id from DMSv2 login.
        /// </summary>
        string CustomerId { get; }

        /// <summary>
        /// This will return customer specific rest end point, ie. per tenant
        /// </summary>
        string RestHostUrl { get; }
    }
}
