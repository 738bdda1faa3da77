/*
 * Runs the image-to-HTML converter as a separate mono process against PNG pages drawn during the
 * test, then checks the HTML file it writes and the text it prints. Each test instance gets its
 * own temp folder. The constructor creates the folder and Dispose deletes it with everything in
 * it, so images and outputs from one test never meet another's. DrawImage renders three known
 * lines, optionally rotated, and Tilt turns that page onto a larger canvas. Start launches the
 * program and returns its standard output, and PlainText strips tags so assertions can look for
 * the words.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace CsImage2Html16.Tests
{
    public class CsImage2Html16Tests : IDisposable
    {
        /// <summary>
        /// The "N" format gives the GUID as 32 hex digits without hyphens, so the folder name is
        /// unique for each test instance.
        /// </summary>
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), "img2html-" + Guid.NewGuid().ToString("N"));

        public CsImage2Html16Tests()
        {
            Directory.CreateDirectory(m_strDir);
        }

        public void Dispose()
        {
            Directory.Delete(m_strDir, true);
        }

        /// <summary>
        /// Each call writes to the same page.png, so a later call replaces the earlier image.
        /// </summary>
        private string DrawImage(RotateFlipType rotation = RotateFlipType.RotateNoneFlipNone)
        {
            string strPath = Path.Combine(m_strDir, "page.png");
            // The 1400 by 500 page leaves room for three 36-point lines placed at y = 40, 160 and
            // 280.
            using (var objBitmap = new Bitmap(1400, 500))
            {
                using (var g = Graphics.FromImage(objBitmap))
                using (var objFont = new Font(FontFamily.GenericSansSerif, 36))
                {
                    g.Clear(Color.White);
                    g.DrawString("Invoice number seven", objFont, Brushes.Black, 40, 40);
                    g.DrawString("Shipping address follows here", objFont, Brushes.Black, 40, 160);
                    g.DrawString("Thank you for your order", objFont, Brushes.Black, 40, 280);
                }
                // The rotation is applied after the text is drawn, so the text turns with the
                // page. Rotate180FlipNone leaves the page upside down.
                objBitmap.RotateFlip(rotation);
                objBitmap.Save(strPath, ImageFormat.Png);
            }
            return strPath;
        }

        // Turns the page by the given degrees onto a larger white page, as a page fed askew.
        private string Tilt(string strPath, float fDegrees)
        {
            string strTilted = Path.Combine(m_strDir, "tilted.png");
            using (var objPage = new Bitmap(strPath))
            using (var objTilted = new Bitmap(1600, 900))
            {
                using (var g = Graphics.FromImage(objTilted))
                {
                    g.Clear(Color.White);
                    // Moving the origin to the centre of the 1600 by 900 canvas and drawing the
                    // page at minus half its size (-700, -250) makes it turn about its own centre.
                    // At 12 degrees the half extents are 700·cos12 + 250·sin12 ≈ 737 across and
                    // 700·sin12 + 250·cos12 ≈ 390 down, both inside the 800 and 450 margins, so no
                    // text is cut off.
                    g.TranslateTransform(800, 450);
                    g.RotateTransform(fDegrees);
                    g.DrawImage(objPage, -700, -250, 1400, 500);
                }
                objTilted.Save(strTilted, ImageFormat.Png);
            }
            return strTilted;
        }

        // Starts the program as the README does: mono CsImage2Html16.exe ARGS.
        private static string Start(string strArguments, string strVariable = null, string strValue = null)
        {
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CsImage2Html16.exe");
            var objStartInfo = new ProcessStartInfo("mono", "\"" + strExe + "\" " + strArguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true
            };
            if (strVariable != null)
                objStartInfo.EnvironmentVariables[strVariable] = strValue;
            using (var objProcess = Process.Start(objStartInfo))
            {
                // Standard input is closed at once, so any read from the console in the child gets
                // end of input instead of blocking the test.
                objProcess.StandardInput.Close();
                // Output is read to the end before WaitForExit, so the child cannot stall on a
                // full output pipe while the test waits for it to exit.
                string strOutput = objProcess.StandardOutput.ReadToEnd();
                objProcess.WaitForExit();
                return strOutput;
            }
        }

        private static string PlainText(string strHtml)
        {
            // The pattern removes everything from each < to the next >, leaving only the text and
            // whitespace between tags.
            return System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(strHtml), "<[^>]*>", "");
        }

        [Fact]
        public void ImageToHtml_HtmlHoldsTheRecognisedWords()
        {
            string strHtml = Path.Combine(m_strDir, "out.html");

            string strOutput = Start($"-input \"{DrawImage()}\" -output \"{strHtml}\"");

            Assert.StartsWith("<html>", File.ReadAllText(strHtml));
            string strPlain = PlainText(strHtml);
            Assert.Contains("Invoice number seven", strPlain);
            Assert.Contains("Thank you for your order", strPlain);
            Assert.Contains("Total elapsed time", strOutput);
        }

        [Fact]
        public void Options_ReachTheEngine()
        {
            string strImage = DrawImage(RotateFlipType.Rotate180FlipNone);
            string strPlain = Path.Combine(m_strDir, "plain.html");
            string strDetected = Path.Combine(m_strDir, "detected.html");
            string strGerman = Path.Combine(m_strDir, "german.html");

            // The same upside-down page is run three times. A plain run, a run with orientation
            // detection, deskew and perspective, and a run with language 1 are each written to
            // their own file.
            Start($"-language 0 -input \"{strImage}\" -output \"{strPlain}\"");
            Start($"-detect_orientation -deskew -perspective -language 0 -input \"{strImage}\" -output \"{strDetected}\"");
            string strGermanOutput = Start($"-language 1 -input \"{strImage}\" -output \"{strGerman}\"");

            Assert.DoesNotContain("Invoice number seven", PlainText(strPlain));
            Assert.Contains("Invoice number seven", PlainText(strDetected));
            // German recognition data is not installed: the engine's error is reported and nothing is written.
            Assert.Contains("iDRS error", strGermanOutput);
            Assert.False(File.Exists(strGerman));
        }

        [Fact]
        public void Deskew_StraightensAPageTilted12Degrees()
        {
            string strHtml = Path.Combine(m_strDir, "out.html");

            Start($"-deskew -language 0 -input \"{Tilt(DrawImage(), 12)}\" -output \"{strHtml}\"");

            // Runs of whitespace collapse to single spaces, so the three lines must come back in
            // order with no extra or missing words.
            Assert.Equal("Invoice number seven Shipping address follows here Thank you for your order",
                System.Text.RegularExpressions.Regex.Replace(PlainText(strHtml), @"\s+", " ").Trim());
        }

        /// <summary>
        /// The four cases are no input, an input that does not exist, no output, and language 999.
        /// Each must print usage and leave out.html unwritten.
        /// </summary>
        [Theory]
        [InlineData("-output {out}")]
        [InlineData("-input {dir}/missing.png -output {out}")]
        [InlineData("-input {img}")]
        [InlineData("-language 999 -input {img} -output {out}")]
        public void BadArguments_PrintUsageAndWriteNothing(string strArguments)
        {
            string strHtml = Path.Combine(m_strDir, "out.html");
            // The placeholders are filled in here because the folder and image path only exist
            // once the test instance is built. DrawImage runs even for a case that has no {img} in
            // it.
            strArguments = strArguments.Replace("{out}", strHtml).Replace("{dir}", m_strDir).Replace("{img}", DrawImage());

            string strOutput = Start(strArguments);

            Assert.Contains("Usage:", strOutput);
            Assert.False(File.Exists(strHtml));
        }

        /// <summary>
        /// Each case sets one environment variable of the child to the empty test folder. It
        /// expects the matching message and no output file.
        /// </summary>
        [Theory]
        [InlineData("PATH", "iDRS setup failed")]
        [InlineData("TESSDATA_PREFIX", "iDRS is not correctly configured. Application will be closed.")]
        public void EngineNotReady_PrintsMessageAndExits(string strVariable, string strMessage)
        {
            string strHtml = Path.Combine(m_strDir, "out.html");
            string strArguments = $"-input \"{DrawImage()}\" -output \"{strHtml}\"";

            // An empty folder on PATH hides the engine; an empty data folder leaves it no language.
            string strOutput = Start(strArguments, strVariable, m_strDir);

            Assert.Contains(strMessage, strOutput);
            Assert.False(File.Exists(strHtml));
        }
    }
}
