using System;
using System.Collections.Generic;
using System.Linq;
using iDRSSetupLibNet;
using IDRSNET;

namespace CsImage2Html16
{
    /// <summary>
    /// Application class to handle the logic of the sample
    /// </summary>
    public class Application
    {
        /// <summary>
        /// Apply deskew correction
        /// </summary>
        bool m_bDeskew;

        /// <summary>
        /// Indicates whether orientation detection is needed or not
        /// </summary>
        bool m_bDetectTextOrientation;

        /// <summary>
        /// Apply perspective correction
        /// </summary>
        bool m_bPerspectiveCorrection;

        /// <summary>
        /// indicates whether language detection is needed or not
        /// </summary>
        bool m_bDetectLanguage;

        /// <summary>
        /// The language to be used while processing the image
        /// </summary>
        Language m_lLanguage;

        /// <summary>
        /// Input image file path
        /// </summary>
        string m_strInputImage;

        /// <summary>
        /// Output file path
        /// </summary>
        string m_strOutputFile;

        /// <summary>
        /// Constructor
        /// </summary>
        public Application()
        {
            // Sets the defaults before any argument is read, so options missing from the command
            // line keep these values.
            InitializeParameters();
        }

        /// <summary>
        /// Run the application
        /// </summary>
        public void Run()
        {
            //Create an instance of the CIDRS class
            using CIDRS objIDRS = new CIDRS();

            //Then create an instance of the COcrContext class.
            using COcrContext objOcrContext = new COcrContext(m_lLanguage);

            //Create an instance of COcrPageParams class from the COcrContext instance
            using COcrPageParams objOcrPageParams = new COcrPageParams(objOcrContext);

            //Create an instance of the CPageProcessing class passing in parameter the CIDRS instance
            using CPageProcessing objPageProcessing = new CPageProcessing(objIDRS);

            // Create an instance of the CPageAnalysisParams class to customize the properties for page analysis
            using CPageAnalysisParams objPageAnalysisParams = new CPageAnalysisParams();

            // Recognition parameters are attached here and again just before processing, so they
            // are in place whichever branch below runs.
            objPageProcessing.OcrParams = objOcrPageParams;

            {
                //Detect orientation or language is enabled
                if (m_bDetectTextOrientation || m_bDetectLanguage)
                {
                    //Use m_bDetectTextOrientation to check if we need to detect image orientation or not
                    objPageAnalysisParams.DetectOrientation = m_bDetectTextOrientation;

                    //Use m_bDetectLanguage to check if we need to detect language or not
                    objPageAnalysisParams.DetectLanguage = m_bDetectLanguage;

                    //Set the page analysis parameters
                    objPageProcessing.PageAnalysisParams = objPageAnalysisParams;

                    //Enable Analysis
                    objPageProcessing.RunPageAnalysis = true;
                }

                //Enable recognition
                objPageProcessing.RunTextRecognition = true;

                //Set the Ocr parameters
                objPageProcessing.OcrParams = objOcrPageParams;

                //Process the input image
                ProcessImage(objIDRS, objPageProcessing);

            } // using CPageProcessing objPageProcessing
        }


