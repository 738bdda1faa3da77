// Stand-in for the iDRS SDK's page processing: orientation detection and text recognition are
// handed to tesseract, whose TSV output gives the blocks, paragraphs, lines and words.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace IDRSNET
{
    public class CPageProcessing : IDisposable
    {
        private bool m_bDetectOrientation;
        private bool m_bDetectLanguage;

        public CPageProcessing(CIDRS argIdrs)
        {
        }

        public COcrPageParams OcrParams { get; set; }

        /// <summary>
        /// The values are taken when set, so the caller may dispose the parameters afterwards.
        /// </summary>
        public CPageAnalysisParams PageAnalysisParams
        {
            set
            {
                m_bDetectOrientation = value.DetectOrientation;
                m_bDetectLanguage = value.DetectLanguage;
            }
        }

        public bool RunPageAnalysis { get; set; }

        public bool RunTextRecognition { get; set; }

        public void ProcessPage(CPage argPage)
        {
            string strImageFile = Path.Combine(Path.GetTempPath(), "idrs-" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                argPage.Image.Bitmap.Save(strImageFile, ImageFormat.Png);

                if (RunPageAnalysis && m_bDetectOrientation && CorrectOrientation(argPage.Image, strImageFile))
                    argPage.Image.Bitmap.Save(strImageFile, ImageFormat.Png);

                if (RunTextRecognition)
                {
                    string strTsv = TesseractEngine.Run(string.Format("\"{0}\" stdout -l {1} tsv", strImageFile, RecognitionLanguages()));
                    argPage.PageContent = ReadTsv(strTsv);
                }
            }
            finally
            {
                File.Delete(strImageFile);
            }
        }

        private string RecognitionLanguages()
        {
            string strLanguage = OcrParams?.OcrContext.TesseractLanguage;
            if (m_bDetectLanguage || strLanguage == null)
                return string.Join("+", TesseractEngine.InstalledLanguages());
            return strLanguage;
        }

        /// <summary>
        /// Turns the image upright as the engine's orientation detection says; false when it stays as it is.
        /// </summary>
        private static bool CorrectOrientation(CImage argImage, string strImageFile)
        {
            string strOsd;
            try
            {
                strOsd = TesseractEngine.Run(string.Format("\"{0}\" stdout --psm 0", strImageFile));
            }
            catch (CIDRSException)
            {
                // Too little text to tell the orientation: the page stays as it is.
                return false;
            }
            Match objMatch = Regex.Match(strOsd, @"Rotate:\s*(\d+)");
            if (!objMatch.Success)
                return false;
            switch (int.Parse(objMatch.Groups[1].Value, CultureInfo.InvariantCulture))
            {
                case 90: argImage.Bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone); return true;
                case 180: argImage.Bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone); return true;
                case 270: argImage.Bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone); return true;
                default: return false;
            }
        }

        /// <summary>
        /// One text zone a block, one paragraph group a block, one text element a character.
        /// </summary>
        private static CPageContent ReadTsv(string strTsv)
        {
            var objContent = new CPageContent();
            CPageParagraphsGroup objGroup = null;
            CPageParagraph objParagraph = null;
            CPageTextLine objLine = null;

            foreach (string strRow in strTsv.Split('\n'))
            {
                string[] strColumns = strRow.TrimEnd('\r').Split('\t');
                if (strColumns.Length < 12 || !int.TryParse(strColumns[0], out int iLevel))
                    continue;
                switch (iLevel)
                {
                    case 2:
                        var objZone = new CPageZone { ZoneType = ZoneType.PageZoneText };
                        objGroup = new CPageParagraphsGroup();
                        objZone.ParagraphsGroups.Add(objGroup);
                        objContent.Zones.Add(objZone);
                        break;
                    case 3:
                        objParagraph = new CPageParagraph();
                        objGroup.Paragraphs.Add(objParagraph);
                        break;
                    case 4:
                        objLine = new CPageTextLine();
                        objParagraph.TextLines.Add(objLine);
                        break;
                    case 5:
                        string strText = strColumns[11].Trim();
                        if (strText.Length == 0)
                            break;
                        var objWord = new CPageWord();
                        foreach (char c in strText)
                            objWord.TextElements.Add(new CPageTextElement { TextValue = c.ToString(), Style = new CPageStyleTextElement() });
                        objLine.Words.Add(objWord);
                        break;
                }
            }
            return objContent;
        }

        public void Dispose()
        {
        }
    }
}
