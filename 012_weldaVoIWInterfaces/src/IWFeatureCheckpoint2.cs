using System;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// IM8 Status: AD
    /// </summary>
    public interface IWFeatureCheckpoint2 : IWFeatureCheckpoint, IDisposable
    {
        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eForm"></param>
        /// <param name="inspector">Inspector</param>
        void EmitOnFormLoad(EnumCheckpointenabledForm eForm, IWFormInspector inspector);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eForm"></param>
        /// <param name="inspector">Inspector</param>
        void EmitOnFormClosing(EnumCheckpointenabledForm eForm, IWFormInspector inspector);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eForm"></param>
        /// <param name="inspector">Inspector</param>
        void EmitOnFormClosed(EnumCheckpointenabledForm eForm, IWFormInspector inspector);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eForm"></param>
        /// <param name="inspector">Inspector</param>
        /// <param name="eFeature">Feature Id </param>
        void EmitOnFormComplete(EnumCheckpointenabledForm eForm, IWFormInspector inspector, EnumCheckpointEnabledFeature eFeature);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eTaskPane"></param>
        /// <param name="inspector">Inspector</param>
        void EmitOnTaskPaneLoad(EnumCheckpointenabledTaskPane eTaskPane, IWTaskPaneInspector inspector);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eTaskPane"></param>
        /// <param name="inspector">Inspector</param>
        void EmitOnTaskPaneDestroyed(EnumCheckpointenabledTaskPane eTaskPane, IWTaskPaneInspector inspector);

        /// <summary>
        /// IM8 Status: AD
        /// </summary>
        /// <param name="eTaskPane"></param>
        /// <param name="inspector">Inspector</param>
        /// <param name="eFeature">Feature Id</param>
        void EmitOnTaskPaneComplete(EnumCheckpointenabledTaskPane eTaskPane, IWTaskPaneInspector inspector, EnumCheckpointEnabledFeature eFeature);
    }
}
