using IDRSNET;
using System;
using System.IO;
using System.Text;

namespace CsImage2Html16
{
    /// <summary>
    /// Writes a single HTML document. The constructor opens it, AddPage fills it, and CloseFile
    /// must be called last.
    /// </summary>
    public class CHtmlOutput
    {
        private StreamWriter m_objStreamWriter;

        /// <summary>
        /// StreamWriter creates the file, or overwrites an existing one, at the given path.
        /// </summary>
        public CHtmlOutput(string strFilePath)
        {
            // Open the output stream
            m_objStreamWriter = new StreamWriter(strFilePath);

            m_objStreamWriter.Write("<html><head></head><body>\n");
        }

        /// <summary>
        /// Add a page zone to the output file
        /// </summary>
        /// <param name="argZone">Page zone to add</param>
        public void AddZone(CPageZone argZone)
        {
            // Only text and table zones are written. Any other zone type adds nothing except the
            // "<br>" that AddPage writes after it.
            switch (argZone.ZoneType)
            {
                case ZoneType.PageZoneText:
                    {
                        // Retrieve the text zone from the page zone
                        CPageZoneText objPageTextZone = new CPageZoneText(argZone);

                        // Add the text zone to the Text document
                        AddTextZone(objPageTextZone);
                    }
                    break;

                case ZoneType.PageZoneTable:

                    // Cast the CPageZone object to a CPageZoneTable
                    CPageZoneTable objPageZoneTable = new CPageZoneTable(argZone);

                    // Add the table zone to the Text document
                    AddTableZone(objPageZoneTable);

                    break;
            }
        }

        /// <summary>
        /// Generate the output from a CPageContent instance
        /// </summary>
        /// <param name="argPageContent">page content to export</param>
        public void AddPage(CPageContent argPageContent)
        {
            // Zones are written in the order QueryPageZones returns them, and each one is followed
            // by a line break.
            foreach (var pageZone in argPageContent.QueryPageZones())
            {
                AddZone(pageZone);
                m_objStreamWriter.Write("<br>\n");
            }
        }

        /// <summary>
        /// close the ouput file
        /// </summary>
        public void CloseFile()
        {
            m_objStreamWriter.Write("</body></html>");

            // Close the output file
            m_objStreamWriter.Close();
        }

        /// <summary>
        /// Add a line to the output file
        /// </summary>
        /// <param name="argPageTextLine">Page line to add</param>
        private void AddLine(CPageTextLine argPageTextLine)
        {
            // Counts words so that a space goes between words but not before the first one.
            int iWordNb = 0;

            // Browse the words within the line
            foreach (var pageWord in argPageTextLine.Words)
            {
                // Get the text elements array within the word
                CIDRSObjArray<CPageTextElement> objCharacters = pageWord.TextElements;

                if (iWordNb != 0)
                {
                    m_objStreamWriter.Write(" ");
                }
                iWordNb++;

                // Browse the characters within the word
                foreach (var character in objCharacters)
                {
                    WriteTextElement(character);
                }
            }
        }

        /// <summary>
        /// Add the text zone to the output file
        /// </summary>
        /// <param name="argPageTextZone">page zone containting the text to export</param>
        private void AddTextZone(CPageZoneText argPageTextZone)
        {
            // Browse the paragraphe groups within the page text zone
            foreach (var paragraphGroup in argPageTextZone.ParagraphsGroups)
            {
                // Each text line in a paragraph ends with its own "<br>", so paragraphs have no
                // separate markup.
                for (var iParagraphIndex = 0; iParagraphIndex < paragraphGroup.Paragraphs.Count; iParagraphIndex++)
                {
                    // Get a paragraph range to browse
                    var paragraph = paragraphGroup.Paragraphs[iParagraphIndex];

                    // Browse the lines within the paragraph
                    foreach (var textLine in paragraph.TextLines)
                    {
                        AddLine(textLine);
                        m_objStreamWriter.Write("<br>\n");
                    }
                }
            }
        }