        /// <summary>
        /// Process command line arguments
        /// </summary>
        /// <param name="args">command line arguments</param>
        /// <returns>true if command line is valid and false otherwise</returns>
        public bool AnalyzeCommandLineArguments(string[] args)
        {
            // Options are matched as exact, case-sensitive strings, and their order on the command
            // line does not matter.
            List<string> argCommandLineOptions = args.ToList();

            // Check if orientation detection is requested or not
            m_bDetectTextOrientation = argCommandLineOptions.Contains("-detect_orientation");

            // Check if deskew is requested or not
            m_bDeskew = argCommandLineOptions.Contains("-deskew");

            // Check if perspective is requested or not
            m_bPerspectiveCorrection = argCommandLineOptions.Contains("-perspective");

            // Check if language is requested or not
            m_bDetectLanguage = !argCommandLineOptions.Contains("-language");

            // Language is provided - process the value
            if (!m_bDetectLanguage)
            {
                // Get the language index in the command line arguments
                int iLangIndex = argCommandLineOptions.IndexOf("-language");
                // Guards against "-language" being the last argument. In that case the language
                // keeps its default from InitializeParameters.
                if ((iLangIndex + 1) < argCommandLineOptions.Count)
                {
                    // Get the value provided for -language command line parameter
                    string strLanguage = argCommandLineOptions[iLangIndex + 1];

                    // Process the language value
                    int iLanguage = 0;
                    // Only an integer that is a defined Language value is accepted. For example,
                    // "-language 0" passes when 0 is defined in the enum.
                    if (int.TryParse(strLanguage, out iLanguage))
                    {
                        // Check the returned language value
                        if (Enum.GetValues(typeof(Language)).Cast<int>().Contains(iLanguage))
                        {
                            // An explicit language also turns language detection off, because
                            // m_bDetectLanguage is false on this path.
                            m_lLanguage = (Language)iLanguage;
                        }
                        else
                        {
                            // An integer that is not a defined Language value makes the whole
                            // command line invalid, and usage is printed.
                            return false;
                        }
                    }
                }
            }
            else
            {
                // Take the default language value
                m_lLanguage = (Language)101;
            }

            // Get the input image
            m_strInputImage = GetCommandLineOption("-input", argCommandLineOptions);
            // Both a missing "-input" value and a path that does not exist on disk reject the
            // command line before any SDK setup runs.
            if (string.IsNullOrEmpty(m_strInputImage) || !System.IO.File.Exists(m_strInputImage))
            {
                // Returning false here leaves m_strOutputFile unread, so output is checked only
                // after input passes.
                return false;
            }

            // Get the Output file
            m_strOutputFile = GetCommandLineOption("-output", argCommandLineOptions);
            // Only presence is checked here. Whether the output path can be written is found out
            // later, when the HTML file is opened.
            if (string.IsNullOrEmpty(m_strOutputFile))
            {
                return false;
            }

            // The command line is valid: the input file exists, an output path was given, and the
            // language is resolved.
            return true;
        }

        /// <summary>
        /// Gets the value for a slected option
        /// </summary>
        /// <param name="strOption">option in the command line which we need to get the value for (Ex. -input )</param>
        /// <param name="argCommandLineOptions">List of all command line options</param>
        /// <returns>the selected option value</returns>
        private string GetCommandLineOption(string strOption, List<string> argCommandLineOptions)
        {
            // Stays null when the option is absent or is the last argument. Callers test this with
            // string.IsNullOrEmpty.
            string strOptionValue = null;

            // Check if the option exist in the command line
            if (argCommandLineOptions.Contains(strOption))
            {
                // Get the option index in the command line arguments
                int iOptionIndex = argCommandLineOptions.IndexOf(strOption);
                // Takes the token that follows the first occurrence of the option, even if that
                // token is itself another option.
                if ((iOptionIndex + 1) < argCommandLineOptions.Count)
                {
                    // Get the value for the selected option
                    strOptionValue = argCommandLineOptions[iOptionIndex + 1];
                }
            }

            // A value that starts with "-" is returned as it is. For example, "-input -output"
            // yields "-output".
            return strOptionValue;

        }

        /// <summary>
        /// Print valid parameters of the application
        /// </summary>
        public void PrintUsage()
        {
            Console.WriteLine("Usage:");
            // The usage text must match the exact option strings that AnalyzeCommandLineArguments
            // looks for.
            Console.WriteLine("CsImage2html16 [options] -input image.tif -output output.html");

            Console.WriteLine("Valid options:");
            Console.WriteLine("-detect_orientation (optional)");
            Console.WriteLine("  Enables text orientation detection");
            Console.WriteLine("-deskew (optional)");
            Console.WriteLine("  Enables skew correction");
            Console.WriteLine("-perspective (optional)");
            Console.WriteLine("  Enables image perspective correction");
            Console.WriteLine("-language [language identifier]  (optional)");
            Console.WriteLine("  Specify the recognition language");
            Console.WriteLine("Examples:");
            Console.WriteLine("CsImage2html16 -input image.tif -output output.html");
            // The language identifier is the integer value of the Language enum, not a name.
            Console.WriteLine("CsImage2html16 -language 0 -input image.tif -output output.html");
            Console.WriteLine("CsImage2html16 -detect_orientation -deskew -language 0 -input image.tif -output output.html");
        }

        /// <summary>
        /// Initialize class Parameters with default values
        /// </summary>
        private void InitializeParameters()
        {
            // By default, perform no preprocessing
            m_bDeskew = m_bDetectTextOrientation = false;

            // By default, language identifier 0 is chosen
            m_lLanguage = default(Language);

            // Input images and output HTML file will be passed from the command line
            m_strInputImage = "";
            // The empty strings are replaced by AnalyzeCommandLineArguments, which rejects any
            // input or output left empty.
            m_strOutputFile = "";
        }

