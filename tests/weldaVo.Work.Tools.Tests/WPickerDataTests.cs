/*
 * Unit tests for the WPickerData helper types that need no server. They cover parsing picker JSON
 * into WObjects, the built-in open and save filter sets for the office applications, parsing
 * "description@index|types" filter strings and "description@id" action strings, and turning
 * selection flags into type names. Each test builds objects from literal input, then checks the
 * parsed fields, the order kept, and the exceptions raised on bad input.
 */
using System;
using System.Collections;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.Work.Tools;
using Xunit;

namespace weldaVo.Work.Tools.Tests
{
	public class WPickerDataTests
	{
		[Fact]
		public void WObjectsReadPickerJsonWithCaseInsensitiveNestedLookup()
		{
			string json = "[{\"ID\":\"lib!12.1\",\"name\":\"Memo\",\"extension\":\"docx\"},"
				+ "{\"wstype\":\"document\",\"profile\":[{\"Document_Number\":13,\"Id\":\"lib!13.2\"}]}]";

			// The second element keeps its ID inside a nested "profile" array. Lookups find it
			// there whatever the key's case.
			WPickerData.WObjects objects = new WPickerData.WObjects(json);

			Assert.Equal(2, objects.Count);
			Assert.Equal("lib!12.1", objects[0].ID);
			Assert.Equal("docx", objects[0]["EXTENSION"]);
			Assert.Equal("lib!13.2", objects[1].ID);
			// The JSON number comes back as 13, and a missing key gives null instead of throwing.
			Assert.Equal(13, objects[1]["document_number"]);
			Assert.Null(objects[1]["missing"]);
			Assert.Contains("\"Document_Number\":13", objects[1].ProfileAsJson);
		}

		[Fact]
		public void TopLevelKeyWinsOverNestedOne()
		{
			// "id" appears both nested and at the top level; the top-level value wins even though
			// the nested one comes first in the text.
			WPickerData.WObject o = new WPickerData.WObject("{\"inner\":{\"id\":\"nested\"},\"id\":\"top\"}");

			Assert.Equal("top", o.ID);
		}

		[Fact]
		public void WObjectsRejectNonObjectElementsAndAcceptEmptyInput()
		{
			Assert.Empty(new WPickerData.WObjects(" "));
			// Whitespace-only input gives an empty list, but a string element in the array throws
			// ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => new WPickerData.WObjects("[\"text\"]"));
		}

		[Fact]
		public void OfficeOpenTypeFiltersCarryTheirResourceNamesAndTypes()
		{
#pragma warning disable 612, 618
			// These filter classes are marked obsolete, so warnings 612 and 618 are silenced
			// around their construction.
			WPickerData.WOpenTypeFilters[] sets =
			{
				new WPickerData.WordOpenTypeFilters(), new WPickerData.ExcelOpenTypeFilters(),
				new WPickerData.PowerPointOpenTypeFilters(), new WPickerData.VisioOpenTypeFilters(),
				new WPickerData.ProjectOpenTypeFilters()
			};
#pragma warning restore 612, 618
			foreach (WPickerData.WOpenTypeFilters set in sets)
			{
				Assert.All(set, f => Assert.False(String.IsNullOrWhiteSpace(f.Description)));
				// Each filter's index equals its position in the set, running from 0 to Count - 1.
				Assert.Equal(Enumerable.Range(0, set.Count).Select(i => (uint) i), set.Select(f => f.FilterIndex));
			}

			WPickerData.WOpenTypeFilter allWord = sets[0][1];
			Assert.Equal("All Word Documents", allWord.Description);
			Assert.Contains("DOCM", allWord.Types);
			// The seventh Excel filter covers the add-in types. The first PowerPoint filter has no
			// types at all.
			Assert.Equal(new[] { "XLAM", "XLA", "XLL" }, sets[1][6].Types);
			Assert.Equal(new[] { "mpp" }, sets[4][1].Types);
			Assert.Empty(sets[2][0].Types);
		}