        /// <summary>
        /// Construct information about table cell border type
        /// </summary>
        /// <param name="bEnabled">border state</param>
        /// <param name="strBorderType">type of border (left, right, bottom, top)</param>
        /// <param name="iBorderWidth">width of border</param>
        /// <param name="argBorderColor">color of border</param>
        /// <returns>html string for the border type</returns>
        private string GetBorderString(bool bEnabled, string strBorderType, int iBorderWidth, CIDRSColor argBorderColor)
        {
            string strBorder = "";
            // A disabled border adds nothing, so the cell falls back to no border on that side.
            if (bEnabled == true)
            {
                strBorder = " border-" + strBorderType + ":" + iBorderWidth + "px solid " + GetHtmlColorCode(argBorderColor) + ";";
            }

            return strBorder;
        }

        /// <summary>
        /// construct Padding string
        /// </summary>
        /// <param name="strDirection">Padding direction</param>
        /// <param name="iValue">padding value</param>
        /// <returns>html string for padding</returns>
        private string GetPadding(string strDirection, int iValue)
        {
            // The value is written without a unit. For example, ("left", 4) gives " padding-left:
            // 4;".
            return string.Format(" padding-{0}: {1};", strDirection, iValue);
        }

        /// <summary>
        /// Convert Color structure to html color code (example: #FFFFAA)
        /// </summary>
        /// <param name="argColor">Color structure</param>
        /// <returns>html color code</returns>
        private string GetHtmlColorCode(CIDRSColor argColor)
        {
            // BitConverter joins the bytes with "-". For example, red 255, green 0, blue 170 gives
            // "FF-00-AA", which becomes "#ff00aa".
            string strHexString = BitConverter.ToString(
                [argColor.Red, argColor.Green, argColor.Blue]).ToLowerInvariant();

            return "#" + strHexString.Replace("-", "");
        }

        /// <summary>
        /// Get the style information for a table cell
        /// </summary>
        /// <param name="argPageStyleTableCell">table cell</param>
        /// <returns>the style of the cell in html string format</returns>
        private string GetStyleInformation(CPageStyleTableCell argPageStyleTableCell)
        {
            // Indexed by the integer value of the alignment enum. Index 0, the empty entry, is
            // never emitted because of the > 0 check below.
            string[] strHorizontalAlignment = ["", "left", "right", "justify", "center", "char"];

            string[] strVerticalAlignment = ["", "top", "middle", "bottom", "baseline"];

            string strCellStyle = "";
            string strBorder = "";

            // Process border information
            strBorder += GetBorderString(argPageStyleTableCell.BottomBorder, "bottom", argPageStyleTableCell.BottomBorderWidth, argPageStyleTableCell.BottomBorderColor);
            strBorder += GetBorderString(argPageStyleTableCell.LeftBorder, "left", argPageStyleTableCell.LeftBorderWidth, argPageStyleTableCell.LeftBorderColor);
            strBorder += GetBorderString(argPageStyleTableCell.RightBorder, "right", argPageStyleTableCell.RightBorderWidth, argPageStyleTableCell.RightBorderColor);
            strBorder += GetBorderString(argPageStyleTableCell.TopBorder, "top", argPageStyleTableCell.TopBorderWidth, argPageStyleTableCell.TopBorderColor);

            // Process the remaining information
            strBorder += GetPadding("left", argPageStyleTableCell.LeftPadding);
            strBorder += GetPadding("right", argPageStyleTableCell.RightPadding);
            strBorder += String.Format(" background-color:{0};", GetHtmlColorCode(argPageStyleTableCell.BackgroundColor));

            strCellStyle += string.Format("style=\"{0}\"", strBorder);

            // Values outside 1 to 5 add no align attribute, so the array is never indexed out of
            // range.
            if ((int)argPageStyleTableCell.HorizontalAlignment < strHorizontalAlignment.Length && (int)argPageStyleTableCell.HorizontalAlignment > 0)
            {
                strCellStyle += String.Format(" align=\"{0}\"", strHorizontalAlignment[(int)argPageStyleTableCell.HorizontalAlignment]);
            }

            // The comparison uses enum order, so the array index stays within the five entries of
            // strVerticalAlignment.
            if (argPageStyleTableCell.VerticalAlignment <= CellVerticalAlignment.vaBaseLine && argPageStyleTableCell.VerticalAlignment > CellVerticalAlignment.vaAuto)
            {
                strCellStyle += String.Format(" valign=\"{0}\"", strVerticalAlignment[(int)argPageStyleTableCell.VerticalAlignment]);
            }


            return strCellStyle;
        }

