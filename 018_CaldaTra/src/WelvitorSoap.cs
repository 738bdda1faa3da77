using Serilog;
using System.Collections;
using System.Reflection;
using TallComponents.PDF.JavaScript.Scripting.Soap;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CaldaTra;

/// <summary>
/// The Soap.connect() service. Backed by <see cref="EutctSoapGateway"/> as the real implementation;
/// tests may override the dependency through <see cref="OverrideGateway"/> with a scripted
/// <see cref="IEutctSoapGateway"/>.
/// </summary>
public sealed class WelvitorSoap : Soap
{
    // The only endpoint the client is allowed to touch. Any other URL makes Connect fail fast
    // with a clear error. Shared with the service for its log lines.
    internal const string SupportedNamespace = "http://services.eaf.ema.europa.eu/";
    /// <summary>
    /// Compared case-insensitively on scheme, host and path only, so a query string on the connect
    /// URL still passes.
    /// </summary>
    internal const string SupportedEndpoint = "http://eaf.ema.europa.eu/eaf/services/EutctService";

    private static readonly object GatewayFactoryGate = new();
    /// <summary>
    /// This is static, so an override applies to every Connect in the process until its scope is
    /// disposed.
    /// </summary>
    private static Func<string, IEutctSoapGateway> _gatewayFactory = DefaultGatewayFactory;

    private static EutctSoapGateway DefaultGatewayFactory(string endpoint) => new(endpoint);

    /// <summary>
    /// Defaults to the real <see cref="EutctSoapGateway"/>; replaced through <see cref="OverrideGateway"/>.
    /// Always read/written under <see cref="GatewayFactoryGate"/>.
    /// </summary>
    internal static Func<string, IEutctSoapGateway> GatewayFactory
    {
        get { lock (GatewayFactoryGate) return _gatewayFactory; }
    }

    /// <summary>
    /// Restoring is not stack-checked. If A and then B override, disposing A's scope first brings
    /// back the default, and disposing B's afterwards brings back A.
    /// </summary>
    internal static IDisposable OverrideGateway(Func<string, IEutctSoapGateway> factory)
    {
        ArgumentNullException.ThrowIfNull(factory);

        lock (GatewayFactoryGate)
        {
            var previous = _gatewayFactory;
            _gatewayFactory = factory;
            return new GatewayFactoryScope(previous);
        }
    }

    private sealed class GatewayFactoryScope(Func<string, IEutctSoapGateway> previous) : IDisposable
    {
        private Func<string, IEutctSoapGateway>? _previous = previous;

        public void Dispose()
        {
            // The exchange makes Dispose run only once, even under repeated or concurrent calls.
            var previous = Interlocked.Exchange(ref _previous, null);
            if (previous == null)
                return;

            lock (GatewayFactoryGate)
                _gatewayFactory = previous;
        }
    }

    protected override SoapService Connect(string url)
    {
        // Relative or malformed URLs throw ArgumentException before the endpoint check.
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
        {
            var invalidError = $"Invalid SOAP URL '{url}'. Expected endpoint '{SupportedEndpoint}'.";
            Log.Error(invalidError);
            throw new ArgumentException(invalidError, nameof(url));
        }

        // Pin the exact EUTCT endpoint.
        // A different URL is rejected up front rather than proceeding against an untested eutct client.
        var endpoint = uri.GetLeftPart(UriPartial.Path);
        // Query and fragment were cut away, so the service URL followed by "?wsdl" still matches.
        if (!endpoint.Equals(SupportedEndpoint, StringComparison.OrdinalIgnoreCase))
        {
            var error = $"Unsupported SOAP namespace/endpoint. " +
                $"url='{url}', expectedEndpoint='{SupportedEndpoint}', " +
                $"expectedNamespace='{SupportedNamespace}'.";
            Log.Error(error);
            throw new NotSupportedException(error);
        }

        // The gateway receives the trimmed endpoint, while the service keeps the raw URL for its
        // log lines.
        return new WelvitorSoapService(GatewayFactory(endpoint), url);
    }
}

