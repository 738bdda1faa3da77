/*
 * Binds the image downsampling, image compression and font embedding options of a
 * SettingsCreatePDF to controls stacked in the pane. Each control writes its setting back the
 * moment it changes, so there is no separate apply step.
 */
using Welvitor.OfficeAddin.Net.Common.PDFSettings;

namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
    /// <summary>
    /// Image downsampling and compression, and font embedding.
    /// </summary>
    public class OptimizationPane : SettingsPaneBase
    {
        public OptimizationPane(SettingsCreatePDF settings)
        {
            Name = "OptimizationPane";
            AddComboBox<PdfOptimization>("Optimize for:", settings.DocumentOptimization, v => settings.DocumentOptimization = v);
            // The number box only shows 0 to 2400. A stored 3000 displays as 2400 but stays 3000
            // in the settings until the user changes the box.
            AddNumber("Color images (dpi):", settings.DownsampleDpiColor, 2400, v => settings.DownsampleDpiColor = v);
            AddComboBox<ImageEncoder>("Color compression:", settings.ColorCompression, v => settings.ColorCompression = v);
            AddNumber("Grayscale images (dpi):", settings.DownsampleDpiGrayscale, 2400, v => settings.DownsampleDpiGrayscale = v);
            AddComboBox<ImageEncoder>("Grayscale compression:", settings.GrayscaleCompression, v => settings.GrayscaleCompression = v);
            AddNumber("Monochrome images (dpi):", settings.DownsampleDpiMonochrome, 2400, v => settings.DownsampleDpiMonochrome = v);
            AddComboBox<ImageEncoder>("Monochrome compression:", settings.MonochromeCompression, v => settings.MonochromeCompression = v);
            AddCheckBox("Subset fonts", settings.SubsetFonts, v => settings.SubsetFonts = v);
            AddCheckBox("Embed all fonts", settings.EmbedAllFonts, v => settings.EmbedAllFonts = v);
            AddCheckBox("Embed base fonts", settings.EmbedBaseFonts, v => settings.EmbedBaseFonts = v);
        }
    }
}
