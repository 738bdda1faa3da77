using System;
using iDRSSetupLibNet;

namespace CsImage2Html16
{
    ///<summary>
    ///iDRS16 sample launcher
    ///</summary>
    class SampleLaucher
    {
        /// <summary>
        /// The entry point sets a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //Print sample information and objectives
            PrintProgramInformation();

            //Create main application class
            Application objApplication = new Application();

            //Analyze command line parameters
            if (!objApplication.AnalyzeCommandLineArguments(args))
            {
                // An invalid command line exits before any SDK setup, so UnloadIDRS is not needed
                // on this path.
                SampleUtils.ShowSetupIntroMessage();
                objApplication.PrintUsage();
                return;
            }

            //Call the setup function to setup iDRS environment by checking the configuration file. Return an error code in case of failure.
            int iSetupError = SampleUtils.SetupIDRS();
            // A failed setup returns without calling UnloadIDRS.
            if (iSetupError != 0)
                return;

            //Check if environment is correctly setup
            if (SampleUtils.IsIDRSEnvironmentReady(true, false, false, true, true, false))
            {
                //Run application
                objApplication.Run();
            }
            else
            {
                // The run is skipped when the environment check fails, but UnloadIDRS below still
                // runs.
                Console.WriteLine("iDRS is not correctly configured. Application will be closed.");
                Console.WriteLine("Press any key to continue...");
                Console.Read();
            }

            //Unload iDRS environment
            SampleUtils.UnloadIDRS();
        }

        /// <summary>
        /// Print program information
        /// </summary>
        private static void PrintProgramInformation()
        {
            // Printed on every start, before the arguments are checked.
            Console.WriteLine("The CsImage2Html16 program is a console application that illustrates the use of iDRS16 SDK for performing OCR recognition and image preprocessing using C#.");
            Console.WriteLine("The application shows you how to setup iDRS16 SDK environment in order to perform image preprocessing and full page OCR recognition, then retrieve the OCR results.");
            Console.WriteLine("Full source code for the program can be found in folder samples\\cs\\Image2Html");
            Console.WriteLine();
        }
    }
}
