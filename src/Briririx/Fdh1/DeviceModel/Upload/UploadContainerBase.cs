/*
 * Base container for uploading device FRAM data. It holds the uploaded directory list and its
 * availability flag, upload, delete and cancel commands, and a progress status container for the
 * running command.
 */
using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.DataTypes.Fdh1;

namespace Briririx.Fdh1.DeviceModel.Upload
{
	public class UploadContainerBase : DataObjectContainerBase
	{
		#region FRAM Data
        [VirtualDeviceParameter]
        [NoConstraints]
        public GenericListDataObject<Fdh1UploadDirectoryItem> FramData;

        [VirtualDeviceParameter]
        [NoConstraints]
        public BooleanDataObject FramDataAvailable;

        /// <summary>
        /// Starts not writable; RefreshDAWritable is re-run whenever the connection state fires, so
        /// this command's writability follows the connection.
        /// </summary>
        [CallContainerFunction("RefreshDAWritable", new[] { "$.CommunicationInformation.ConnectionState" }, CalculateWhenDataObjectFires = true, Usage = EConstraintDependencyUsage.Listen)]
        [DAWritable(Initial = false)]
        [NoConstraints]
        public CommandDataObject UploadFramData;

        [DAWritable(Initial = false)]
        [NoConstraints]
        [CallContainerFunction("RefreshDAWritable", new[] { "$.CommunicationInformation.ConnectionState" }, CalculateWhenDataObjectFires = true, Usage = EConstraintDependencyUsage.Listen)]
        public CommandDataObject DeleteFramData;

        /// <summary>
        /// Unlike upload and delete, this command has no initial-false setting and no
        /// connection-state dependency.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        public CommandDataObject CancelCommand;
		#endregion
		#region Command Progress

        /// <summary>
        /// Progress status container for the running command.
        /// </summary>
        public ProgessStatusCommandContainer CommandStatus;
		#endregion
	}
}