		[Fact]
		public void SaveTypeFiltersListTheirFormatsInOrder()
		{
			WPickerData.WSaveTypeFilters[] sets =
			{
				new WPickerData.WordSaveTypeFilters(), new WPickerData.ExcelSaveTypeFilters(),
				new WPickerData.PowerPointSaveTypeFilters(), new WPickerData.VisioSaveTypeFilters(),
				new WPickerData.ProjectSaveTypeFilters()
			};

			// Filter counts in the order Word, Excel, PowerPoint, Visio, Project.
			Assert.Equal(new[] { 14, 23, 17, 12, 7 }, sets.Select(s => s.Count));
			// Save entries are "description@index" strings, and the first Word entry has index 0.
			Assert.Equal("Word Document@0", sets[0].ToArrayList()[0]);
			// Every entry's string form parses back into a WSaveTypeFilter without throwing.
			Assert.All(sets.SelectMany(s => s.ToArrayList().Cast<string>()), s => new WPickerData.WSaveTypeFilter(s));
		}

		[Fact]
		public void OpenTypeFilterStringsParseBothFormsAndRoundTrip()
		{
			// The spaces after the commas are dropped when parsing, and ToString joins the types
			// again without spaces.
			WPickerData.WOpenTypeFilter threePart = new WPickerData.WOpenTypeFilter("Word@2|docx, doc");
			Assert.Equal(2u, threePart.FilterIndex);
			Assert.Equal(new[] { "docx", "doc" }, threePart.Types);
			Assert.Equal("Word@2|docx,doc", threePart.ToString());

			// In the list, the entry with no @index gets index 1, while the explicit @7 is kept.
			WPickerData.WOpenTypeFilters list = new WPickerData.WOpenTypeFilters(new ArrayList { "Excel|xls,xlsx", "Text@7|txt" });
			Assert.Equal(1u, list[0].FilterIndex);
			Assert.Equal(7u, list[1].FilterIndex);

			// On its own, a filter string with no @index throws, unlike the same form inside the
			// list above.
			Assert.Throws<ArgumentOutOfRangeException>(() => new WPickerData.WOpenTypeFilter("Word|docx"));
			// A string with too many '|' parts also throws when the extra argument 1 is given.
			Assert.Throws<ArgumentOutOfRangeException>(() => new WPickerData.WOpenTypeFilter("a|1|b|c", 1));
		}

		[Fact]
		public void ActionsParseAndAreFoundById()
		{
			WPickerData.WActions actions = new WPickerData.WActions(new ArrayList { "Save email@123", "Copy@101" });

			Assert.Equal("Copy", actions.GetActionByID(101).Description);
			Assert.Null(actions.GetActionByID(5));
			// The static overload searches the list's string form, and the found action prints
			// back as its original text.
			Assert.Equal("Save email@123", WPickerData.WActions.GetActionByID(actions.ToArrayList(), 123).ToString());
			// A non-numeric id gives FormatException; a string with no @ gives
			// ArgumentOutOfRangeException.
			Assert.Throws<FormatException>(() => WPickerData.WAction.CreateInstance("Bad@x"));
			Assert.Throws<ArgumentOutOfRangeException>(() => WPickerData.WAction.CreateInstance("NoId"));
		}

		[Fact]
		public void SelectionTypesFollowFlagsAndDropForeignTypes()
		{
			WPickerData.WAllowedFileSelectionTypes files = new WPickerData.WAllowedFileSelectionTypes(
				IWEnumObjectSelectionType.IW_SEL_DOCUMENTS | IWEnumObjectSelectionType.IW_SEL_EMAIL);
			// The documents flag yields document and document_shortcut, and the email flag yields
			// email, in that order.
			Assert.Equal(new[] { "document", "document_shortcut", "email" }, files);

			WPickerData.WAllowedLocationSelectionTypes locations = new WPickerData.WAllowedLocationSelectionTypes(
				new ArrayList { "Folder", "document", "workspace" });
			// Of the given names, Folder and workspace are kept and document is dropped; Folder
			// keeps its capital letter.
			Assert.Equal(new[] { "Folder", "workspace" }, locations);
		}
	}
}
