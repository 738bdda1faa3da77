// Stand-in for the iDRS SDK's sample setup library (iDRSSetupLibNet): checks that the stand-in's
// recognition engine (Debian's tesseract-ocr) is there instead of loading the vendor engine.
using System;
using System.Diagnostics;
using IDRSNET;

namespace iDRSSetupLibNet
{
    public static class SampleUtils
    {
        public static void ShowSetupIntroMessage()
        {
            Console.WriteLine("The recognition is handed to the tesseract OCR engine (package tesseract-ocr).");
            Console.WriteLine();
        }

        public static int SetupIDRS()
        {
            try
            {
                TesseractEngine.Run("--version");
                return 0;
            }
            catch (CIDRSException e)
            {
                Console.WriteLine("iDRS setup failed: the OCR engine cannot be started.");
                ReportException(e);
                return 1;
            }
        }

        /// <summary>
        /// The stand-in needs recognition data for at least one language, whichever checks are asked for.
        /// </summary>
        public static bool IsIDRSEnvironmentReady(bool bCheck1, bool bCheck2, bool bCheck3, bool bCheck4, bool bCheck5, bool bCheck6)
        {
            try
            {
                return TesseractEngine.InstalledLanguages().Length > 0;
            }
            catch (CIDRSException)
            {
                return false;
            }
        }

        public static void UnloadIDRS()
        {
        }

        public static void ShowElapsedTime(string strLabel, Stopwatch objStopwatch)
        {
            Console.WriteLine("{0}: {1} ms", strLabel, objStopwatch.ElapsedMilliseconds);
        }

        public static void ReportException(CIDRSException e)
        {
            Console.WriteLine("iDRS error {0}: {1}", e.Code, e.Message);
        }
    }
}
