using System;
using System.IO;
using System.Net;
using System.Text;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
  /// <summary>
  ///   Base class for all requests (using get, post, put, delete, patch, etc) to server.  properties stored for
  ///   each derived class:
  ///   <list type="bullet">
  ///     <item>
  ///       <description>authentication token</description>
  ///     </item>
  ///     <item>
  ///       <description>authentication token expiry</description>
  ///     </item>
  ///     <item>
  ///       <description>server domain/uri</description>
  ///     </item>
  ///   </list>
  /// </summary>
  public abstract class WHttpRequest
  {
    public bool AuthTokenRequired { get; set; }

    public WHttpRequest()
    {
      AuthTokenExpiry = DateTime.MinValue;
      LastReturnCode = 0;
      AuthTokenRequired = true;

      // We can't assume that the oldest available TLS is implemented on the connecting server 
      // or inside any of the intermediaries.  So to guarantee that the Work_IIS server can receive the call without SSL/TLS exception
      // enabling Tls 1.1 and 1.2, lower TLS version will be enabled as well. however. SSL 3.0, which has known vulnerabilities
      // will not be enabled.
      ServicePointManager.SecurityProtocol = ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls11 |
                                             SecurityProtocolType.Tls12;
    }

    /// <summary>
    ///   authentication token - to be added with each request as an additional cookie
    /// </summary>
    public string AuthToken { get; set; }

    /// <summary>
    ///   last known expiry of authentication token in UTC time; non-existence indicated by value
    ///   <code>DateTime.MinValue</code>
    /// </summary>
    public DateTime AuthTokenExpiry { get; set; }

    /// <summary>
    ///   Domain for this request; to be specified before adding a cookie; if it is not specified, the domain in the
    ///   requestUriString is assumed as the valid domain
    /// </summary>
    public string Domain { get; set; }

    /// <summary>
    ///   Http response code received from the last request
    ///   <list type="bullet">
    ///     <item>
    ///       <description>0 = success</description>
    ///     </item>
    ///     <item>
    ///       <description>
    ///         any positive value, as specified by http error codes specify failure and the cause for failure
    ///       </description>
    ///     </item>
    ///     <item>
    ///       <description>
    ///         any negative value, could not send the request to server, and failed with the error specified by this
    ///         value
    ///       </description>
    ///     </item>
    ///   </list>
    /// </summary>
    public int LastReturnCode { get; protected set; }

    /// <summary>
    ///   Check if the token exists and if the token is valid
    /// </summary>
    /// <returns>true if token exists and has not expired else false</returns>
    protected bool IsTokenInvalid()
    {
      return AuthTokenRequired && (!TokenExists() || TokenExpired());
    }

    /// <summary>
    ///   Checks the internal expiry time of the token.  returns false, if the token has not expired, token does not exist
    ///   or the expiry has not been set.  Otherwise return true
    /// </summary>
    /// <returns>
    ///   false if token has not expired, token does not exist or the expiry has not been set. true if the token has
    ///   expired
    /// </returns>
    protected bool TokenExpired()
    {
      var expired = false;

      //if no token exists, no point in doing more ..
      if (TokenExists())
      {
        //expiry needs to be compared with the current time
        var currentUtcTime = DateTime.Now;

        //if authentication token expiry value has ever been set and if the current time has expired the expiry date specified
        if (AuthTokenExpiry != DateTime.MinValue && currentUtcTime >= AuthTokenExpiry)
        {
          expired = true;
        }
        else
        {
          expired = false;
        }
      }
      else
      {
        expired = false;
      }

      return expired;
    }

    /// <summary>
    ///   checks if the token exists
    /// </summary>
    /// <returns>true if token exists else false</returns>
    protected bool TokenExists()
    {
      return !string.IsNullOrWhiteSpace(AuthToken);
    }

    /// <summary>
    ///   Creates an HttpWebRequest object for the given http paramters for all derived types of Http request (except
    ///   HTTP POST form, which sues a custom Content Type, this does not have to specify Content Type)
    /// </summary>
    /// <param name="requestUriString"></param>
    /// <returns></returns>
    protected virtual HttpWebRequest CreateHttpWebRequest(string requestUriString)
    {
      var request = (HttpWebRequest)WebRequest.Create(requestUriString);

      //attach authorization token if it has been specified for this short-lived object proxy
      if (AuthTokenRequired)
      {
        AddCookie(request, new Cookie("X-Auth-Token", AuthToken));
      }

      //the natural content type for true RESTful call
      request.ContentType = "application/json; charset-utf8";
      request.Proxy = WebRequest.GetSystemWebProxy();
      return request;
    }

    /// <summary>
    ///   Adds a cookie to the http request
    /// </summary>
    /// <param name="httpRequest">valid http request object created for this specific request</param>
    /// <param name="cookie">cookie to be attached to this request; value <code>Domain</code> is inserted as the domain</param>
    protected void AddCookie(HttpWebRequest httpRequest, Cookie cookie)
    {
      //check input values
      if (httpRequest == null)
      {
        throw new ArgumentNullException("httpRequest");
      }

      //attach authorization token if it has been specified for this short-lived object proxy
      if (!string.IsNullOrEmpty(Domain))
      {
        cookie.Domain = Domain;
      }

      //create a new cookie dictionary if it is not already existing
      if (httpRequest.CookieContainer == null)
      {
        httpRequest.CookieContainer = new CookieContainer();
      }

      //without a domain, the domain of the request uri is used
      if (string.IsNullOrEmpty(cookie.Domain))
      {
        httpRequest.CookieContainer.Add(httpRequest.RequestUri, cookie);
      }
      else
      {
        httpRequest.CookieContainer.Add(cookie);
      }
    }

    /// <summary>
    ///   Updates auth token from the response and returns true
    /// </summary>
    /// <param name="response"></param>
    /// <returns>true if token has been updated</returns>
    protected bool UpdateTokenFromResponse(WebResponse response)
    {
      var found = false;
      //Get cookie; if found, update expiry time
      var cookies = GetCookies(response as HttpWebResponse);
      if (cookies != null && cookies.Name == "X-Auth-Token")
      {
        AuthToken = cookies.Value.Trim('\"');
        AuthTokenExpiry = cookies.Expires;
        found = true;
      }

      return found;
    }

    /// <summary>
    ///   The WHttpClient class does not directly read cookies, apparently as a needed security-motivated change.  the <code>Cookies</code> property
    ///   returns null cookies. Hence we define our own version of a cookie extractor from the header. Of course, the news flash is that the cookie
    ///   is not marked as HttpOnly, therefore we need not apologize for hacking at our own pace to get the values out, the client code is also in the
    ///   same security boundary.
    /// </summary>
    /// <param name="response"></param>
    /// <returns></returns>
    protected Cookie GetCookies(HttpWebResponse response)
    {
      Cookie cookie = null;
      for (int index = 0; index < response.Headers.Count; index++)
      {
        if (response.Headers.GetKey(index) == "Set-Cookie")
        {
          var setCookieHeader = response.Headers.Get(index);
          var iCookieStart = setCookieHeader.IndexOf("X-Auth-Token");

          if (iCookieStart >= 0)
          {
            var iCookieEnd = setCookieHeader.IndexOf("Path=/", iCookieStart, StringComparison.OrdinalIgnoreCase);
            var strSingleCookie = iCookieEnd >= 0
              ? setCookieHeader.Substring(iCookieStart, iCookieEnd - iCookieStart + ("Path=/").Length)
              : setCookieHeader.Substring(iCookieStart);
            cookie = StringToCookies(strSingleCookie);
          }
        }
      }

      return cookie;
    }

    //very weird due to apparent bug in the runtime. Alternative 1 converts an expiry
    //            ;Expires=Thu, 10-Sep-2015 02:52:19 GMT;Path=/

    // so we hack it as string is processed
    protected Cookie StringToCookies(string strCookie)
    {
      Cookie cookie = new Cookie();
      cookie.Path = "/";

      var aPair = strCookie.Split(';');
      for (int n = 0; n < aPair.Length; n++)
      {
        var nEq = aPair[n].IndexOf('=');

        string strAttribName;
        string strAttribValue;

        if (nEq == -1)
        {
          strAttribName = aPair[n];
          strAttribValue = null;
        }
        else
        {
          strAttribName = aPair[n].Substring(0, nEq);
          strAttribValue = aPair[n].Substring(nEq + 1);
        }

        if (n == 0)
        {
          cookie.Name = strAttribName;
          cookie.Value = strAttribValue;
        }
        else
        {
          strAttribName = strAttribName.ToLower().Trim();

          if (string.IsNullOrWhiteSpace(strAttribValue))
          {
            switch (strAttribName)
            {
              case "httponly":
                cookie.HttpOnly = true;
                break;

              case "discard":
                cookie.Discard = true;
                break;

              case "secure":
                cookie.Secure = true;
                break;

              default:
                break;
            }
          }
          else
          {
            switch (strAttribName)
            {
              case "expires":
                DateTime expires;
                if (cookie.Expires == DateTime.MinValue)
                {
                  if (DateTime.TryParse(strAttribValue,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.AssumeUniversal, out expires))
                  {
                    Log.Debug(string.Format("set cookie expiry: {0}", expires));
                    cookie.Expires = expires;
                  }
                }

                break;

              case "max-age":
                if (cookie.Expires == DateTime.MinValue)
                {
                  cookie.Expires = cookie.TimeStamp.AddSeconds(int.Parse(strAttribValue));
                }

                break;

              case "path":
                cookie.Path = strAttribValue;
                break;

              case "domain":
                cookie.Domain = strAttribValue;
                break;

              case "port":
                cookie.Port = strAttribValue;
                break;

              case "comment":
                cookie.Comment = strAttribValue;
                break;

              case "commenturl":
                try
                {
                  cookie.CommentUri = new Uri(strAttribValue);
                }
                catch
                {
                }

                break;

              case "version":
                try
                {
                  cookie.Version = int.Parse(strAttribValue);
                }
                catch
                {
                }

                break;
            }
          }
        }
      }

      return cookie;
    }

    /// <summary>
    ///   Common method to process response and get the token as well as the json response returned by the server
    /// </summary>
    /// <param name="request"></param>
    /// <param name="responseAsJson"></param>
    protected virtual void GetHttpWebResponse(HttpWebRequest request, ref string responseAsJson)
    {
      //Allocate response object
      using (WebResponse response = request.GetResponse() as HttpWebResponse)
      {
        if (response == null)
        {
          Log.TraceExit(string.Format("request.GetResponse() is null, request : {0}", request.RequestUri.ToString()));
          return;
        }

        //Update token
        UpdateTokenFromResponse(response);

        var stream = response.GetResponseStream();
        if (stream == null)
        {
          Log.TraceExit(string.Format("GetResponseStream is null, request : {0}", request.RequestUri.ToString()));
          return;
        }

        //Get response; set http code
        using (var streamReader = new StreamReader(stream))
        {
          responseAsJson = streamReader.ReadToEnd();
        }

        LastReturnCode = (int)((HttpWebResponse)response).StatusCode;
      }
    }

    /// <summary>
    ///   Common method to create a download file request
    ///   PRE: localFilePath should not exist (caller should have allocated the file name and deleted any existing garbage at the slot if existed)
    ///   PRE: directory to contain the file pointed to by the localFilePath should exist
    /// </summary>
    /// <param name="request"></param>
    /// <param name="localFilePath"></param>
    protected virtual void HttpDownload(HttpWebRequest request, string localFilePath)
    {
      //Allocate response object
      using (WebResponse response = request.GetResponse() as HttpWebResponse)
      {
        //Update token if necessary
        UpdateTokenFromResponse(response);

        //Check content length
        if (response.ContentLength > 0)
        {
          using (
            IfIWorkFileStream outStream =
            IWorkFile.OpenWrite(
              localFilePath))
          {
            using (IfIWorkStream inStream = IWorkStream.CreateInstance(response.GetResponseStream()))
            {
              inStream.CopyTo(outStream);
            }
          }
        }
        else
        {
          using (
            IfIWorkFileStream outStream =
            IWorkFile.OpenWrite(
              localFilePath))
          {
            using (IfIWorkStream inStream = IWorkStream.CreateInstance(response.GetResponseStream()))
            {
              inStream.CopyTo(outStream);
            }
          }
        }

        LastReturnCode = (int)((HttpWebResponse)response).StatusCode;
      }
    }

    /// <summary>
    ///   Common method to upload a file
    /// </summary>
    /// <param name="request"></param>
    /// <param name="localFilePath"></param>
    /// <param name="inputJsonString">associated with the file to be written in json format; set this to null for an upload that does not require such</param>
    /// <param name="responseAsJson"></param>
    protected virtual void HttpUpload(HttpWebRequest request, string localFilePath, string inputJsonString, ref string responseAsJson)
    {
      //Note: We would have done wonders if we had at least stated the correct Content-Type and Content-Disposition

      // Upload as a multi-part upload in order to include the json
      MemoryStream ms = new MemoryStream();
      using (StreamWriter sw = new StreamWriter(ms))
      {
        //Write boundary (8-bit): if \r\n not included, IIS 6.x and below can parse the request Fail !!
        sw.Write("\r\n------------e782bfb09c444ec0af47af8ceac32fb1\r\n");

        //Write additional data (8-bit)
        sw.Write(
          "Content-Disposition: form-data; name=\"profile\"\r\nContent-Type: application/json; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n"
          );
        sw.Write(inputJsonString);

        //Write separator (8-bit)
        sw.Write("\r\n------------e782bfb09c444ec0af47af8ceac32fb1\r\n");

        //Write content-disposition (8-bit)
        sw.Write(
          "Content-Disposition: form-data; name=\"myFile\"; filename=\"{0}\"\r\nContent-Type: application/octet-stream; charset=ISO-8859-1\r\n\r\n",
          Path.GetFileName(localFilePath));
        sw.Flush();

        //Copy the data to be uploaded using a buffered stream
        using (FileStream fs = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
        {
          byte[] buffer = new byte[1024];
          int readBytes = 0;
          while ((readBytes = fs.Read(buffer, 0, buffer.Length)) != 0)
          {
            ms.Write(buffer, 0, readBytes);
          }
        }

        //Close boundary
        sw.Write("\r\n------------e782bfb09c444ec0af47af8ceac32fb1--\r\n");
        sw.Flush();
        request.ContentLength = ms.Length;

        //Allocate request stream
        using (Stream requestStream = request.GetRequestStream())
        {
          ms.WriteTo(requestStream);
        }
      }
      
      GetHttpWebResponse(request, ref responseAsJson);
    }

    /// <summary>
    ///   Common method to create all derived type of Http request except HTTP GET, which doesnt have an request stream
    /// </summary>
    /// <param name="request"></param>
    /// <param name="inputJsonString"></param>
    protected virtual void RequestWrite(HttpWebRequest request, string inputJsonString)
    {
      //if the specified input json to be written is valid (non-empty, non-null string), encode json as bytes
      if (!string.IsNullOrEmpty(inputJsonString))
      {
        var byteArray = Encoding.UTF8.GetBytes(inputJsonString);

        request.ContentLength = byteArray.Length;

        //Allocate request stream and write encoded data
        using (Stream stream = request.GetRequestStream())
        {
          stream.Write(byteArray, 0, byteArray.Length);
        }
      }
    }

    /// <summary>
    ///   Common method to handle web exceptions
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="caller"></param>
    protected void HandleWebException(WebException ex, string caller)
    {
      var json = string.Empty;
      HandleWebException(ex, caller, ref json);
    }

    /// <summary>
    ///   Common method to handle web exceptions
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="caller"></param>
    /// <param name="responseAsJson"></param>
    protected void HandleWebException(WebException ex, string caller, ref string responseAsJson)
    {
      responseAsJson = string.Empty;
      if (ex.Response != null)
      {
        var dataStream = ex.Response.GetResponseStream();
        if (dataStream != null)
        {
          using (StreamReader sr = new StreamReader(dataStream))
          {
            responseAsJson = sr.ReadToEnd();
          }
        }

        LastReturnCode = (int)((HttpWebResponse)ex.Response).StatusCode;
      }
      else
      {
        responseAsJson = ex.Message;
        LastReturnCode = 1;
      }

      Log.PublishException(ExceptionType.DATA_PROCESSING,
        ex,
        string.Format("{0}\n\n{1}", caller, ex.Response != null ? responseAsJson : ex.Status.ToString()));
    }
  } //Class
} //Namespace
