namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// Where a settings object keeps its values between sessions.
    /// </summary>
    public interface ISettingsStorage
    {
        string Read(string section, string key);

        void Write(string section, string key, string value);

        void Flush();
    }
}
