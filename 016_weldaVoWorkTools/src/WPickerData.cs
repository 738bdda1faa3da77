using weldaVo.Work.Tools.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace weldaVo.Work.Tools
{
	public class WPickerData
	{
		public WPickerData()
		{
		}

		#region WObject-related

		/// <summary>
		/// A standard object (which happens to be exposed as a dictionary).
		/// </summary>
		public class WObject
		{
			protected Dictionary<string, object> Properties { get; set; }

			public WObject(string profileAsJson)
			{
				JavaScriptSerializer serializer = new JavaScriptSerializer();

				// Deserializing the JSON literal null gives null Properties. Every lookup then
				// returns null, and ProfileAsJson returns null as well.
				Properties = serializer.Deserialize<Dictionary<string, object>>(profileAsJson);
			}

			public WObject(Dictionary<string, object> profileAsObject)
			{
				if (profileAsObject == null)
				{
					throw new ArgumentNullException("profileAsObject");
				}

				Properties = profileAsObject;
			}

			public string ID
			{
				get
				{
					// Any matching key at any depth counts, so a nested "id" is returned when the
					// top level has none.
					object obj = this["id"];

					return obj == null ? null : obj.ToString();
				}
			}

			public string ProfileAsJson
			{
				get
				{
					if (Properties != null)
					{
						JavaScriptSerializer serializer = new JavaScriptSerializer();

						return serializer.Serialize(Properties);
					}

					return null;
				}
			}

			public object this[string name]
			{
				get
				{
					return GetValueByName(name);
				}
			}

			public object GetValueByName(string name)
			{
				return GetValueByName(name, Properties);
			}

			/// <summary>
			/// The search is breadth-first by one level. A top-level key always wins over nested
			/// ones, and after that nested dictionaries and arrays are searched depth-first in
			/// enumeration order. Key matching ignores case.
			/// </summary>
			protected object GetValueByName(string name, Dictionary<string, object> properties)
			{
				// Null or empty input gives null, so the caller cannot tell a missing key from a
				// key whose value is null.
				if (properties == null || properties.Count == 0)
				{
					return null;
				}

				// Look for first-level match
				foreach (KeyValuePair<string, object> property in properties)
				{
					if (String.Compare(property.Key, name, true) == 0)
					{
						return property.Value;
					}
				}

				// If we didn't find it, then look one level deep for complex properties
				foreach (KeyValuePair<string, object> property in properties)
				{
					if (property.Value is Dictionary<string, object>)
					{
						object innerValue = GetValueByName(name, property.Value as Dictionary<string, object>);

						// A nested key whose value is null is treated as not found, and the search
						// carries on to later siblings.
						if (innerValue != null)
						{
							return innerValue;
						}
					}
					else if (property.Value is object[] || property.Value is ArrayList)
					{
						object innerValue = GetValueByName(name, property.Value is ArrayList ? ((ArrayList) property.Value).ToArray() : property.Value as object[]);
						if (innerValue != null)
						{
							return innerValue;
						}
					}
				}

				return null;
			}

			/// <summary>
			/// This version is reached only for arrays, which the deserializer produces from JSON
			/// lists (object[] at the top, ArrayList when nested). Scalar elements are skipped, so a
			/// list of strings never matches a name.
			/// </summary>
			protected object GetValueByName(string name, object[] properties)
			{
				foreach (object property in properties)
				{
					if (property is Dictionary<string, object>)
					{
						object innerValue = GetValueByName(name, property as Dictionary<string, object>);
						if (innerValue != null)
						{
							return innerValue;
						}
					}
					else if (property is object[] || property is ArrayList)
					{
						object innerValue = GetValueByName(name, property is ArrayList ? ((ArrayList) property).ToArray() : property as object[]);
						if (innerValue != null)
						{
							return innerValue;
						}
					}
				}
				return null;
			}
		}

		#endregion WObject-related

		#region WObjects (WObject list)-related

		/// <summary>
		/// A collection of standard objects.
		/// </summary>
		public class WObjects : List<WObject>
		{
			public WObjects()
			{
			}

			/// <summary>
			/// Returns an instance of the class that implements WOBJECTS (list of WOBJECT objects), which is what some weldaVo Work API screens accept as input.
			/// </summary>
			/// <param name="profilesAsJson">
			/// One or more profiles, specified as either a single JSON string or an array of such strings. The string(s) must include the version number and
			/// the IDs that identify the object(s) that the user selected. It optionally includes any additional object metadata that the application returned
			/// for those objects.
			/// Use the ID() and Version()... properties to retrieve specific values in this string.
			/// </param>
			public WObjects(string profilesAsJson)
			{
				// Null or whitespace input leaves the list empty rather than throwing.
				if (!String.IsNullOrWhiteSpace(profilesAsJson))
				{
					JavaScriptSerializer serializer = new JavaScriptSerializer();
					object[] objects = serializer.Deserialize<object[]>(profilesAsJson);

					foreach (object o in objects)
					{
						// Elements that are not JSON objects become null here, and the WObject
						// constructor then throws ArgumentNullException.
						this.Add(new WObject(o as Dictionary<string, object>));
					}
				}
			}
		}

		#endregion WObjects (WObject list)-related

		#region WOpenTypeFilter-related

		/// <summary>
		/// Represents options in the document(s)-open dialog box.
		/// If you display the 'basic' dialog box, choose one of the WOpenTypeFilter.
		/// Description / description values from the class (or DefaultOpenTypeFilters,
		/// or DefaultOpenTypeFilters) which will serve your needs well.
		/// 
		/// If you want to manually specify descriptions and lists of
		/// file extensions in each filter, these instructions describe the syntax.
		/// 
		/// These values are used in the "Open" dialog box. <br />
		/// Each filter is separated from the preceding filter with a pipe (|) character,
		/// and each filter consists of the following parts:
		/// 1. (Optional) Description - Text that describes the filter. The maximum length for each filter is 128 characters.
		///	2. (Optional) Separator - A digit that is used by COM/OLE in a call to SetDefaultExtension. It is recommended that you provide this
		///	   index value.
		///	3. Proper file extension(s) - One or more file extensions that represent the file type. If there is more than one file extension per filter,
		///	   use commas to separate each extension.
		/// 
		/// You can also use wildcards (?,*) in your filters.
		/// 
		/// Examples:
		///   filter_0 : "Excel Files (*.xls,*.x??)|x"
		///   filter_1 : "Excel Files (*.xls;*.xl*)|xls; xl*"
		///	  filter_2 : "All Files (.)" + "|" + "*.*"
		/// In example 3, no index is specified, and the filter omits any list of file extensions. The defaults for those values are used.
		/// The default index is 0, and the default type represents all applicable file types.
		/// </summary>
		public class WOpenTypeFilter
		{
			public WOpenTypeFilter()
			{
				Types = new string[] { };
			}

			/// <summary>
			/// Instantiates one of these using formatted strings similar to those used to specify OpenFileDialog filters for .NET applications in Windows.
			/// </summary>
			/// <param name="optionalIndex">Specify a value here, of any type, to use as the filter index.</param>
			/// <param name="formattedFilterString">
			/// These values are used in the "Open" dialog box. <br />
			/// Each filter is separated from the preceding filter with a pipe (|) character,
			/// and each filter consists of the following parts:
			/// 1. Description [Required] - Text that describes the filter. The maximum length for each filter is 128 characters.
			///	2. Index [Optional if caller specified a valid 'index' value for this class's constructor] - A digit used by COM/OLE to filter specific file types... This should typically be the same value that is passed in the Index value. 
			///	3. Proper file extension(s) [Required] - One or more file extensions that represent the file type. If there is more than one file extension per filter,
			///	   use commas to separate each extension.
			/// 
			/// You can also use wildcards (?,*) in your filters.
			/// 
			/// Examples:
			///   filter_0 : "Excel Files (*.xls,*.x??)|x"
			///   filter_1 : "Excel Files (*.xls;*.xl*)|xls; xl*"
			///	  filter_2 : "All Files (.)" + "|" + "*.*"
			/// In example 3, no index is specified, and the filter omits any list of file extensions. The defaults for those values are used.
			/// The default index is 0, and the default type represents all applicable file types.
			/// </param>
			public WOpenTypeFilter(string formattedFilterString, int optionalIndex = -1)
			{
				Types = new string[] { };

				if (String.IsNullOrWhiteSpace(formattedFilterString))
				{
					throw new ArgumentNullException("formattedFilterString");
				}

				// Both '@' and '|' split, so "Desc@1|a,b" and "Desc|1|a,b" each give three pieces,
				// while "Desc|a,b" gives two. A pipe or '@' inside the description shifts every
				// later piece.
				string[] pieces = formattedFilterString.Split(new char[] { '@', '|' });

				// If 1st constructor overload, we should have 3 pieces (separated by 2 separators)... (if not, it's an error)
				if (pieces.Length > 3)
				{
					throw new ArgumentOutOfRangeException("formattedFilterString");
				}

				Description = pieces[0].Trim();

				uint filterIndex;
				// If 2nd constructor overload, filter index was already communicated in 'index' parameter
				if (pieces.Length == 2 && optionalIndex >= 0)
				{
					FilterIndex = (uint) optionalIndex;
					// An extension list of "" still becomes a one-element array holding an empty
					// string, because Split on an empty string returns one item.
					SetTypesValue(pieces[1].Split(new char[] { ',' }));
				}
					// If 1st constructor overload, we have the index in the string already
				else if (pieces.Length == 3 && uint.TryParse(pieces[1], out filterIndex))
				{
					FilterIndex = filterIndex;
					SetTypesValue(pieces[2].Split(new char[] { ',' }));
				}
				else
				{
					throw new ArgumentOutOfRangeException("formattedFilterString");
				}
			}

			public WOpenTypeFilter(string description, uint index, string commaDelimitedTypesString)
			{
				Types = new string[] { };

				if (String.IsNullOrWhiteSpace(description))
				{
					throw new ArgumentNullException("description");
				}

				Description = description.Trim();
				FilterIndex = index;
				if (!String.IsNullOrWhiteSpace(commaDelimitedTypesString))
				{
					SetTypesValue(commaDelimitedTypesString.Split(new char[] { ',' }));
				}
			}

			/// <summary>
			/// A description of the file type (e.g. spreadsheets). It should be a single word. Do not include spaces.
			/// </summary>
			public string Description { get; set; }

			/// <summary>
			/// A value used to identify this filter "chunk" among the others.
			/// </summary>
			public uint FilterIndex
			{
				get; set;
			}

			/// <summary>
			/// The list of file types (file extensions)... (i.e. the part of the filter that comes after the |).
			/// An empty or null string signifies all file types.
			/// </summary>
			public string[] Types { get; set; }

			public override string ToString()
			{
				// This is the inverse of the three-piece parse. Description "Word", index 2 and
				// types {"docx","doc"} give "Word@2|docx,doc", which the string constructor reads
				// back to the same values.
				return String.Format("{0}@{1}|{2}", this.Description, this.FilterIndex, Types == null ? String.Empty : String.Join(",", Types));
			}

			private void SetTypesValue(string[] items)
			{
				// Split always returns at least one item, so this branch always runs for the input
				// it receives. Each extension is trimmed, which turns "XLAM, XLA" into
				// {"XLAM","XLA"}.
				if (items.Any())
				{
					Types = new string[items.Length];

					for (int i = 0; i < items.Length; i++)
					{
						Types[i] = items[i].Trim();
					}
				}
			}
		}

		/// <summary>
		/// Represents options in the document(s)-open dialog box.
		/// If you display the 'basic' dialog box, choose one of the WOpenTypeFilter.
		/// Description / description values from the class (or DefaultOpenTypeFilters,
		/// or DefaultOpenTypeFilters) which will serve your needs well.
		/// </summary>
		public class WOpenTypeFilters : List<WOpenTypeFilter>
		{
			public WOpenTypeFilters()
			{
			}

			/// <summary>
			/// Converts the filter values into an ArrayList, which is what some weldaVo Work API screens accept as input.
			/// </summary>
			/// <param name="formattedFilterStrings">
			/// An array of strings, each of which contains one or more (delimited) descriptions and 'type' strings. There are special
			/// delimiters that allow you to specify information about the each filter (type...).
			/// Examples:
			///   filterString_0 : "Excel Files (*.xls,*.x??)|x"
			///   filterString_1 : "Excel Files (*.xls;*.xl*)|xls; xl*"
			///	  filterString_2 : "All Files (.)" + "|" + "*.*"
			/// In example 3, no index is specified, and the filter omits any list of file extensions. The defaults for those values are used.
			/// The default index is 0, and the default type represents all applicable file types.
			/// </param>
			public WOpenTypeFilters(ArrayList formattedFilterStrings)
			{
				if (formattedFilterStrings == null)
				{
					throw new ArgumentNullException("formattedFilterStrings");
				}

				for (int i = 0; i < formattedFilterStrings.Count; i++)
				{
					// Filter index must be a base-1 value
					Add(new WOpenTypeFilter(formattedFilterStrings[i].ToString(), (i + 1)));
				}
			}

			public ArrayList ToArrayList()
			{
				ArrayList retVal = new ArrayList();

				foreach (WOpenTypeFilter filter in this)
				{
					retVal.Add(filter.ToString());
				}

				return retVal;
			}
		}

		public class DefaultOpenTypeFilters : WOpenTypeFilters
		{
			public DefaultOpenTypeFilters()
			{
				uint i = 0;

				// Changing values order is not recommended since it can affect the "FilterIndex."
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_ALL, i++, String.Empty));

				// Give word-file types
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_ALL, i++, "WORDX,WORDXT,WORDXM,WORD,DOCM,DOTX,DOTM,DOT,HTM,HTML,RTF,MHT,MHTML,XML,ODT,PDF"));

				// Give powerpoint-file types
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PPT_ALL, i++, "PPTX,PPT,PPTM,PPSX,PPS,PPSM,POTX,POT,POTM,ODP,PPTXT"));

				// Give visio-file types
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_ALL, i++, "vsdx,vsdm,vsd,vdx,vssx,vssm,vss,vsx,vstx,vstm,vst,vtx,vsw,vdw"));

				// Give excel-file types
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_EXCEL_ALL, i++, "EXCEL,EXCELX,EXCELXT,XLSM,XLSB,XLAM,XLTX,XLTM,XLT,MHT,XLA,XLM,XLW,ODC,ODS"));

				// Give project-file types
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PJ_PROJECTS, i++, "mpp"));

				// Individual types...
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_WEBPAGES, i++, "HTM,HTML,MHT,MHTML"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_XML, i++, "XML"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_RTF, i++, "RTF"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_TEXT, i++, "PRN,TXT,ANSI,TEXT,CSV"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_EXCEL_ADDINS, i++, "XLAM, XLA, XLL"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_PDF, i++, "ACROBAT"));
			}

			/// <summary>
			/// A 0-based value used to specify which of the filter "chunks" is the default one.
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					// This value lines up with the first filter added above, which is the
					// all-files entry at index 0.
					return 0;
				}
			}
		}


		[Obsolete]
		public class WordOpenTypeFilters : WOpenTypeFilters
		{
			public WordOpenTypeFilters()
			{
				uint i = 0;
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_ALL, i++, String.Empty));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_ALL, i++, "WORDX,WORDXT,WORDXM,WORD,DOCM,DOTX,DOTM,DOT,HTM,HTML,RTF,MHT,MHTML,XML,ODT,PDF"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_DOCUMENTS, i++, "WORDX"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_MACROENABLED_DOCUMENTS, i++, "WORDXM,DOCM"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_XML, i++, "XML"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_97_2003_DOCUMENTS, i++, "WORD"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_WEBPAGES, i++, "HTM,HTML,MHT,MHTML"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_ALL_TEMPLATES, i++, "WORDXT,DOTX,DOTM,DOT"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_TEMPLATES, i++, "WORDXT,DOTX"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_MACROENABLED_TEMPLATES, i++, "DOTM"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_97_2003_TEMPLATES, i++, "DOT"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_RTF, i++, "RTF"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_TEXT, i++, "TEXT,ANSI,TXT"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_OPENDOCUMENT, i++, "ODT"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_WORD_PDF, i++, "ACROBAT"));
			}
			/// <summary>
			/// A non-0 value used to specify which of the filter "chunks" is the default one (starting with 1).
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					// Index 1 is the second filter added in the constructor, the all-word-types
					// entry, because i starts at 0.
					return 1;
				}
			}
		}

		[Obsolete]
		public class ExcelOpenTypeFilters : WOpenTypeFilters
		{
			public ExcelOpenTypeFilters()
			{
				uint i = 0;
				// A null list is skipped in the same way as String.Empty, so Types stays as the
				// empty array set by the constructor.
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_ALL, i++, null));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_EXCEL_ALL, i++, "EXCEL,EXCELX,EXCELXT,XLSM,XLSB,XLAM,XLTX,XLTM,XLT,MHT,XLA,XLM,XLW,ODC,ODS"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_EXCEL_WORKBOOKS, i++, "EXCEL,EXCELX,EXCELXT,EXCELXM,XLSM,XLSB,XLAM,XLTX,XLTM,EXCEL,XLA,XLT,XLM,XLW"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_EXCEL_XML, i++, "XML"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_EXCEL_TEXT, i++, "PRN,TXT,ANSI,TEXT,CSV"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_EXCEL_TEMPLATES, i++, "EXCELXT,XLTX,XLTM,XLT"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_EXCEL_ADDINS, i++, "XLAM, XLA, XLL"));
			}
			/// <summary>
			/// A non-0 value used to specify which of the filter "chunks" is the default one (starting with 1).
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					// Index 1 is the all-Excel-types entry, which comes second in the order of the
					// Add calls.
					return 1;
				}
			}
		}

		[Obsolete]
		public class PowerPointOpenTypeFilters : WOpenTypeFilters
		{
			public PowerPointOpenTypeFilters()
			{
				uint i = 0;
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_ALL, i++, null));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PPT_ALL, i++, "PPTX,PPT,PPTM,PPSX,PPS,PPSM,POTX,POT,POTM,ODP,PPTXT"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PPT_PRESENTATIONS, i++, "PPTX,PPT,PPTM,PPSX,PPS,PPSM"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PPT_TEMPLATES, i++, "POTX,POT,POTM"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PPT_OUTLINES, i++, "TXT,RTF,DOCX,DOCM,DOC,WPD"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PPT_ADDINS, i++, "PPAM,PPA"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PPT_OPENDOCUMENT, i++, "OPD"));
			}
			/// <summary>
			/// A non-0 value used to specify which of the filter "chunks" is the default one (starting with 1).
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					// Index 1 is the all-PowerPoint-types entry, which comes second in the order
					// of the Add calls.
					return 1;
				}
			}
		}

		[Obsolete]
		public class VisioOpenTypeFilters : WOpenTypeFilters
		{
			public VisioOpenTypeFilters()
			{
				uint i = 0;
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_ALL, i++, null));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_ALL, i++, "vsdx,vsdm,vsd,vdx,vssx,vssm,vss,vsx,vstx,vstm,vst,vtx,vsw,vdw"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_DRAWING, i++, "vsdx,vsdm,vsd,vdx"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_STENCIL, i++, "vssx,vssm,vss,vsx"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_TEMPLATES, i++, "vstx,vstm,vst,vtx"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_WORKSPACE, i++, "vsw"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_WEB_DRAWING, i++, "vdw"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_SCALABLE_VECTOR, i++, "svg,svgz"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_AUTOCAD, i++, "dwg,dxf"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_COMPRESSED_ENH_METAFILE, i++, "emz"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_ENHANCED_METAFILE, i++, "emf"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_GIF, i++, "gif"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_JPEG, i++, "jpg,jpeg"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_PNG, i++, "png"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_TIF, i++, "tif,tiff"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_BITMAP, i++, "bmp,dib"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_VIS_WIN_METAFILE, i++, "wmf"));
			}
			/// <summary>
			/// A non-0 value used to specify which of the filter "chunks" is the default one (starting with 1).
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					// Index 1 is the all-Visio-types entry, which comes second in the order of the
					// Add calls.
					return 1;
				}
			}
		}

		[Obsolete]
		public class ProjectOpenTypeFilters : WOpenTypeFilters
		{
			public ProjectOpenTypeFilters()
			{
				uint i = 0;
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_ALL, i++, null));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PJ_PROJECTS, i++, "mpp"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PJ_TEMPLATES, i++, "mpt"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PJ_WORKBOOK, i++, "xlsx"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PJ_BINARY_WORKBOOK, i++, "xlsb"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PJ_WORKBOOK2003, i++, "xls"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PJ_TEXT, i++, "txt"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PJ_CSV, i++, "csv"));
				Add(new WOpenTypeFilter(Resources.OPENFILTERS_PJ_XML, i++, "XML"));
			}
			/// <summary>
			/// A non-0 value used to specify which of the filter "chunks" is the default one (starting with 1).
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					// Index 1 is the project-files entry, which comes second in the order of the
					// Add calls.
					return 1;
				}
			}
		}
		#endregion WOpenTypeFilter-related

		#region WSaveTypeFilter-related

		/// <summary>
		/// Represents options in the document(s)-save dialog box.
		/// If you display the 'basic' dialog box, choose one of the WSaveTypeFilter.
		/// Description / description values from the class (or DefaultSaveTypeFilters,
		/// or DefaultSaveTypeFilters) which will serve your needs well.
		/// 
		/// Set these values in the "Save as" dialog box. <br />
		/// Each filter is separated from the preceding filter with a pipe (|) character,
		/// and each filter consists of the following parts:
		/// 1) Description - Text that describes the filter. The maximum length for each filter is 128 characters.
		///	2) Digit that represents the filter index (position in a zero-index based system). 
		/// 
		/// Examples:
		///	  filter_0 : "Adobe PDF" + "@" + 37
		///	  filter_1 : "All Files (*.*)" + "@" + 38
		/// </summary>
		public class WSaveTypeFilter
		{
			public WSaveTypeFilter()
			{
			}

			/// <summary>
			/// Instantiates one of these using formatted strings similar to those used to specify SaveFileDialog filters for .NET applications in Windows.
			/// </summary>
			/// <param name="formattedFilterString">
			/// Strings containing the description/filter types for each option in the document(s)-save dialog box. No specific delimiter is required between filters. <br />
			/// Each filter is separated from the preceding filter with a pipe (|) character, and each filter consists of the following parts:
			/// 1) (Required) Description - Text that describes the filter. The maximum length for each filter is 128 characters.
			///	2) (Required) Index of the filter - This must be a 0-based index.
			/// 
			/// Examples:
			///	  filter_0 : "Adobe PDF" + "@" + 37
			///	  filter_1 : "All Files (*.*)" + "@" + 38
			/// </param>
			public WSaveTypeFilter(string formattedFilterString)
			{
				if (String.IsNullOrWhiteSpace(formattedFilterString))
				{
					throw new ArgumentNullException("formattedFilterString");
				}

				// Exactly one '@' is required. A description that itself contains '@' produces
				// three pieces and throws.
				string[] pieces = formattedFilterString.Split(new char[] { '@' });

				if (pieces.Length != 2)
				{
					throw new ArgumentOutOfRangeException("formattedFilterString");
				}

				Description = pieces[0].Trim();
				// Convert.ChangeType goes through the current culture and throws FormatException
				// for text that is not a number, and OverflowException for negative or oversized
				// values. The number is not trimmed before conversion.
				FilterIndex = (uint) Convert.ChangeType(pieces[1], typeof(uint));
			}

			public WSaveTypeFilter(string description, uint index)
			{
				if (String.IsNullOrWhiteSpace(description))
				{
					throw new ArgumentNullException("description");
				}

				Description = description.Trim();
				FilterIndex = index;
			}

			/// <summary>
			/// A description of the file type (e.g. spreadsheets). It should be a single word. Do not include spaces.
			/// </summary>
			public string Description { get; set; }

			/// <summary>
			/// A 0-based value used to identify this filter "chunk" among the others.
			/// </summary>
			public uint FilterIndex { get; set; }

			public override string ToString()
			{
				// Note: the '|' is not added since the caller functions add that when performing join)
				return String.Format("{0}@{1}", this.Description, this.FilterIndex);
			}
		}

		public class WSaveTypeFilters : List<WSaveTypeFilter>
		{
			public WSaveTypeFilters()
			{
			}

			/// <summary>
			/// Converts the filter values into an ArrayList, which is what some weldaVo Work API screens accept as input.
			/// </summary>
			/// <param name="formattedFilterStrings">
			/// An array of strings, each of which contains the following delimited values:
			/// 1) (Required) Description - Text that describes the filter. The maximum length for each filter is 128 characters.
			///	2) (Required) Index of the filter - This must be a 0-based index.
			/// 
			/// Examples:
			///	  filter_0 : "Adobe PDF" + "@" + 37
			///	  filter_1 : "All Files (*.*)" + "@" + 38
			/// </param>
			public WSaveTypeFilters(ArrayList formattedFilterStrings)
			{
				if (formattedFilterStrings == null)
				{
					throw new ArgumentNullException("formattedFilterStrings");
				}

				foreach (object formattedFilterString in formattedFilterStrings)
				{
					Add(new WSaveTypeFilter(formattedFilterString.ToString()));
				}
			}

			public ArrayList ToArrayList()
			{
				ArrayList retVal = new ArrayList();

				foreach (WSaveTypeFilter filter in this)
				{
					retVal.Add(filter.ToString());
				}

				return retVal;
			}
		}

		public class WordSaveTypeFilters : WSaveTypeFilters
		{
			public WordSaveTypeFilters()
			{
				uint i = 0;
				// The save index is the position in the list starting from 0, so the order of
				// these calls decides what each index stands for.
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_DOCUMENT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_MACROENABLED_DOCUMENT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_97_2003_DOCUMENT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_MACROENABLED_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_97_2003_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_SINGLEFILE_WEBPAGE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_WEBPAGE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_FILTERED_WEBPAGE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_RTF, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_PLAINTEXT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_XML, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_2003_XML, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_WORD_PDF, i++));
			}
			/// <summary>
			/// A 0-based value used to specify which of the filter "chunks" is the default one.
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					return 0;
				}
			}
		}

		public class ExcelSaveTypeFilters : WSaveTypeFilters
		{
			public ExcelSaveTypeFilters()
			{
				uint i = 0;
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_WORKBOOK, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_MACROENABLED_WORKBOOK, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_BINARY_WORKBOOK, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_97_2003_WORKBOOK, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_SINGLEFILE_WEBPAGE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_WEBPAGE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_MACROENABLED_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_97_2003_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_TEXT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_UNICODETEXT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_XML, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_95_WORKBOOK, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_CSV, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_FORMATTED_TEXT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_MAC_TEXT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_MSDOS_TEXT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_MAC_CSV, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_MSDOC_CSV, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_DIF, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_SYLK, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_ADDIN, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_EXCEL_97_2003_ADDIN, i++));
			}
			/// <summary>
			/// A 0-based value used to specify which of the filter "chunks" is the default one.
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					return 0;
				}
			}
		}

		public class PowerPointSaveTypeFilters : WSaveTypeFilters
		{
			public PowerPointSaveTypeFilters()
			{
				uint i = 0;
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_PRESENTATION, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_MACROENABLED_PRESENTATION, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_97_2003_PRESENTATION, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_PDF, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_XPS, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_MACROENABLED_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_97_2003_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_OFFICE_THEME, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_SHOW, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_MACROENABLED_SHOW, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_97_2003_SHOW, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_MACROENABLED_ADDIN, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_ADDIN, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_XML, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_MPGE4, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PPT_WMV, i++));
			}
			/// <summary>
			/// A 0-based value used to specify which of the filter "chunks" is the default one.
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					return 0;
				}
			}
		}

		public class VisioSaveTypeFilters : WSaveTypeFilters
		{
			public VisioSaveTypeFilters()
			{
				uint i = 0;
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_DRAWING, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_STENCIL, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_MACROENABLEDDRAWING, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_MACROENABLEDSTENCIL, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_MACROENABLEDTEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_20032010DRAWING, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_2010WEBDRAWING, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_20032010STENCIL, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_20032010TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_PDF, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_VS_XPS, i++));
			}
			/// <summary>
			/// A 0-based value used to specify which of the filter "chunks" is the default one.
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					return 0;
				}
			}
		}

		public class ProjectSaveTypeFilters : WSaveTypeFilters
		{
			public ProjectSaveTypeFilters()
			{
				uint i = 0;
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PJ_PROJECT, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PJ_PROJECT_2007, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PJ_TEMPLATE, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PJ_TEMPLATE_2007, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PJ_PDF, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PJ_XPS, i++));
				Add(new WSaveTypeFilter(Resources.SAVEFILTERS_PJ_XLM, i++));
			}
			/// <summary>
			/// A 0-based value used to specify which of the filter "chunks" is the default one.
			/// Refer to this type's member to get the value.
			/// </summary>
			public static uint DefaultFilterIndex
			{
				get
				{
					return 0;
				}
			}
		}
		#endregion WSaveTypeFilter-related

		#region WAction-related

		/// <summary>
		/// Describes one of many possible actions an end user can be given in weldaVo Work (harvesting into a provider...) that
		/// would be initiated by launching one of this application's plugins (see other classes/members for actual data choices).
		/// </summary>
		public class WAction
		{
			private WAction()
			{ }

			public static WAction CreateInstance(string formattedActionString)
			{
				// The instance is created before the input is checked, but it is dropped whenever
				// an exception is thrown.
				WAction instance = new WAction();
				if (String.IsNullOrWhiteSpace(formattedActionString))
				{
					throw new ArgumentNullException("formattedActionString");
				}

				// This is the same "description@number" format as the save filters: "Save
				// email@123" gives ID 123.
				string[] pieces = formattedActionString.Split(new char[] { '@' });
				if (pieces.Length != 2)
				{
					throw new ArgumentOutOfRangeException("formattedActionString");
				}

				instance.Description = pieces[0].Trim();
				// Text that is not a number, or a negative value, throws here instead of producing
				// a default ID.
				instance.ID = (uint) Convert.ChangeType(pieces[1], typeof(uint));

				return instance;
			}

			public WAction(string description, uint id)
			{
				if (String.IsNullOrWhiteSpace(description))
				{
					throw new ArgumentNullException("description");
				}

				Description = description.Trim();
				ID = id;
			}

			/// <summary>
			/// A description of the action (e.g. "Save email to weldaVo").
			/// </summary>
			public string Description { get; set; }

			/// <summary>
			/// A value used to determine which action is requested. When the agent application returns the output values, the action will
			/// include this index value.
			/// </summary>
			public uint ID { get; set; }

			public override string ToString()
			{
				// Note: the '|' is not added since the caller functions add that when performing join)
				return String.Format("{0}@{1}", this.Description, this.ID);
			}
		}

		public class WActions : List<WAction>
		{
			public WActions()
			{
			}

			/// <summary>
			/// Converts the filter values into an ArrayList, which is what some weldaVo Work API screens accept as input.
			/// </summary>
			/// <param name="actions">
			/// An array of strings, each of which contains the following delimited values:
			/// 1) (Required) Description - Text that describes the action. The maximum length for each action is 128 characters.
			///	2) (Required) ID of the action - This is returned in the output from the harvest.
			/// 
			/// Examples:
			///	  filter_0 : "Save email" + "@" + 123
			///	  filter_1 : "Copy email to x,y,z" + "@" + 101
			/// </param>
			public WActions(ArrayList actions)
			{
				if (actions == null)
				{
					throw new ArgumentNullException("actions");
				}

				foreach (object action in actions)
				{
					this.Add(WAction.CreateInstance(action.ToString()));
				}
			}

			public ArrayList ToArrayList()
			{
				ArrayList retVal = new ArrayList();

				foreach (WAction action in this)
				{
					retVal.Add(action.ToString());
				}

				return retVal;
			}

			/// <summary>
			/// This returns the first match in list order and null when no action has the ID, so
			/// when IDs are duplicated only the earliest one can be found.
			/// </summary>
			public WAction GetActionByID(uint actionID)
			{
				WAction retVal = null;
				foreach (WAction action in this)
				{
					if (action.ID == actionID)
					{
						retVal = action;
						break;
					}
				}
				return retVal;
			}

			public static WAction GetActionByID(ArrayList actions, uint actionID)
			{
				if (actions == null)
				{
					throw new ArgumentNullException("actions");
				}

				WAction retVal = null;
				foreach (object item in actions)
				{
					// Every item is parsed before it is compared, so a malformed entry that comes
					// before the match throws even when a later item would have matched.
					WAction action = WAction.CreateInstance(item.ToString());
					if (action.ID == actionID)
					{
						retVal = action;
						break;
					}
				}
				return retVal;
			}
		}

		#endregion WAction-related

		#region WAllowedObjectSelectionTypes

		/// <summary>
		/// A list of objects selection values shown to the user (whether that be workspaces, folders or documents).
		/// </summary>
		public abstract class WAllowedObjectSelectionTypes : IEnumerable<string>
		{
			protected abstract bool IsTypeAllowed(string type);
			protected List<string> AllowedTypes { get; set; }

			/// <summary>
			/// The parameterless path leaves AllowedTypes null until a subclass constructor assigns
			/// it. Before that, ToArrayList and enumeration would throw.
			/// </summary>
			public WAllowedObjectSelectionTypes()
			{
			}

			public WAllowedObjectSelectionTypes(ArrayList types)
			{
				if (types == null)
				{
					throw new ArgumentNullException("types");
				}

				// Entries the subclass rejects are dropped silently, and duplicates are kept. The
				// comparison ignores case, but the value is stored with the caller's casing.
				AllowedTypes = new List<string>();
				foreach (object item in types)
				{
					string curStrVal = item.ToString();

					// Only "document" and "email" are allowed for files, and only folders, workspaces and tabs for locations (or appropriate related "shortcuts"
					if (IsTypeAllowed(curStrVal))
					{
						AllowedTypes.Add(curStrVal);
					}
				}
			}

			public ArrayList ToArrayList()
			{
				ArrayList retVal = new ArrayList();

				foreach (string allowedType in AllowedTypes)
				{
					retVal.Add(allowedType);
				}

				return retVal;
			}

			public IEnumerator<string> GetEnumerator()
			{
				return this.AllowedTypes.GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return this.AllowedTypes.GetEnumerator();
			}
		}

		/// <summary>
		/// A list of file selection values shown to the user.
		/// </summary>
		public class WAllowedFileSelectionTypes : WAllowedObjectSelectionTypes
		{
			public WAllowedFileSelectionTypes(ArrayList types) : base(types)
			{
			}

			public WAllowedFileSelectionTypes(weldaVo.IWInterfaces.IWEnumObjectSelectionType selectionType)
			{
				AllowedTypes = new List<string>();

				// Each flag is tested with a full mask match, so several flags can add their types
				// in one call. A selection with none of these flags gives an empty list.
				if ((selectionType & weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_DOCUMENTS) == weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_DOCUMENTS)
				{
					AllowedTypes.Add(WConstants.ObjectTypes.DOCUMENT);
					AllowedTypes.Add(WConstants.ObjectTypes.DOCUMENT_SHORTCUT);
				}

				if ((selectionType & weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_EMAIL) == weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_EMAIL)
				{
					AllowedTypes.Add(WConstants.ObjectTypes.EMAIL);
				}
			}

			protected override bool IsTypeAllowed(string type)
			{
				if (String.Compare(WConstants.ObjectTypes.DOCUMENT, type, true) == 0
					|| String.Compare(WConstants.ObjectTypes.DOCUMENT_SHORTCUT, type, true) == 0
					|| String.Compare(WConstants.ObjectTypes.EMAIL, type, true) == 0)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// A list of workspace/folder selection values shown to the user.
		/// </summary>
		public class WAllowedLocationSelectionTypes : WAllowedObjectSelectionTypes
		{
			public WAllowedLocationSelectionTypes(ArrayList types) : base(types)
			{
			}

			public WAllowedLocationSelectionTypes(weldaVo.IWInterfaces.IWEnumObjectSelectionType selectionType)
			{
				AllowedTypes = new List<string>();

				if ((selectionType & weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_WORKSPACES) == weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_WORKSPACES)
				{
					AllowedTypes.Add(WConstants.ObjectTypes.WORKSPACE);
					AllowedTypes.Add(WConstants.ObjectTypes.WORKSPACE_SHORTCUT);
				}

				if ((selectionType & weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_TABS) == weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_TABS)
				{
					AllowedTypes.Add(WConstants.ObjectTypes.TAB);
				}

				if ((selectionType & weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_FOLDERS) == weldaVo.IWInterfaces.IWEnumObjectSelectionType.IW_SEL_FOLDERS)
				{
					AllowedTypes.Add(WConstants.ObjectTypes.FOLDER);
					AllowedTypes.Add(WConstants.ObjectTypes.FOLDER_SHORTCUT);
				}
			}

			protected override bool IsTypeAllowed(string type)
			{
				if (String.Compare(WConstants.ObjectTypes.WORKSPACE, type, true) == 0
					|| String.Compare(WConstants.ObjectTypes.WORKSPACE_SHORTCUT, type, true) == 0
					|| String.Compare(WConstants.ObjectTypes.TAB, type, true) == 0
					|| String.Compare(WConstants.ObjectTypes.FOLDER, type, true) == 0
					|| String.Compare(WConstants.ObjectTypes.FOLDER_SHORTCUT, type, true) == 0)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// A list of folder selection values shown to the user for selections related to save-as destinations.
		/// "Folder" and "FolderShortcut" are the only types allowed.
		/// </summary>
		public class WAllowedSaveLocationSelectionTypes : WAllowedObjectSelectionTypes
		{
			public WAllowedSaveLocationSelectionTypes(ArrayList types) : base(types)
			{
			}

			public WAllowedSaveLocationSelectionTypes()
			{
				AllowedTypes = new List<string>();
				AllowedTypes.Add(WConstants.ObjectTypes.FOLDER);
				AllowedTypes.Add(WConstants.ObjectTypes.FOLDER_SHORTCUT);
			}

			protected override bool IsTypeAllowed(string type)
			{
				if (String.Compare(WConstants.ObjectTypes.FOLDER, type, true) == 0
					|| String.Compare(WConstants.ObjectTypes.FOLDER_SHORTCUT, type, true) == 0)
				{
					return true;
				}

				return false;
			}
		}
		#endregion WAllowedObjectSelectionTypes

		#region WConstants

		/// <summary>
		/// Constants used by the WPickerData classes.
		/// </summary>
		public class WConstants
		{
			public WConstants()
			{
			}

			/// <summary>
			/// Applicable object types for API values (e.g. WAllowedObjectSelectionTypes members).
			/// </summary>
			public class ObjectTypes
			{
				public const string DOCUMENT = "document";
				public const string DOCUMENT_SHORTCUT = "document_shortcut";
				public const string EMAIL = "email";
				public const string FOLDER = "folder";
				public const string FOLDER_SHORTCUT = "folder_shortcut";
				public const string TAB = "tab";
				public const string WORKSPACE = "workspace";
				public const string WORKSPACE_SHORTCUT = "workspace_shortcut";
			}

			/// <summary>
			/// Options for applicable separators used in strings in some of the weldaVo Work API values (e.g. WOpenTypeFilter class).
			/// </summary>
			[Obsolete]
			public class OpenTypes
			{
				/// <summary>
				/// The string argument has one or more (comma-delimited) type(s) (file extensions). Options:
				///		Word...
				/// </summary>
				public const string WORD_ALL = @"WORDX,WORDXT,WORDXM,WORD,DOCM,DOTX,DOTM,DOT,HTM,HTML,RTF,MHT,MHTML,XML,ODT,PDF";
				public const string WORD_DOCUMENTS = @"WORDX";
				public const string WORD_MACROENABLED_DOCUMENTS = @"WORDXM,DOCM";
				public const string WORD_XML = @"XML";
				public const string WORD_97_2003_DOCUMENTS = @"WORD";
				public const string WORD_WEBPAGES = @"HTM,HTML,MHT,MHTML";
				public const string WORD_ALL_TEMPLATES = "WORDXT,DOTX,DOTM,DOT";
				public const string WORD_TEMPLATES = "WORDXT,DOTX";
				public const string WORD_MACROENABLED_TEMPLATES = @"DOTM";
				public const string WORD_97_2003_TEMPLATES = @"DOT";
				public const string WORD_RTF = @"RTF";
				public const string WORD_TEXT = @"TEXT,ANSI,TXT";
				public const string WORD_OPENDOCUMENT = @"ODT";
				public const string WORD_PDF = @"ACROBAT";

				//Excel..
				public const string EXCEL_ALL = @"EXCEL,EXCELX,EXCELXT,XLSM,XLSB,XLAM,XLTX,XLTM,XLT,MHT,XLA,XLM,XLW,ODC,ODS";
				public const string EXCEL_WORKBOOKS = @"EXCEL,EXCELX,EXCELXT,EXCELXM,XLSM,XLSB,XLAM,XLTX,XLTM,EXCEL,XLA,XLT,XLM,XLW";
				public const string EXCEL_XML = @"XML";
				public const string EXCEL_TEXT = @"PRN,TXT,ANSI,TEXT,CSV";
				public const string EXCEL_TEMPLATES = "EXCELXT,XLTX,XLTM,XLT";
				public const string EXCEL_ADDINS = "XLAM, XLA, XLL";

				//PowerPoint..
				public const string PPT_ALL = @"PPTX,PPT,PPTM,PPSX,PPS,PPSM,POTX,POT,POTM,ODP,PPTXT";
				public const string PPT_PRESENTATIONS = @"PPTX,PPT,PPTM,PPSX,PPS,PPSM";
				public const string PPT_TEMPLATES = @"POTX,POT,POTM";
				public const string PPT_OUTLINES = @"TXT,RTF,DOCX,DOCM,DOC,WPD";
				public const string PPT_ADDINS = @"PPAM,PPA";
				public const string PPT_OPENDOCUMENT = @"OPD";

				//Visio..
				public const string VIS_ALL = @"vsdx,vsdm,vsd,vdx,vssx,vssm,vss,vsx,vstx,vstm,vst,vtx,vsw,vdw";
				public const string VIS_DRAWINGS = @"vsdx,vsdm,vsd,vdx";
				public const string VIS_STENCILS = @"vssx,vssm,vss,vsx";
				public const string VIS_TEMPLATES = @"vstx,vstm,vst,vtx";
				public const string VIS_WORKSPACE = @"vsw";
				public const string VIS_WEB_DRAWING = @"vdw";
				public const string VIS_SCALABLE_VECTOR = @"svg,svgz";
				public const string VIS_AUTOCAD = @"dwg,dxf";
				public const string VIS_COMPRESSED_ENH_METAFILE = @"emz";
				public const string VIS_ENHANCED_METAFILE = @"emf";
				public const string VIS_GIF = @"gif";
				public const string VIS_JPG = @"jpg,jpeg";
				public const string VIS_PNG = @"png";
				public const string VIS_TIF = @"tif,tiff";
				public const string VIS_BMP = @"bmp,dib";
				public const string VIS_WIN_METAFILE = @"wmf";

				//Project..
				public const string PROJ_MPP = @"mpp";
				public const string PROJ_TEMPLATES = @"mpt";
				public const string PROJ_XLSX = @"xlsx";
				public const string PROJ_XLSB = @"xlsb";
				public const string PROJ_XLS = @"xls";
				public const string PROJ_TXT = @"txt";
				public const string PROJ_CSV = @"csv";
				public const string PROJ_XML = "XML";
			}

			/// <summary>
			/// Developers should note that currently, this integration only passes profile/property keys that were
			/// returned by the actual providers (e.g. provider_is, it_display_format...).
			/// So, you do not need to define other values in this class other than where NAME_ID is defined.
			/// </summary>
			public class Json
			{
				public const string NAME_ID = "id";
			}
		}

		#endregion WConstants

		#region WObjectPermissions-related

		public class WObjectPermissions
		{
			private WObjectPermissions()
			{ }

			/// <summary>
			/// A new serializer is created on every call. JSON for an object is produced from its
			/// public properties or its dictionary entries.
			/// </summary>
			private string ToJsonString(Object o)
			{
				if (o != null)
				{
					JavaScriptSerializer serializer = new JavaScriptSerializer();
					return serializer.Serialize(o);
				}
				return String.Empty;
			}

			public static WObjectPermissions CreateInstance(Object users, Object groups)
			{
				WObjectPermissions instance = new WObjectPermissions();

				// Null becomes String.Empty rather than "null", so an absent trustee list and an
				// empty JSON string look the same to callers.
				instance.UserTrustees = instance.ToJsonString(users);
				instance.GroupTrustees = instance.ToJsonString(groups);

				return instance;
			}

			/// <summary>
			/// The "Create Object" screen expects input that are comma-delimited JSON strings (the launcher only displays the "Everyone" group).
			/// The members's format options are as follows:
			///		"Users":[{
			///				"id":"&lt;user id&gt;",
			///				"name":"&lt;full name&gt;",
			///				"email":"&lt;email address&gt;"
			///			},
			///			...],
			///		or (has the 'type' value instead of 'id')...
			///		"Users":[{
			///				"type":2004,
			///				"name":"&lt;user id&gt;",
			///				"email":"&lt;email address&gt;"
			///			},
			///			...],
			///
			/// </summary>
			public string UserTrustees { get; private set; }

			/// <summary>
			/// The "Create Object" screen expects input that are comma-delimited JSON strings (the launcher only displays the "Everyone" group).
			/// The members's format options are as follows:
			/// "Groups":[{
			///			"name":"Marketing",
			///			"id":"Mark1"
			///		},
			///		{
			///			"name":"Corporate",
			///			"id":"Mark4"
			///		}],
			///	or (has the 'type' value instead of 'id')...
			/// "Groups":[{
			///			"name":"Marketing",
			///			"type":2005
			///		},
			///		{
			///			"name":"Corporate",
			///			"type":2005
			///		}],
			/// </summary>
			public string GroupTrustees { get; private set; }
		}

		#endregion

	}
}
