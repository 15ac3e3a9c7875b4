/*
 * Adds the coupler alarm parameters to an online configured node type derived from the online
 * coupler node. It declares a labeled alarm value and a writable alarm configuration. Attributes
 * tie both to the coupler diagnostics capability and to list-entry path conditions.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.BaseModules;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Node.COUPLER;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Represents a configured DMA node which has an online COUPLER diag that also belongs to the device instance data when going online.
    /// </summary>
    public class DmaNodeOnlineConfigured_COUPLER : DmaNodeOnline_COUPLER
    {
        #region Parameters

        /// <summary>
        /// Applicable only with the AdmCouplerDiag capability and when both listed path conditions
        /// hold.
        /// </summary>
        [ProcessClassAttributes]
        [VirtualDeviceParameter]
        [NodeItemApplicable(AdmCapabilities.AdmCouplerDiag, "^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
        public AlarmLabeledOnline Alarm;

        /// <summary>
        /// Written to AC_NODE_COUPLER_ERROR with a read back after each write. The refresh type is
        /// fixed by the context entry, and applicability depends on one path condition.
        /// </summary>
        [ConstantContextEntry("RefreshType", (DeviceModelCommunicationService.CommunicationContext.RefreshType)1)]
        [ProcessClassAttributes]
        [DeviceParameterWritable(
            "AC_NODE_COUPLER_ERROR",
            ImplicitReadAfterWrite = true)]
        [NodeItemApplicable(AdmCapabilities.AdmCouplerDiag, "^.^.IsListEntryValid")]
        public AlarmConfigLabeledOnline AlarmConfig;

        #endregion

    }
}
