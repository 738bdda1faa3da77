using System;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    public interface IWFeatureCheckpoint : IDisposable
    {    
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eFeature">Feature Id</param>
        void EmitOnBegin(EnumCheckpointEnabledFeature eFeature);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eFeature">Feature Id</param>
        /// <param name="result">IWFeatureCheckpointResult object containing data on OK action being performed</param>
        void EmitOnComplete(EnumCheckpointEnabledFeature eFeature, IWFeatureCheckpointResult result = null);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eFeature">Feature Id</param>
        void EmitOnFailure(EnumCheckpointEnabledFeature eFeature);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eFeature">Feature Id</param>
        void EmitOnCancelled(EnumCheckpointEnabledFeature eFeature);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eFeature"></param>
        /// <param name="e"></param>
        void EmitOnException(EnumCheckpointEnabledFeature eFeature, Exception e);
    }
}
