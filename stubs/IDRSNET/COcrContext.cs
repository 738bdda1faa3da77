// Stand-in for the iDRS SDK's OCR context: the recognition language.
using System;

namespace IDRSNET
{
    public class COcrContext : IDisposable
    {
        private static readonly string[] s_strTesseractLanguages = { "eng", "deu", "fra", "ita", "spa", "nld", "por" };

        public Language Language { get; }

        public COcrContext(Language argLanguage)
        {
            Language = argLanguage;
        }

        /// <summary>
        /// The tesseract language code, or null for a value that names no language (left to detection).
        /// </summary>
        internal string TesseractLanguage
        {
            get
            {
                int iIndex = (int)Language;
                return iIndex >= 0 && iIndex < s_strTesseractLanguages.Length ? s_strTesseractLanguages[iIndex] : null;
            }
        }

        public void Dispose()
        {
        }
    }
}
