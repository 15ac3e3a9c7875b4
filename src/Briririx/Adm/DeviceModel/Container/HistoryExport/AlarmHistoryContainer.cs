/*
 * Holds the virtual alarm history list used for history export, next to a fixed array of ten
 * communication containers.
 */
using System.ComponentModel;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Communication;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;


namespace Briririx.Adm.DeviceModel.Container.HistoryExport
{
    /// <summary>
    /// Container that contains the virtual device parameters for history export
    /// </summary>
    public class AlarmHistoryContainer :
        DataObjectContainerBase
    {
        /// <summary>
        /// Carries no device parameter name, unlike the DeviceParameter fields of the other
        /// containers.
        /// </summary>
        [VirtualDeviceParameter]
        [NoConstraints]
        public GenericListDataObject<AlarmHistorySessionItem> AlarmHistoryList;

        /// <summary>
        /// The attribute sizes this array at ten elements, so code indexing it must stay within 0
        /// to 9.
        /// </summary>
        [DataObjectContainerArray(10)]
        public AlarmHistoryCommunicationContainer[] Communication;

    }
}
