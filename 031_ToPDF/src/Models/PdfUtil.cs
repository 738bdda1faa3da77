/*
 * Merges PDF files into one with PdfSharp, copying every page of each input in argument order into
 * a new document before saving. An input reporting version 1.6 or later is first copied with its
 * header rewritten to 1.4 and read from that copy.
 */
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;


namespace ToPDF.Models
{
    using System;

    public class PdfUtil
    {
        public static void Combine(string outputFileName, params string[] fileNames)
        {
            using (PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument())
            {
                foreach (string fileName in fileNames)
                {
                    // TestPdfFile reports the version times ten, so 15 means PDF 1.5 and is opened
                    // directly, while 17 goes to the rewrite branch.
                    if (PdfSharp.Pdf.IO.PdfReader.TestPdfFile(fileName) < 16)
                    {
                        using (PdfSharp.Pdf.PdfDocument inputDocument = PdfSharp.Pdf.IO.PdfReader.Open(fileName, PdfDocumentOpenMode.Import))
                        {
                            PdfUtil.copyPages(inputDocument, document);
                        }
                    }
                    else
                    {
                        // バージョン1.6以上だと読み込みエラーになるため、バージョン1.4に書き換えて読み込む
                        var work = convertV14(fileName);
                        // A copy that still reports 16 or more is skipped without an error.
                        if(PdfSharp.Pdf.IO.PdfReader.TestPdfFile(work) < 16)
                        {
                            using (PdfSharp.Pdf.PdfDocument inputDocument = PdfSharp.Pdf.IO.PdfReader.Open(work, PdfDocumentOpenMode.Import))
                            {
                                PdfUtil.copyPages(inputDocument, document);
                            }
                        }
                    }
   
                }

                document.Save(outputFileName);
            }

        }

        private static string convertV14(string fileName)
        {
            byte[] fbytes = File.ReadAllBytes(fileName);
            // Bytes 5 and 7 hold the digits of a header like %PDF-1.7, turning it into %PDF-1.4.
            fbytes[5] = Convert.ToByte('1');
            fbytes[7] = Convert.ToByte('4');
            // The copy's name has no directory part, so it is written in the current working
            // directory.
            var newFileName = Path.GetFileNameWithoutExtension(fileName) + "_14.pdf";
            File.WriteAllBytes(newFileName, fbytes);
            return newFileName;
        }

        private static void copyPages(PdfSharp.Pdf.PdfDocument from, PdfSharp.Pdf.PdfDocument to)
        {
            for (int i = 0; i < from.PageCount; i++)
            {
                to.AddPage(from.Pages[i]);
            }
        }
    }
}