/// <summary>
/// The SoapService implementation. Inherits the parent's dynamic member dispatch and the calling
/// convention, and overrides only <see cref="Methods"/> and
/// <see cref="Invoke"/> to forward each call to the gateway. Public + testable: tests construct
/// it directly with a fake <see cref="IEutctSoapGateway"/>.
/// </summary>
public sealed class WelvitorSoapService(IEutctSoapGateway gateway, string connectedUrl = WelvitorSoap.SupportedEndpoint) : SoapService
{
    /// <summary>
    /// The EUTCT function set this service wires up, pinned independent of the gateway.
    /// A newly-added SOAP function must be added here; any other name is rejected.
    /// </summary>
    private static readonly string[] SupportedMethods =
    [
        "searchSubstances",
        "getSubstanceType",
        "getSpecialPrecautionForStorage",
        "getEdibleTissue",
        "getClosures",
        "getAdministrationDevices",
        "getTypesOfChanges",
        "getVersion",
        "getFormVersion",
        "getContainers",
        "getListModDate",
        "getEEACountries",
        "getNonEEACountries",
        "getCountries",
        "getEeaCountriesAndUkGb",
        "getEeaCountriesExcludingUkNi",
        "getEuAndEftaCountriesExcludingUkNi",
        "getEuAndFreeTradeCountries",
        "getPharmaForms",
        "getPharmaceuticalForms",
        "getStrengthUnits",
        "getStrengthOperators",
        "getTargetSpecies",
        "getManufacturerControlTests",
        "getManufacturerFunctions",
        "getManufacturerSteps",
        "searchATCcode",
        "getMRLProvision",
        "getTissueMRL",
        "getMRLSpecies"
    ];

    /// <summary>
    /// Ordinal comparison: the case must match exactly, so "SearchSubstances" is rejected.
    /// </summary>
    private static readonly HashSet<string> SupportedMethodSet = new(SupportedMethods, StringComparer.Ordinal);

    protected override object? Invoke(string methodName, object?[]? arguments)
    {
        try
        {
            if (!SupportedMethodSet.Contains(methodName))
            {
                var error = $"Unsupported SOAP function '{methodName}' for endpoint '{connectedUrl}' and namespace '{WelvitorSoap.SupportedNamespace}'.";
                Log.Error("{Error} SupportedFunctions={SupportedFunctions}", error, string.Join(", ", SupportedMethods));
                throw new NotSupportedException(error);
            }

            var args = BuildArgs(methodName, arguments);
            // Invoke is synchronous, so the task is waited on. GetResult rethrows the original
            // exception rather than an AggregateException.
            var result = gateway.InvokeAsync(methodName, args).GetAwaiter().GetResult();

            // Only argument keys are logged, not their values.
            Log.Information("SOAP {MethodName}({ArgKeys}) returned {ResultType}", methodName, args == null ? "" : string.Join(", ", args.Keys), DescribeResult(result));

            return result;
        }
        catch (Exception e)
        {
            Log.Error(e, "SOAP invocation failed for method {MethodName}", methodName);
            // A bare throw keeps the original stack. An unsupported name is logged both above and
            // here.
            throw;
        }
    }

    protected override string[] Methods => SupportedMethods;

    /// <summary>
    /// Summarizes a proxy result for logging without enumerating it. Reports the length of the
    /// first public field when that field holds an array.
    /// </summary>
    private static string DescribeResult(object? result)
    {
        if (result == null)
            return "null";

        var type = result.GetType();
        var firstField = type.GetFields().FirstOrDefault();
        // For logging only. A missing field, a null value or a non-array gives just the type name.
        var backing = firstField?.GetValue(result) as Array;

        return backing != null ? $"{type.Name} with {backing.Length} element(s)" : type.Name;
    }

    /// <summary>
    /// The gateway takes an argument dictionary. A single argument to searchSubstances, or a single
    /// argument that is a dictionary already, is forwarded as-is; everything else is keyed "0","1",... .
    /// </summary>
    private static IDictionary<string, object?>? BuildArgs(string methodName, object?[]? arguments)
    {
        // No arguments produce a null dictionary, not an empty one.
        if (arguments == null || arguments.Length == 0)
            return null;

        if (arguments.Length == 1 && (methodName == "searchSubstances" || arguments[0] is IDictionary<string, object?>))
        {
            // A single dictionary is handed to the gateway as the same instance.
            if (arguments[0] is IDictionary<string, object?> keyed)
                return keyed;

            if (arguments[0] is IDictionary<string, object> objectDictionary)
            {
                var nullableKeyed = new Dictionary<string, object?>(StringComparer.Ordinal);
                foreach (var entry in objectDictionary)
                    nullableKeyed[entry.Key] = entry.Value;
                return nullableKeyed;
            }
        }

        // Positional fallback: getCountries("a", 2) becomes {"0": "a", "1": 2}.
        var args = new Dictionary<string, object?>(StringComparer.Ordinal);
        for (var i = 0; i < arguments.Length; i++)
            args[i.ToString()] = arguments[i];
        return args;
    }
}
