/*
 * Two enums: ConfigFileCategory names kinds of configuration file, and CompareAndCombineFlags
 * lists document comparison options, numbered from zero in declaration order.
 */
namespace weldaVo.IWInterfaces
{
    public enum ConfigFileCategory
    {
        EmailTemplate,
        OfficeConfig       
    }

    public enum CompareAndCombineFlags
    {
        CompareFormatting,
        CompareMoves,
        CompareCaseChanges,
        CompareWhiteSpace,
        CompareTables,
        CompareHeaders,
        CompareFootnotes,
        CompareTextboxes,
        CompareFields,
        CompareComments,
        IgnoreAllComparisonWarnings
    }

}
