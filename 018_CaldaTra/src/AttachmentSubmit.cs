/*
 * Plain data carriers: a submission outcome with its target, format, payload bytes and optional
 * HTTP method, plus navigation kinds and print-copy annotation handling.
 */
namespace CaldaTra;

public struct SubmitResult
{
    public SubmissionTargetType TargetType;
    public string Target;
    public SubmissionFormat Format;
    public byte[] Data;
    public SubmissionHttpMethod? HttpMethod;
}

public enum NavigationType
{
    PageUp,
    PageDown,
    SetFocus,
    GotoPage,
    Launch,
    Uri,
    NavigateTo,
    ToPage,

}

public enum PrintCopyAnnotations
{
    Omit,
    Flatten,
    Keep
}
