/// <summary>
/// Asynchronously calls a named operation with optional named arguments, returning an untyped
/// result.
/// </summary>
public interface IEutctSoapGateway
{
    Task<object?> InvokeAsync(string methodName, IDictionary<string, object?>? args = null, CancellationToken cancellationToken = default);
}
