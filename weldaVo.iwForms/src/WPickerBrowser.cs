/*
 * Reads the picker's listings from the server's REST API with HTTP GET and POST calls that carry
 * the session token. The customer endpoint and the library list are fetched once from the /api
 * document and cached. Every request goes through Send, which on a 401 asks AuthRequired for a new
 * token, retries once and records the status. Replies are JSON with a data member, which Data and
 * Items unwrap into picker objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using weldaVo.Work.RestServices;
using weldaVo.Work.Tools;

namespace weldaVo.iwForms
{
	/// <summary>
	/// What the picker windows list, read from the server for one session: the libraries of the
	/// signed-in user, a library's workspaces, a workspace's folders, a folder's folders and documents.
	/// A refused token (401) is renewed once through AuthRequired.
	/// </summary>
	public class WPickerBrowser
	{
		/// <summary>
		/// Type tag given to the library entries this class builds itself; the other container
		/// types come from the picker's object-type constants.
		/// </summary>
		public const string LIBRARY = "library";

		private readonly JavaScriptSerializer _serializer = new JavaScriptSerializer();
		private string _customerEndPoint;
		/// <summary>
		/// Null until ReadApi has succeeded; an empty list means the API listed no libraries.
		/// </summary>
		private List<WPickerData.WObject> _libraries;

		public WPickerBrowser(string url, string token)
		{
			// A trailing slash is trimmed so the paths appended later, such as /api, do not
			// produce a double slash.
			Url = url == null ? null : url.TrimEnd('/');
			Token = token;
		}

		public string Url { get; private set; }

		public string Token { get; private set; }

		public int LastErrorCode { get; private set; }

		public event EventHandler<WPickerAuthEventArgs> AuthRequired;

		public static bool IsContainer(WPickerData.WObject item)
		{
			string type = TypeOf(item);
			return type == LIBRARY || type == WPickerData.WConstants.ObjectTypes.WORKSPACE
				|| type == WPickerData.WConstants.ObjectTypes.FOLDER || type == WPickerData.WConstants.ObjectTypes.TAB;
		}

		public static string TypeOf(WPickerData.WObject item)
		{
			// The tag is lower-cased before callers compare it with LIBRARY and the object-type
			// constants.
			return item == null ? null : Convert.ToString(item["wstype"]).ToLowerInvariant();
		}

		/// <summary>
		/// Uses the database field when present; otherwise the library is the part of the ID before
		/// the first '!', so ACTIVE!501 gives ACTIVE, while an ID without '!', or one starting with
		/// it, is returned whole.
		/// </summary>
		public static string LibraryOf(WPickerData.WObject item)
		{
			object db = item["database"];
			if (db != null)
				return db.ToString();

			string id = item.ID ?? string.Empty;
			int bang = id.IndexOf('!');
			return bang > 0 ? id.Substring(0, bang) : id;
		}

		public static WPickerData.WObject FromId(string id, string type)
		{
			return new WPickerData.WObject(new Dictionary<string, object> { { "id", id }, { "wstype", type } });
		}

		public List<WPickerData.WObject> GetChildren(WPickerData.WObject parent)
		{
			if (parent == null)
				return GetLibraries();

			string lib = LibraryOf(parent);
			string id = Uri.EscapeDataString(parent.ID ?? string.Empty);
			// A library has no children call of its own: its workspaces come from the
			// customer-wide workspace list, filtered by library without regard to case. A
			// workspace uses a GET on its children, and every other type, folders and tabs
			// included, uses a browse POST with an empty JSON body.
			switch (TypeOf(parent))
			{
				case LIBRARY:
					return Items(Get(CustomerEndPoint + "/workspaces")).Where(w => string.Equals(LibraryOf(w), lib, StringComparison.OrdinalIgnoreCase)).ToList();
				case WPickerData.WConstants.ObjectTypes.WORKSPACE:
					return Items(Get(CustomerEndPoint + "/libraries/" + lib + "/workspaces/" + id + "/children"));
				default:
					return Items(Post(CustomerEndPoint + "/libraries/" + lib + "/folders/" + id + "/children/browse", "{}"));
			}
		}

		public WPickerData.WObject GetDocument(string documentId)
		{
			var doc = FromId(documentId, WPickerData.WConstants.ObjectTypes.DOCUMENT);
			var data = Data(Get(CustomerEndPoint + "/libraries/" + LibraryOf(doc) + "/documents/" + Uri.EscapeDataString(documentId)));
			// A reply whose data is not a JSON object, including a failed request, yields null.
			return data as Dictionary<string, object> == null ? null : new WPickerData.WObject((Dictionary<string, object>)data);
		}

		public List<WPickerData.WObject> GetVersions(string documentId)
		{
			var doc = FromId(documentId, WPickerData.WConstants.ObjectTypes.DOCUMENT);
			return Items(Get(CustomerEndPoint + "/libraries/" + LibraryOf(doc) + "/documents/" + Uri.EscapeDataString(documentId) + "/versions"));
		}

		private List<WPickerData.WObject> GetLibraries()
		{
			// One ReadApi call fills both the library list and the customer endpoint, so whichever
			// is needed first triggers the single /api read; if that read fails, both stay null
			// and the next use tries again.
			if (_libraries == null)
				ReadApi();
			return _libraries ?? new List<WPickerData.WObject>();
		}

		private string CustomerEndPoint
		{
			get
			{
				if (_customerEndPoint == null)
					ReadApi();
				return _customerEndPoint;
			}
		}

		private void ReadApi()
		{
			var data = Data(Get(Url + "/api")) as Dictionary<string, object>;
			if (data == null)
				return;

			var api = new WPickerData.WObject(data);
			var versions = api["versions"] as IList;
			var restUrl = versions != null && versions.Count > 0 ? (versions[0] as Dictionary<string, object>)?["url"] as string : null;
			// The endpoint is the first listed API version's URL plus /customers/ and the customer
			// id; a version URL ending in /api/v2 with customer id 1 gives …/api/v2/customers/1.
			_customerEndPoint = restUrl + "/customers/" + api["customer_id"];

			_libraries = new List<WPickerData.WObject>();
			// Each library alias becomes a container whose id, name and database are the alias
			// itself, so LibraryOf and the path label both work on it.
			foreach (var lib in (api["libraries"] as IList) ?? new object[0])
			{
				string alias = Convert.ToString((lib as Dictionary<string, object>)?["alias"]);
				_libraries.Add(new WPickerData.WObject(new Dictionary<string, object> {
					{ "id", alias }, { "name", alias }, { "database", alias }, { "wstype", LIBRARY } }));
			}
		}

		private string Get(string url)
		{
			return Send(token => {
				// The delegate takes the token as a parameter so Send can repeat the same request
				// with a renewed token.
				var request = new WHttpGetRequest { AuthToken = token, AuthTokenRequired = true, Domain = new Uri(Url).Host };
				string json = string.Empty;
				request.Execute(url, ref json);
				return Tuple.Create(request.LastReturnCode, json);
			});
		}

		private string Post(string url, string body)
		{
			return Send(token => {
				var request = new WHttpPostRequest { AuthToken = token, AuthTokenRequired = true, Domain = new Uri(Url).Host };
				string json = string.Empty;
				request.Execute(url, body, ref json);
				return Tuple.Create(request.LastReturnCode, json);
			});
		}

		private string Send(Func<string, Tuple<int, string>> send)
		{
			var result = send(Token);
			// The request is repeated only once: if the handler supplies no token, or the repeat
			// fails again, that status is the one kept.
			if (result.Item1 == 401 && AuthRequired != null)
			{
				var args = new WPickerAuthEventArgs();
				AuthRequired(this, args);
				if (!string.IsNullOrEmpty(args.AuthToken))
				{
					Token = args.AuthToken;
					result = send(Token);
				}
			}

			LastErrorCode = result.Item1;
			// Any status outside 200–299 returns null, which the callers turn into an empty list
			// or a null object; LastErrorCode keeps the status for inspection.
			return result.Item1 >= 200 && result.Item1 < 300 ? result.Item2 : null;
		}

		private object Data(string json)
		{
			if (string.IsNullOrEmpty(json))
				return null;
			var reply = _serializer.Deserialize<Dictionary<string, object>>(json);
			object data;
			return reply != null && reply.TryGetValue("data", out data) ? data : null;
		}

		private List<WPickerData.WObject> Items(string json)
		{
			object data = Data(json);
			var results = data as Dictionary<string, object>;
			// List replies may wrap the array in a results member; entries that are not JSON
			// objects are dropped.
			if (results != null && results.ContainsKey("results"))
				data = results["results"];

			return ((data as IList) ?? new object[0]).OfType<Dictionary<string, object>>().Select(d => new WPickerData.WObject(d)).ToList();
		}
	}
}
