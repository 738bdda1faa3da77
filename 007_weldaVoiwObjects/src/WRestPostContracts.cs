/*
 * Holds serialization shapes for request bodies; WRestDocumentFile sends an Audit and a DocProfile
 * inside its PUT body.
 */
using System;
using System.Runtime.Serialization;

namespace weldaVo.iwObjects
{
	public static class WRestPostContracts
	{
		[DataContract]
		public class Audit
		{
			[DataMember(Name = "duration", EmitDefaultValue = false)]
			public int Duration { get; set; }
			[DataMember(Name = "activity_code")]
			public int ActivityCode { get; set; }
			[DataMember(Name = "application")]
			public string Application { get; set; }
			[DataMember(Name = "pages_printed", EmitDefaultValue = false)]
			public int PagesPrinted { get; set; }
			[DataMember(Name = "comments", EmitDefaultValue = false)]
			public string Comments { get; set; }
		}

		[DataContract]
		public class DocProfile
		{
			/// <summary>
			/// Size has no EmitDefaultValue setting, so it is always written, even as 0, while a
			/// null Type is left out.
			/// </summary>
			[DataMember(Name = "size")]
			public int Size { get; set; }

			[DataMember(Name = "type", EmitDefaultValue = false)]
			public string Type { get; set; }
		}
	}
}
