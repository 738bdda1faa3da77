/*
 * Reads the extension list from one fixed apps path and returns the entries found under the
 * response's "data" key as GetData.Items.
 */
using System.Runtime.Serialization;
using static weldaVo.iwObjects.WRestContracts;

namespace weldaVo.iwObjects
{
	// /v2/apps/a150b9d5-8767-42a0-96ff-874c3e2600bc/extensions

	public class WRestAppExtensions: WRestApiBase
	{
		public WRestAppExtensions()
		{
			// The constant has no placeholders, so string.Format returns it unchanged.
			Operation = string.Format(OPERATION);
		}

		[DataContract]
		public class GetData
		{
			[DataMember(Name = "data")]
			public AppExtentionDetails[] Items { get; protected set; }
		}

		// GET
		public GetData Get()
		{
			Query.Add("limit", "100");

			var data = Get<GetData>(Operation, null);

			return data;
		}

		const string OPERATION = "apps/a150b9d5-8767-42a0-96ff-874c3e2600bc/extensions";
		private string Operation { get; set; }
	}
}
