using weldaVo.IWInterfaces;


namespace weldaVo.IWInterfaces
{
  /// <summary>
  /// Implement this interface to get and set the security attributes
  /// of a document version. 
  /// </summary>
  public interface IWDocumentSecurity
  {
    
    /// <summary>
    /// Property describing the default security of a document version.
    /// </summary>
    /// <seealso cref="IWACL">
    /// </seealso>
    WSecurityType DefaultSecurity
    {  get; set; }

    /// <summary>
    /// Property for the set of ACLs of a document version. This
    /// is an array of IWACL objects. 
    /// </summary>
    /// <seealso cref="IWACL">
    /// </seealso>
    IWACL[] ACLs
    {  get; set; }
  }
}
