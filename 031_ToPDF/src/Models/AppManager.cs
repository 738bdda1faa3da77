/*
 * Starts Office applications through NetOffice only when first asked for, keeps one instance of
 * each for the life of the manager, and quits every started one on Dispose. Each getter creates
 * its application on first access, rejects versions outside 12 to 16 inclusive with
 * UnsupportedVersionException, and returns the cached instance afterwards. GetMultiThreadCount is
 * a static lookup of how many workers each application type allows. Callers should read the
 * PowerPoint property before relying on CanFormat2, since only that getter sets it.
 */
using System;
using ToPDF.Enums;
using ToPDF.Exceptions;
using ToPDF.Extentions;
using PowerPoint = NetOffice.PowerPointApi;
using Word = NetOffice.WordApi;
using Excel = NetOffice.ExcelApi;
using Outlook = NetOffice.OutlookApi;
using Visio = NetOffice.VisioApi;
using MSProject = NetOffice.MSProjectApi;

namespace ToPDF.Models
{
    public class AppManager : IDisposable
    {

        /// <summary>
        /// Each field stays null until its getter first runs; Dispose sets it back to null, so a
        /// later access starts a new instance.
        /// </summary>
        private Excel.Application excel;
        private Word.Application word;
        private PowerPoint.Application powerPoint;
        private Outlook.Application outlook;
        private Visio.Application visio;
        private MSProject.Application msProject;

        public Excel.Application Excel
        {
            get
            {
                // The field is assigned before the version check, so if the check throws, the
                // instance is kept; the next access returns it without checking again, and Dispose
                // still quits it.
                if (this.excel == null)
                {
                    this.excel = new Excel.Application();
                    // Dispose sets this back to false before quitting Excel.
                    this.excel.IgnoreRemoteRequests = true;

                    // A version reported as 11 or 17 throws here; 12 through 16 pass.
                    if ((this.excel.Version.ToDouble() < 0) ||
                        this.excel.Version.ToDouble() < 12d || this.excel.Version.ToDouble() > 16d)
                    {
                        throw new UnsupportedVersionException("Excel");
                    }
                }

                return this.excel;
            }
        }

        public Word.Application Word
        {
            get
            {
                if (this.word == null)
                {
                    this.word = new Word.Application();

                    if ((this.word.Version.ToDouble() < 0) ||
                        this.word.Version.ToDouble() < 12d || this.word.Version.ToDouble() > 16d)
                    {
                        throw new UnsupportedVersionException("Word");
                    }
                }

                return this.word;
            }
        }
        /// <summary>
        /// Becomes true only when the PowerPoint getter starts version 15 or higher; nothing in
        /// this class sets it back to false.
        /// </summary>
        public bool CanFormat2 { get; set; }
        public PowerPoint.Application PowerPoint
        {
            get
            {
                if (this.powerPoint == null)
                {
                    this.powerPoint = new PowerPoint.Application();

                    // The version is read once and reused for both checks below.
                    var version = this.powerPoint.Version;
                    if ((version.ToDouble() < 0) ||
                        version.ToDouble() < 12d || version.ToDouble() > 16d)
                    {
                        throw new UnsupportedVersionException("PowerPoint");
                    }

                    if (version.ToDouble() >= 15)
                    {
                        this.CanFormat2 = true;
                    }
                }

                return this.powerPoint;
            }
        }
        public Outlook.Application Outlook
        {
            get
            {
                if (this.outlook == null)
                {
                    this.outlook = new Outlook.Application();

                    if ((this.outlook.Version.ToDouble() < 0) ||
                        this.outlook.Version.ToDouble() < 12d || this.outlook.Version.ToDouble() > 16d)
                    {
                        throw new UnsupportedVersionException("Outlook");
                    }
                }
                return this.outlook;
            }
        }
        public Visio.Application Visio
        {
            get
            {
                if (this.visio == null)
                {
                    this.visio = new Visio.Application();
                    // Hidden right after start, before the version check runs.
                    this.visio.Visible = false;

                    if ((this.visio.Version.ToDouble() < 0) ||
                        this.visio.Version.ToDouble() < 12d || this.visio.Version.ToDouble() > 16d)
                    {
                        throw new UnsupportedVersionException("Visio");
                    }
                }

                return this.visio;
            }
        }
        public MSProject.Application MsProject
        {
            get
            {
                if (this.msProject == null)
                {
                    this.msProject = new MSProject.Application();


                    if ((this.msProject.Version.ToDouble() < 0) ||
                        this.msProject.Version.ToDouble() < 12d || this.msProject.Version.ToDouble() > 16d)
                    {
                        throw new UnsupportedVersionException("MS Project");
                    }
                }

                return this.msProject;
            }
        }

        /// <summary>
        /// Returns a fixed count per application type, for example 3 for Word and 1 for PowerPoint;
        /// any enum value without a case throws ApplicationException instead of getting a default.
        /// </summary>
        public static int GetMultiThreadCount(ApplicationTypes app)
        {
            switch (app)
            {
                case ApplicationTypes.Excel:
                    return 3;
                case ApplicationTypes.Word:
                    return 3;
                case ApplicationTypes.PowerPoint:
                    return 1;
                case ApplicationTypes.Outlook:
                    return 3;
                case ApplicationTypes.Visio:
                    return 1;
                case ApplicationTypes.MsProject:
                    return 1;
                case ApplicationTypes.Image:
                    return 1;
                default:
                    throw new ApplicationException();
            }
        }
        /// <summary>
        /// Quits only the applications that were started, in a fixed order, and clears each field;
        /// if one Quit throws, the ones after it are not quit and their fields stay set.
        /// </summary>
        public void Dispose()
        {
            if (this.excel != null)
            {
                // Undoes the setting made in the Excel getter before the application quits.
                this.excel.IgnoreRemoteRequests = false;
                this.excel.Quit();
                this.excel = null;
            }
            if (this.word != null)
            {
                this.word.Quit();
                this.word = null;
            }
            if (this.powerPoint != null)
            {
                this.powerPoint.Quit();
                this.powerPoint = null;
            }
            if (this.outlook != null)
            {
                this.outlook.Quit();
                this.outlook = null;
            }
            if (this.visio != null)
            {
                this.visio.Quit();
                this.visio = null;
            }
            if (this.msProject != null)
            {
                this.msProject.Quit();
                this.msProject = null;
            }
        }
    }
}