        /// <summary>
        /// Process input image
        /// </summary>
        /// <param name="argIdrs">CIDRS object</param>
        /// <param name="argPageProcessing">CPageProcessing</param>
        private void ProcessImage(CIDRS argIdrs, CPageProcessing argPageProcessing)
        {
            // Only CIDRSException is caught. Other exceptions, such as I/O errors from opening the
            // output file, reach the caller.
            try
            {
                // Four separate timers are used. Loading covers image loading and preprocessing,
                // processing covers OCR only, and writing covers HTML output. The global timer
                // covers everything.
                var objGlobalElapsedTimeWatch = new System.Diagnostics.Stopwatch();
                var objLoadingElapsedTimeWatch = new System.Diagnostics.Stopwatch();
                var objProcessingElapsedTimeWatch = new System.Diagnostics.Stopwatch();
                var objWriteDocumentElapsedTimeWatch = new System.Diagnostics.Stopwatch();

                // Loading time includes deskew and perspective correction, because this watch
                // stops only after preprocessing.
                objLoadingElapsedTimeWatch.Start();
                objGlobalElapsedTimeWatch.Start();

                //Create a CImageIO instance
                using (CImageIO objImageIO = new CImageIO(argIdrs))
                {
                    //Load image from disk, endPage = 0 (full image)
                    using (CImage objImage = objImageIO.LoadImage(m_strInputImage, 0))
                    {
                        // Deskew runs before perspective correction, and both run before the page
                        // is built, so OCR sees the corrected image.
                        if (m_bDeskew == true)
                        {
                            //Create a CDeskew object.
                            CDeskew objDeskew = new CDeskew(argIdrs);

                            //Call the Deskew function to correct skew on the loaded image
                            objDeskew.Deskew(objImage);
                        }
                        if (m_bPerspectiveCorrection)
                        {
                            // Perspective correction is skipped when the image is estimated to be
                            // a scanned page, and applied to other source types.
                            using (var imageSource = new CImageSource(argIdrs))
                                if (imageSource.EstimateSourceType(objImage) != ImageSource.isScannedPage)
                                {
                                    // Corners are detected and corrected on the same image object,
                                    // which changes the loaded image itself.
                                    using var objPerspective = new CPerspective(argIdrs);
                                    var objPerspectiveCorners = objPerspective.DetectDocumentCorners(objImage);
                                    objPerspective.CorrectPerspective(objImage, objPerspectiveCorners);
                                }
                        }

                        // Stopped before CPage is created, so building the page counts toward
                        // neither loading nor processing time.
                        objLoadingElapsedTimeWatch.Stop();

                        //Create an instance of the CPage class passing in parameter the CImage instance
                        using CPage objPage = new CPage(objImage);
                        {
                            // This covers only ProcessPage, which runs page analysis when enabled
                            // and then text recognition.
                            objProcessingElapsedTimeWatch.Start();

                            //Call the Process method passing in parameter the CPage instance
                            argPageProcessing.ProcessPage(objPage);

                            // Reading time is measured here, before any output work starts.
                            objProcessingElapsedTimeWatch.Stop();

                            // Stopping and then restarting Stopwatch keeps the time already
                            // accumulated, so the total time continues without a reset.
                            objGlobalElapsedTimeWatch.Stop();

                            objGlobalElapsedTimeWatch.Start();

                            // Writing time covers reading PageContent, building the HTML and
                            // closing the file.
                            objWriteDocumentElapsedTimeWatch.Start();

                            // Function to generate a document
                            //Get the OCR result
                            var objPageContent = objPage.PageContent;

                            //Save the OCR result as HTML
                            CHtmlOutput HtmlOutput = new CHtmlOutput(m_strOutputFile);

                            // Every zone of the recognized page is written before the closing
                            // tags.
                            HtmlOutput.AddPage(objPageContent);

                            // Must be called to write the closing tags and flush the stream.
                            // Without it the HTML file stays incomplete.
                            HtmlOutput.CloseFile();

                            objWriteDocumentElapsedTimeWatch.Stop();

                            objGlobalElapsedTimeWatch.Stop();
                        }
                    }
                }

                // Timings are printed only when no CIDRSException was raised.
                SampleUtils.ShowElapsedTime("Total elapsed time", objGlobalElapsedTimeWatch);
                SampleUtils.ShowElapsedTime("File loading", objLoadingElapsedTimeWatch);
                SampleUtils.ShowElapsedTime("Image reading", objProcessingElapsedTimeWatch);
                SampleUtils.ShowElapsedTime("Generating output", objWriteDocumentElapsedTimeWatch);

            }
            //An exception occured while performing OCR recognition
            catch (CIDRSException e)
            {
                // Reports the SDK error and returns, so no timings are printed after a failure.
                SampleUtils.ReportException(e);
            }
        }
    }
}
