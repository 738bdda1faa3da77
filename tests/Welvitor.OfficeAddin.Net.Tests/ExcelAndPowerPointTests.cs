/*
 * Runs the add-in in Excel and PowerPoint hosts against small text fixtures and checks the PDF it
 * writes beside the document. In the Excel fixtures, lines such as === Sales === head the CSV rows
 * of a named sheet. In the PowerPoint fixtures, slides are separated by blank lines. Settings are
 * changed by invoking a combo box handler with an index, and a Dialogs instance answers any modal
 * window the add-in opens.
 */
using System.IO;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Welvitor.OfficeAddin.Net.Tests
{
    public class ExcelAndPowerPointTests
    {
        [Fact]
        public void ExcelCreatesAPdfOfTheWholeWorkbookWhenIncludeSaysWorkbook()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("excel", office.Write("budget.csv", "=== Sales ===\nRegion,Amount\nNorth,10\n=== Costs ===\nItem,Amount\nRent,5\n"));
                // Index 1 of the include setting selects the whole workbook, so both sheets print
                // and the PDF has two pages.
                host.Invoke("Excel_Settings_Include_ComboBox", index: 1);

                host.Invoke("Button_CreatePDF");

                using (var document = PdfReader.Open(Path.Combine(office.Folder, "budget.pdf"), PdfDocumentOpenMode.Import))
                    Assert.Equal(2, document.PageCount);
            }
        }

        [Fact]
        public void ExcelRightClickOnSelectedCellsMakesAPdfOfThemAlone()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("excel", office.Write("budget.csv", "=== Sales ===\nRegion,Amount\nNorth,10\n=== Costs ===\nItem,Amount\nRent,5\n"));
                // Select must succeed. Costs!A2:B2 is the data row Rent,5 without the header row
                // Item,Amount above it.
                Assert.True(host.Select("Costs!A2:B2"));

                host.Invoke("ContextMenuTextCreatePDFFromSelectedText");

                string text = Office.Text(Path.Combine(office.Folder, "budget.pdf"));
                Assert.Contains("Rent", text);
                // The header row lies outside the selection and must not appear in the PDF.
                Assert.DoesNotContain("Item", text);
            }
        }

        [Fact]
        public void ExcelRightClickOnEmptyCellsSaysThereIsNothingToPrint()
        {
            using (var office = new Office())
            using (var dialogs = new Dialogs())
            {
                // The data fills only A1:B2, so D5:E6 is empty. The add-in must show its
                // nothing-to-print message and must not write budget.pdf.
                var host = office.Start("excel", office.Write("budget.csv", "Region,Amount\nNorth,10\n"));
                Assert.True(host.Select("D5:E6"));

                host.Invoke("ContextMenuTextCreatePDFFromSelectedText");

                Assert.Contains(dialogs.Shown, s => s.Contains("There is nothing to print in this document."));
                Assert.False(File.Exists(Path.Combine(office.Folder, "budget.pdf")));
            }
        }

        [Fact]
        public void PowerPointSelectedTextBecomesThePdf()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                var host = office.Start("powerpoint", office.Write("talk.pptx", "Welcome\n\nBudget\nThe budget grows"));
                // Selects text inside the second slide. Only that selection may reach the PDF, not
                // the first slide's Welcome.
                Assert.True(host.Select("budget grows"));

                host.Invoke("ContextMenuTextCreatePDFFromSelectedText");

                string text = Office.Text(Path.Combine(office.Folder, "talk.pdf"));
                Assert.Contains("grows", text);
                Assert.DoesNotContain("Welcome", text);
            }
        }

        [Fact]
        public void PowerPointLayoutReachesThePdf()
        {
            using (var office = new Office())
            using (new Dialogs())
            {
                // Six one-word slides separated by blank lines.
                string slides = string.Join("\n\n", new[] { "One", "Two", "Three", "Four", "Five", "Six" });
                var host = office.Start("powerpoint", office.Write("talk.pptx", slides));
                // With layout index 2 all six slides must fit on a single PDF page.
                host.Invoke("PowerPoint_Settings_Layout_ComboBox", index: 2);

                host.Invoke("Button_CreatePDF");

                using (var document = PdfReader.Open(Path.Combine(office.Folder, "talk.pdf"), PdfDocumentOpenMode.Import))
                    Assert.Equal(1, document.PageCount);
            }
        }
    }
}
