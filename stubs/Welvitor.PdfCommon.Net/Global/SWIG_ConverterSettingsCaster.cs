// Stand-in for the PDF engine the add-in drives (native, not in the tree).
/// <summary>Casts general settings to a provider's settings; null when the provider differs.</summary>
public static class SWIG_ConverterSettingsCaster
{
    public static IWordConverterSettings CastWord(IConverterSettings settings)
    {
        return settings.SettingsType() == CPrintProviderType.WORD_PRINT_PROVIDER ? settings as IWordConverterSettings : null;
    }

    public static IExcelConverterSettings CastExcel(IConverterSettings settings)
    {
        return settings.SettingsType() == CPrintProviderType.EXCEL_PRINT_PROVIDER ? settings as IExcelConverterSettings : null;
    }

    public static IPowerPointConverterSettings CastPowerPoint(IConverterSettings settings)
    {
        return settings.SettingsType() == CPrintProviderType.PPT_PRINT_PROVIDER ? settings as IPowerPointConverterSettings : null;
    }

    public static IOutlookConverterSettings CastOutlook(IConverterSettings settings)
    {
        return settings.SettingsType() == CPrintProviderType.Outlook ? settings as IOutlookConverterSettings : null;
    }
}
