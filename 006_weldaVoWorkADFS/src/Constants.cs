namespace weldaVo.iwRestServices
{
    /// <summary>
    /// The HTTP codes of the REST services library that the sign-in agents compare against.
    /// </summary>
    internal static class Constants
    {
        public const int HTTP_OK_200 = 200;
        public const int HTTP_UNAUTHORIZED_401 = 401;
    }
}
