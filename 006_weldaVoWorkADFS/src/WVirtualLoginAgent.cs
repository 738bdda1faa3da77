namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Signs in a server (virtual) user with user id and password: PUT session/login.
    /// </summary>
    internal class WVirtualLoginAgent : WExplicitLoginAgentBase
    {
        internal WVirtualLoginAgent()
          : base()
        {
            _loginType = CommonLoginTypes.Virtual;
        }

        protected override string DefaultUserId
        {
            get { return string.Empty; }
        }

        protected override bool Login(RefreshToken rtoken, string userId, string password)
        {
            return rtoken.FromVirtualLogin(userId, password);
        }
    }
}
