using System.Linq;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Checkpoint result from a backstage form.
    /// </summary>
    public interface IWBackstageCheckpointResult : IWFeatureCheckpointResult
    {
        /// <summary>
        /// Get the returned objects from the form. Parameter in the formProps for form.Show will be overridden by 
        /// obj specified here. 
        /// </summary>
        IWObjects ReturnedObjects { get;}
    }
}