        /// <summary>
        /// Add a table zone to the output file
        /// </summary>
        /// <param name="argPageZoneTable">Page zone containing the table to add</param>
        private void AddTableZone(CPageZoneTable argPageZoneTable)
        {
            // An empty table writes no markup at all, not even the <table> tags.
            if (argPageZoneTable.Cells.Count == 0)
                return;

            // !!! No handling of merging cells !!!!
            m_objStreamWriter.Write("<table style=\"border-collapse:collapse;\">\n<tr>");
            // -1 marks that no row has been seen yet. The first cell's row does not close the <tr>
            // already opened above.
            int iPreviousRowIndex = -1;

            // Retrieve the cells from the PageZoneTable
            foreach (var tableCell in argPageZoneTable.Cells)
            {
                // A new row starts whenever RowIndex changes, so the cells are expected in row
                // order.
                if (iPreviousRowIndex == -1)
                {
                    iPreviousRowIndex = tableCell.RowIndex;
                }
                else if (iPreviousRowIndex != tableCell.RowIndex)
                {
                    // Create the new row
                    m_objStreamWriter.Write("</tr>\n<tr>");
                    iPreviousRowIndex = tableCell.RowIndex;
                }

                //Get Style information for Cell table 
                string strCellStyle = GetStyleInformation(tableCell.CellStyle);

                // Create a cell and add it to the output
                m_objStreamWriter.Write(string.Format("\n\t<td colspan={0} rowspan={1} {2}>",
                    tableCell.ColSpan, tableCell.RowSpan, strCellStyle));

                // Add each text line to the current paragraph
                foreach (CPageTextLine pageLine in tableCell.TextLines)
                {
                    AddLine(pageLine);
                    m_objStreamWriter.Write("<br>\n");
                }

                // Empty cells get a non-breaking space so that the cell is still drawn.
                if (tableCell.TextLines.Count == 0)
                {
                    m_objStreamWriter.Write("&nbsp;");
                }

                m_objStreamWriter.Write("</td>");
            }

            m_objStreamWriter.Write("</tr>\n</table>");
        }

        /// <summary>
        /// Add a character to the output file
        /// </summary>
        /// <param name="argPageTextElement">character to add</param>
        private void WriteTextElement(CPageTextElement argPageTextElement)
        {
            // Add the text element attributes
            m_objStreamWriter.Write(String.Format("<font color=\"{0}\" face=\"{1}\" >",
                GetHtmlColorCode(argPageTextElement.Style.ForegroundColor), argPageTextElement.Style.FontStyle.PageFont.FontFamilyName));

            // Check if the element is underlined or not
            if (argPageTextElement.Style.Underlined)
            {
                // Tags are opened in the order u, b, i and closed in reverse, so they nest
                // correctly.
                m_objStreamWriter.Write("<u>");
            }

            if (argPageTextElement.Style.Bold)
            {
                m_objStreamWriter.Write("<b>");
            }

            if (argPageTextElement.Style.Italic)
            {
                m_objStreamWriter.Write("<i>");
            }

            // Only &, < and > are escaped, because the text is written as element content and
            // never inside an attribute.
            StringBuilder objStringBuilder = new StringBuilder();
            string strTextValue = argPageTextElement.TextValue;
            for (int i = 0; i < strTextValue.Length; i++)
            {
                char c = strTextValue[i];

                switch (c)
                {
                    case '&': objStringBuilder.Append("&amp;"); break;
                    case '<': objStringBuilder.Append("&lt;"); break;
                    case '>': objStringBuilder.Append("&gt;"); break;
                    default: objStringBuilder.Append(c); break;
                }
            }

            // Add the character information
            m_objStreamWriter.Write(objStringBuilder.ToString());

            if (argPageTextElement.Style.Italic)
            {
                m_objStreamWriter.Write("</i>");
            }

            if (argPageTextElement.Style.Bold)
            {
                m_objStreamWriter.Write("</b>");
            }

            // Check if the element is underlined or not
            if (argPageTextElement.Style.Underlined)
            {
                m_objStreamWriter.Write("</u>");
            }

            m_objStreamWriter.Write("</font>");
        }
    }
}
