using System.Reflection;

namespace CaldaTra;

/// <summary>
/// Calls an EUTCT service operation by name through the generated client: the operation's
/// parameters are taken from the arguments by name, and the result is the response's return value.
/// </summary>
public sealed class EutctSoapGateway(string endpoint) : IEutctSoapGateway
{
    public async Task<object?> InvokeAsync(string methodName, IDictionary<string, object?>? args = null, CancellationToken cancellationToken = default)
    {
        var client = new EutctService.EutctPortTypeClient(EutctService.EutctPortTypeClient.EndpointConfiguration.EutctPortTypePort, endpoint);
        var method = typeof(EutctService.EutctPortTypeClient).GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == methodName + "Async" && m.GetParameters().All(p => p.ParameterType == typeof(string)))
            ?? throw new NotSupportedException($"Unknown EUTCT operation '{methodName}'.");
        var values = method.GetParameters().Select(p => args != null && args.TryGetValue(p.Name!, out var v) ? v?.ToString() : null).ToArray<object?>();
        var task = (Task)method.Invoke(client, values)!;
        await task.WaitAsync(cancellationToken).ConfigureAwait(false);
        var response = task.GetType().GetProperty("Result")!.GetValue(task);
        return response?.GetType().GetField("return")?.GetValue(response);
    }
}
