using System.Net;
using System.Text;


namespace weldaVo.iwObjects
{  
  public class WHttpRequestQuery
  {
    //Current internal query string
    private StringBuilder QueryBuilder { get; set; }

    /// <summary>
    /// Creates the current query string from the properties. If no properties were ever added, 
    /// null is returned; after Clear an empty string is returned.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return QueryBuilder?.ToString();
    }

    /// <summary>
    ///  Add a URL encoded string query name/value pair 
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    /// <returns>Current WHttpRequestQuery to build a query with the Add method.</returns>
    public WHttpRequestQuery Add(string name, string value)
    {
      name = WebUtility.UrlEncode(name);
      value = WebUtility.UrlEncode(value);

      //First time
      if (QueryBuilder == null || QueryBuilder.Length == 0)
      {
        QueryBuilder = QueryBuilder ?? new StringBuilder();
        QueryBuilder.AppendFormat("?{0}={1}", name, value);
        return this;
      }

      //Additional name/value pairs
      QueryBuilder.AppendFormat("&{0}={1}", name, value);
      return this;
    }

    /// <summary>
    /// Add a bool query name/value pair 
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    /// <returns>Current WHttpRequestQuery to build a query with the Add method.</returns>
    public WHttpRequestQuery Add(string name, bool value)
    {
      return Add(name, value ? "true" : "false");
    }

    /// <summary>
    /// Add a int query name/value pair 
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public WHttpRequestQuery Add(string name, int value)
    {
      return Add(name, value.ToString());
    }

    /// <summary>
    ///  Clears the internal query string if one was already created so a new one can be created using the
    ///  same WHttpRequestQuery object.
    /// </summary>
    public void Clear()
    {
      QueryBuilder?.Clear();
    }


    /// <summary>
    /// Replaces the contents of current WHttpRequestQuery with the contents from another WHttpRequestQuery
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public WHttpRequestQuery Replace(WHttpRequestQuery other)
    {
      QueryBuilder = other.QueryBuilder;
      return this;
    }


  } //End class WHttpRequestQuery
} //End Namespace weldaVo.iwObjects
