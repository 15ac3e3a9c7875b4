/*
 * Base for offline ALVATEC device models. It declares containers for online commands,
 * communication settings and device information, plus a CurrentAlvatecConfig field. Each subclass
 * must supply the topology container.
 */
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.Shared.DataObjects;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Alvatec.DeviceModel.Structure
{
    public abstract class AlvatecOfflineDeviceModelBase : OfflineDeviceModelBase
    {
        public AlvatecOnlineCommandsContainer OnlineCommands;
        public AlvatecDataObjectContainer CommSettings;

        public AlvatecDeviceInformationContainer AlvatecDeviceInformation;
        
        /// <summary>
        /// Holds the config last read from the unit; it is argument 0 of AlvatecIsUpToDateDependency.
        /// </summary>
        [NoConstraints]
        public AlvatecConfigObject CurrentAlvatecConfig;

        public abstract IAlvatecTopology TopologyContainer { get; }
    }
}
