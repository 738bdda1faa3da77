/*
 * Declares storage for a SAML token: save it, check expiry against a margin in minutes, and return
 * it.
 */
using System.Windows.Forms;
using weldaVo.Work.ADFS;

namespace weldaVo.Work.ADFS
{
   public interface IfSamlToken
   {
      bool Save (string saml);
      bool IsExpired (int expirationMarginInMinutes);
      string GetToken();
   }
}
