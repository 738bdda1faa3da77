using System;
using weldaVo.IWInterfaces;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Reflection;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
	/// <summary>
	/// Base for server connectors. Url and RestUrl are kept in step, so setting either one alone
	/// leaves the other usable.
	/// </summary>
	[Serializable, ClassInterface(ClassInterfaceType.None),
	Guid("5032FEB2-8B0D-416E-AA3C-B22330560750"),
	DefaultMember("Url"),
	ComVisible(true), ProgId("weldaVo.iwObjects.WConnector")]
	public abstract class WConnector : IWConnector
	{
		private string _url;
		private string _restUrl;
		/// <summary>
		//	<para>For REST use only. When set to true, this specifies that the server
		//	is weldaVo Cloud instance. The default is false.</para>
		/// </summary>
		public bool CloudWeldaVo { get; protected set; }


		///<summary></summary>
		[field:NonSerialized]
		public event EventHandler OnURLChanged;

		/// <summary>
		///	<para>The web client URL for the weldaVo Work WebConnector server.</para>
		/// </summary>
		public virtual string Url
		{
			get { return _url; }
			set { CheckUrl(value); }
		}
		/// <summary>
		///	<para>The REST API End point URL</para>
		/// </summary>
		public virtual string RestUrl
		{
			get
			{
				// An explicitly set or cached REST URL wins. Otherwise it is derived from Url with
				// a trailing slash and cached, so a later Url change has to clear _restUrl.
				if (!String.IsNullOrEmpty(_restUrl))
				{
					return _restUrl;
				}
				else if (!String.IsNullOrEmpty(_url))
				{
                    if (_url.EndsWith("/"))
                    {
                        _restUrl = _url;
                    }
                    else
                    {
                        _restUrl = _url + "/";
                    }
                    return _restUrl;
				}
				return string.Empty;
			}
			set
			{
				_restUrl = value;
				// Setting only the REST endpoint also seeds Url, but it never overwrites a Url
				// that is already set.
				if (!String.IsNullOrEmpty(_restUrl) && String.IsNullOrEmpty(_url))
				{
					_url = _restUrl;
				}
			}
		}

		/// <summary>
		///	<para>Specifies the token string obtained from the
		/// WebClientLogIn() method.</para>
		/// </summary>
		[ExcludeFromCodeCoverage]
		public virtual object Token {get;set;}

		[ExcludeFromCodeCoverage]
		public virtual DateTime TokenExpiry { get; set; }

		/// <summary>
		///	<para>Indicates whether the session token is expired or not. If true, 
		/// you can re-login and obtain a new token for the session. True if token 
		/// is expired. Default is false.</para>
		/// </summary>
		public virtual bool IsTokenExpired
		{
			get
			{
				// With no token there is nothing to expire, so it reports false rather than true.
				if (Token == null)
				return false;
			
				bool bTokenExpired = false;
				DateTime dtNow = DateTime.Now;
				TimeSpan tsOneMinute = new TimeSpan(0, 0, 1, 0);
				try
				{
					// MinValue and MaxValue mean no known expiry and never count as expired. A
					// token counts as expired one minute early, so an expiry of 10:30 reads as
					// expired from 10:29.
					if (TokenExpiry != DateTime.MinValue && 
						TokenExpiry != DateTime.MaxValue &&
						TokenExpiry > DateTime.MinValue && 
						TokenExpiry < DateTime.MaxValue && 
						dtNow >= (TokenExpiry-tsOneMinute))
					{
						bTokenExpired = true;
					}
					else
					{
						bTokenExpired = false;
					}
				}
				catch (Exception x)
				{
					Log.PublishException(ExceptionType.IWObjects, x, "IsTokenExpired", 0);
				}
				return bTokenExpired;
			}
		}

		public virtual string CustomerRestEndPoint { get; set; }

		public string RestHostUrl
		{
			get
			{
				return UrlUtil.GetHostUrl(RestUrl);
			}
		}
			
		private void CheckUrl(string newUrl)
		{
			bool bChanged;
			// Normalises the URL to scheme and host only. bChanged is true when the result is not
			// already the server part of the current Url.
			newUrl = GetValidWebUrl(newUrl, true, out bChanged);
			// Only a real switch to a different server drops the cached REST URL and the token and
			// raises OnURLChanged. The first assignment, when _url is still empty, does neither.
			if (!String.IsNullOrEmpty(newUrl)
			&& bChanged
			&& !String.IsNullOrEmpty(_url)
			&& !(_url.TrimEnd('/') + "/").StartsWith(newUrl.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase))
			{
				_restUrl = string.Empty;
				// Reset the token value. But let it log in again.
				Token = string.Empty;
				TokenExpiry = DateTime.MinValue;
				if (this.OnURLChanged != null)
					this.OnURLChanged(this, new EventArgs());
			}

			if (!String.IsNullOrEmpty(newUrl))
			{
				// Url is always stored with a trailing slash. An empty or invalid value leaves the
				// previous Url in place.
				_url = !newUrl.EndsWith("/") ? newUrl + "/" : newUrl;
			}
			if (string.IsNullOrEmpty(_restUrl) && !String.IsNullOrEmpty(_url))
			{
				_restUrl = _url;
			}
		}

		private string GetValidWebUrl(string newUrl, bool removeAPI, out bool changed)
		{
			string validatedString = newUrl;
			changed = false;
			if (!string.IsNullOrEmpty(validatedString))
			{
				validatedString = UrlUtil.GetValidAbsoluteUrl(validatedString);
				if(removeAPI)
				{
					// This strips an API path such as ".../api/v2" so that only the server part is
					// compared.
					int apiIndex = validatedString.ToLowerInvariant().LastIndexOf("/api/v");
					if (apiIndex > 0) validatedString = validatedString.Substring(0, apiIndex);
				}
				int httpsEndIndex = validatedString.IndexOf('/', (Uri.UriSchemeHttps + "://").Length);
				if (httpsEndIndex > 0) validatedString = validatedString.Substring(0, httpsEndIndex);
				// A result that is only the scheme with no host becomes null, which the caller
				// treats as no URL.
				if (validatedString.Length == (Uri.UriSchemeHttps + "://").Length) validatedString = null;
				if (string.IsNullOrEmpty(validatedString)) return validatedString;

				if(string.IsNullOrEmpty(this.Url) || !(this.Url.TrimEnd('/') + "/").StartsWith(validatedString.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase))
				{
					changed = true;
				}
			}
			return validatedString;
		}
	}

}
