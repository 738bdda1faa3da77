/*
 * Names an inspector, lists its capabilities and returns string data for one capability at a time.
 */
namespace weldaVo.IWInterfaces
{
    public interface IWAutomationInspector
    {
        string InspectorName { get; }

        EnumAutomationInspectorCapability[] InspectorCapabilities { get; }

        string GetData(EnumAutomationInspectorCapability cap);
    }
}
