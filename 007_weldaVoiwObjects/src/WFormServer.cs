using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
  /// <summary>
  /// Attention - This class is implementing the COM version of the same name also
  /// </summary>
  public class WFormServer : IWFormServer
  {
    public string Url { get; set; }
    public string Token { get; set; }
    public string LoginUserId { get; set; }
    public string CustomerId { get; set; }
  }
}
