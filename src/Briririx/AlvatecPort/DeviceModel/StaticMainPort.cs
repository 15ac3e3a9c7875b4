using System.Collections;
using System.Collections.Generic;
using Briririx.DataTypes.ZenraFen;
using Briririx.DataTypes.AlvatecPort;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Components.FFDMComm.Transactions;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Services.ProtocolSpecific.FF;
using sw = PrireLin.Frameworks.BaseModules.DeviceModelStaticMainPortBase;

namespace Briririx.AlvatecPort.DeviceModel
{
    [RequiredService("Licensing", typeof(PrireLin.Services.Application.Licensing.LicensingService.ILicensingServer))]
    [DynamicRequiredService("ParametersAdapter", typeof(PrireLin.Services.Application.StartStopServerService.IStartStopServerServer))]
    [DynamicRequiredService("Communication", typeof(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer))]
    [RequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
    [RequiredService("Licensing", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
    [RequiredService("FunctionManager", typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
    [DynamicRequiredService("Communication", typeof(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceParameterMonitoringServer))]
    [RequiredService("HostData", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
    [DynamicRequiredService("PassthroughCommunication", typeof(PrireLin.Services.Application.Communication.DeviceModelCommunicationService.IDeviceModelCommunicationServer))]
    [RequiredService("FunctionManager", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
    public class StaticMainPort : sw
    {
        #region Construction

        bool _lastDeviceIdentError = false;

        public StaticMainPort()
            : base(typeof(AlvatecPortOnlineDeviceModel))
        {
        }

        public AlvatecPortOfflineDeviceModel Dataset
        {
            get { return base.Dataset as AlvatecPortOfflineDeviceModel; }
        }

        public new AlvatecPortOnlineDeviceModel OnlineDeviceModel
        {
            get { return base.OnlineDeviceModel as AlvatecPortOnlineDeviceModel; }
        }

        protected override void Initialize()
        {
            ModuleDatasetManager.PersistenceManager.PreCoDIAPersistenceLoadEvent += new DataObjectPersistenceManager.PreCoDIAPersistenceLoader(LoadPreCoDIAPersistence);
        }

        protected override void InitializeServicesRequest(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices)
        {
            base.InitializeServicesResponse();
        }

        void LoadPreCoDIAPersistence(byte[] data, int encodingVersion, int encodingFormat)
        {
            Persistence.AlvatecPort1PersistenceLoader.SetPersistentDataFromADM1(Dataset, data);
        }

        #endregion

        #region Services

        [SequenceImplementation]
        protected override void Sequence_ActivateOnlineServices(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, delegate
            {
            // The block index offsets come from module configuration. They must be set here for
            // the online blocks and in SetOfflineSessionContext for the offline ones, so that both
            // address the same indices.
            OnlineDeviceModel.ResourceBlock.SetContext("FFBlockIndexOffset", new U32Value(GetUInt32ConfigAttribute("RESBStartIndex")));
            OnlineDeviceModel.TransducerBlockIO.SetContext("FFBlockIndexOffset", new U32Value(GetUInt32ConfigAttribute("IOTBStartIndex")));
            });
        }

        [SequenceImplementation]
        protected override void Sequence_DeactivateOnlineServices(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, delegate { });
        }

        [SequenceImplementation]
        protected override void Sequence_ActivateOfflineServices(SequenceContext context)
        {
            SetOfflineSessionContext(Dataset);
        }

        [SequenceImplementation]
        protected override void Sequence_DeactivateOfflineServices(SequenceContext context)
        {
        }

        [SequenceImplementation]
        protected override void Sequence_ActivateModule(SequenceContext context)
        {
            if (ModuleConfig.Contains("RegistryOverridePath"))
            {
                string path = GetConfigAttribute("RegistryOverridePath");

                // OpenSubKey returns null when the key does not exist under HKEY_CURRENT_USER. The
                // dataset value is then kept as it is.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path);
                if (key != null)
                {
                    string strRegistrySetting = Dataset.AddressInformation.ComPort.Value;
                    // The current dataset value is passed as the default, so a missing PortAddress
                    // value compares equal and causes no change. A value that is present but not a
                    // string yields null through the "as" cast.
                    string strCurrentComPort = key.GetValue("PortAddress", strRegistrySetting) as string;
                    if (strCurrentComPort != strRegistrySetting)
                    {
                        Log.Warn(this, "Read port name from registry: " + strCurrentComPort);

                        // Dirty notification is suspended so that taking over the registry port
                        // does not mark the dataset as modified. It must be re-enabled on every
                        // path, so an exception between these calls would leave it disabled.
                        ModuleDatasetManager.PersistenceManager.DisableDirtyNotification();

                        Dataset.AddressInformation.ComPort.Value = strCurrentComPort;

                        ModuleDatasetManager.PersistenceManager.EnableDirtyNotification();
                    }

                    key.Close();
                }
            }
        }

        [SequenceImplementation]
        protected override void Sequence_DeactivateModule(SequenceContext context)
        {
        }

        #endregion
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                // Unsubscribes the handler registered in Initialize. This is done only once and
                // only when disposing, which is guarded by _disposed.
                ModuleDatasetManager.PersistenceManager.PreCoDIAPersistenceLoadEvent -= new DataObjectPersistenceManager.PreCoDIAPersistenceLoader(LoadPreCoDIAPersistence);
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Set context information in offline session.
        /// </summary>
        /// <param name="session"></param>
        public void SetOfflineSessionContext(AlvatecPortOfflineDeviceModel session)
        {
            session.ResourceBlock.SetContext("FFBlockIndexOffset", new U32Value(GetUInt32ConfigAttribute("RESBStartIndex")));
            session.TransducerBlockIO.SetContext("FFBlockIndexOffset", new U32Value(GetUInt32ConfigAttribute("IOTBStartIndex")));
        }
        #endregion

        #region Offline/Online handling

        protected override bool HasOfflineDatasetChangedSinceLastUpDownload(IDataObjectBase changedDataobject)
        {
            // Ignore changes of the tag
            if (changedDataobject == Dataset.AddressInformation.TAG) return false;

            return true;
        }

        public override void CopyCommunicationSettingsFromOfflineToOnlineDeviceModel()
        {
            var portNameOffline = Dataset.AddressInformation.ComPort;
            var portNameOnline = OnlineDeviceModel.AddressInformation.ComPort;

            portNameOnline.Value = portNameOffline.Value;
            // the device identification reads the online resource block before the online
            // services (which set the block index offsets) are activated
            OnlineDeviceModel.ResourceBlock.SetContext("FFBlockIndexOffset", new U32Value(GetUInt32ConfigAttribute("RESBStartIndex")));
            var address = new PortAddress(portNameOffline.Value);

            // Only a virtual port address is classified here. Every other address is set to
            // Unknown and later refined by device identification.
            if (address.PortType == PortAddress.EnumPortType.VIRTUAL)
            {
                OnlineDeviceModel.AddressInformation.PortType.Value = AlvatecPortTypeEnum.Virtual;
                return;
            }
            OnlineDeviceModel.AddressInformation.PortType.Value = AlvatecPortTypeEnum.Unknown;
        }

        #endregion

        #region Device Identification

        /// <summary>
        /// Description: Check whether the device data changed since the last up- or download by comparing the ST_REV values
        /// of the device with the stored ones. Reports the node as offline when no connection is established.
        /// </summary>
        /// <param name="context">The device model instance on which the sequence is executed</param>
        [SequenceImplementation]
        protected override void Sequence_IsDeviceDataChanged(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_IsDeviceDataChanged_Steps(context));
        }

        /// <summary>The sequence's body: it goes on after each wait once the answer is there.</summary>
        private IEnumerable Sequence_IsDeviceDataChanged_Steps(SequenceContext context)
        {
            EDeviceDataState deviceDataChanged;

            // ST_REVs are read only while the connection is online. A failed read, like an offline
            // connection, is reported as NodeOffline with a successful sequence result rather than
            // as an error.
            if (Dataset.CommunicationInformation.ConnectionState.Value == EConnectionState.Online)
            {
                Sequence_ReadAllSTREVs(context.NewChild());
                yield return context.WaitForResponse();

                if (context.ExecutionResult.IsSuccessful())
                {
                    // The comparison is done by the static helper of the ZenraFen device model, using
                    // the same online/stored ST_REV pairs that Sequence_UpDownloadSuccessful
                    // fills.
                    deviceDataChanged = Briririx.ZenraFen.DeviceModel.StaticMainPort.IsDeviceDataChangedInternal(Get_ST_REV_Table());
                    context.SetSequenceResult(CoDIAException.Success, deviceDataChanged);
                    yield break;
                }
            }

            context.SetSequenceResult(CoDIAException.Success, EDeviceDataState.NodeOffline);
        }

        /// <summary>
        /// State diagram: DeviceIdentification
        /// Textual description: The online device model reads manufacturer identification, device type and 
        /// device revision from the device and compares these with expected values. Afterwards the device mode
        /// and write lock are read and, if the device allows it, the ALVATEC mode settings are prepared.
        /// </summary>
        /// <param name="context">The device model instance on which the sequence is executed</param>
        /// <param name="explicitComm">Handle to execute FF explicit transactions</param>
        /// <param name="numberOfOpenConnections">Number of open connections to execute explicit communication</param>
        /// <param name="parameters">the open request parameters</param>
        [SequenceImplementation]
        public override void Sequence_DeviceIdentification(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_DeviceIdentification_Steps(context, explicitComm, numberOfOpenConnections, parameters));
        }

        /// <summary>The sequence's body: it goes on after each wait once the answer is there.</summary>
        private IEnumerable Sequence_DeviceIdentification_Steps(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            FFCommunicationException fieldbusError = null;
            IDataObjectBase[] dataObjects, dataObjectsOut;
            CoDIAException deviceRetVal;

            // When open parameters are given, identification is skipped and the sequence returns
            // without setting a result.
            if (parameters != null)
            {
                yield break;
            }

            // Starts as the failure result and becomes Success only once every identification
            // check has passed. So any early mismatch or read error falls through to the failure
            // handling below.
            deviceRetVal = new DeviceModelCommunicationManager.DeviceIdentificationFailedException();
            // MANUFAC_ID is marked as allowed to fail for this read only, so a device that does
            // not answer is treated as a normal mismatch. The flag is reset right after the read
            // so later reads of the same object are not affected.
            OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.MANUFAC_ID.SetContextEntry("MayFail", true);
            explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.MANUFAC_ID);
            yield return context.WaitForResponse();

            OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.MANUFAC_ID.SetContextEntry("MayFail", false);

            // request device type, revision and serial number if the manufacturer id was read and matches
            if (context.ExecutionResult.IsSuccessful() && (OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.MANUFAC_ID.Value == 0x502B46u))
            {
                dataObjects = new IDataObjectBase[]{
                    OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.DEV_TYPE,
                    OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.DEV_REV,
                    OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.SERIAL_NUMBER };

                explicitComm.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, dataObjects);
                yield return context.WaitForResponse();

                // compare read values against expected values
                if (context.ExecutionResult.IsSuccessful() &&
                    (OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.DEV_TYPE.Value == 5) &&
                    (OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.DEV_REV.Value >= 1))
                {
                    // when data is read successfully, read also device mode and write lock information
                    dataObjectsOut = new IDataObjectBase[]{
                        OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.ADM_MODE,
                        OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK};

                    explicitComm.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, dataObjectsOut);
                    yield return context.WaitForResponse();

                    if (context.ExecutionResult.IsSuccessful())
                    {
                        // only if device mode writeable, allow prepare ALVATEC mode
                        if ((OnlineDeviceModel.ResourceBlock.DgwResourceBlockParameters.ADM_MODE.Value == AdmModeEnum.Service) &&
                            (OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value == EResourceWriteLock.Unlocked))
                        {
                            OnlineDeviceModel.Sequence_PrepareAlvatecModeSettings(context.NewChild(), explicitComm);
                            yield return context.WaitForResponse();
                        }

                        // Set to Standard whenever the mode and write-lock read succeeds, whether
                        // or not the ALVATEC mode settings were prepared.
                        OnlineDeviceModel.AddressInformation.PortType.Value = AlvatecPortTypeEnum.Standard;
                    }

                    // Success is reported once manufacturer, type and revision match, even if the
                    // mode or write-lock read failed. In that case the port type is left
                    // unchanged.
                    deviceRetVal = CoDIAException.Success;
                    _lastDeviceIdentError = false;
                }
            }

            if (deviceRetVal != CoDIAException.Success)
            {
                fieldbusError = context.ExecutionResult.Result.ResponseCode as FFCommunicationException;
                // An FF error code of -2 on the failed identification sets the port type to COM
                // instead of leaving it unchanged.
                if (fieldbusError != null && fieldbusError.ErrorCode == -2)
                {
                    OnlineDeviceModel.AddressInformation.PortType.Value = AlvatecPortTypeEnum.COM;
                }

                // The error box is shown only on the first failure after a success or after start.
                // Repeated failed identifications stay silent until one succeeds and clears the
                // flag again.
                if (!_lastDeviceIdentError)
                {
                    MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier,
                        new LocalizedStringValue("AlvatecPort.DeviceModel.Strings", "ErrorIdentifyingDeviceTitle", "562db1b9-df45-4670-9f72-4fe660358e40", "Error identifying device", "Title of error message box stating that device identification failed (product type)"),
                        new LocalizedStringValue("AlvatecPort.DeviceModel.Strings", "DeviceIdent.WrongProduct", "00000000-0003-0000-002C-000000000001", "The detected product is not supported by this application. Expected ZENRAFEN.", "Error message of device model when manufacturer id, device type and device revision is not supported."));
                    yield return context.WaitForResponse();
                }

                _lastDeviceIdentError = true;
            }

            context.SetSequenceResult(deviceRetVal);
        }

        #endregion

        #region ST_REV Handling
        //  These methods read all online ST_REV values and save them to the offline blocks.
        //  This is important so the plugin can compare them to actual online values and be able to tell if a download
        //  is needed (because the offline dataset has changed).

        public Dictionary<U16DataObject, U16DataObject> Get_ST_REV_Table()
        {
            // The key is the online ST_REV read from the device and the value is the offline copy
            // stored at the last up- or download. Both this method's callers rely on that
            // direction.
            var dataObjectsIn = new Dictionary<U16DataObject, U16DataObject>();
            dataObjectsIn.Add(OnlineDeviceModel.ResourceBlock.ST_REV, Dataset.ResourceBlock.Last_UpDownload_ST_REV);
            dataObjectsIn.Add(OnlineDeviceModel.TransducerBlockIO.ST_REV, Dataset.TransducerBlockIO.Last_UpDownload_ST_REV);
            return dataObjectsIn;
        }

        [SequenceImplementation]
        public void Sequence_ReadAllSTREVs(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadAllSTREVs_Steps(context));
        }

        /// <summary>The sequence's body: it goes on after each wait once the answer is there.</summary>
        private IEnumerable Sequence_ReadAllSTREVs_Steps(SequenceContext context)
        {
            U16DataObject[] dataObjectsOut;
            Dictionary<U16DataObject, U16DataObject> dataObjectsIn;

            dataObjectsIn = Get_ST_REV_Table();
            dataObjectsOut = new U16DataObject[dataObjectsIn.Count];
            // Only the online keys are read from the device. The stored values are compared or
            // overwritten afterwards by the callers.
            dataObjectsIn.Keys.CopyTo(dataObjectsOut, 0);

            ExplicitDataObjectCommunicationServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, dataObjectsOut);
            yield return context.WaitForResponse();

            // Asserts that the child sequence returned a ReadMultipleDataObjectsResponse, so
            // callers can rely on the response type when checking the result.
            DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse));
        }

        /// <summary>
        /// Description: After a successful up or download, store the ST_REV values read from the device
        /// and the serial number of the device in the offline dataset.
        /// <param name="session">the online session the serial number is taken from</param>
        /// </summary>
        [SequenceImplementation]
        public void Sequence_UpDownloadSuccessful(SequenceContext context, AlvatecPortOnlineSession session)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_UpDownloadSuccessful_Steps(context, session));
        }

        /// <summary>The sequence's body: it goes on after each wait once the answer is there.</summary>
        private IEnumerable Sequence_UpDownloadSuccessful_Steps(SequenceContext context, AlvatecPortOnlineSession session)
        {
            Sequence_ReadAllSTREVs(context.NewChild());
            yield return context.WaitForResponse();

            if (context.ExecutionResult.IsSuccessful())
            {
                foreach (KeyValuePair<U16DataObject, U16DataObject> pair in Get_ST_REV_Table())
                {
                    // Copies each online ST_REV into its stored offline counterpart. After this,
                    // the next IsDeviceDataChanged compares against the values from this transfer.
                    pair.Value.Value = pair.Key.Value;
                }

                // The serial number is taken from the given online session. It is stored only when
                // the ST_REV read succeeded, so ST_REVs and serial stay consistent.
                Dataset.OnlineOfflineDatasetSync.LastUpDownloadSerial.Value = session.ResourceBlock.FFResourceBlockParameters.SERIAL_NUMBER.Value;
            }
        }


        #endregion
        #region Request Parameters Handling

        /// <summary>
        /// Support optional parameters for user communication of Modbus.
        /// </summary>
        /// <param name="originalParameters">Original parameters to transform.</param>
        /// <returns>Transformed parameters.</returns>
        public override DeviceModelCommunicationOpenRequestParameters GetOpenRequestParameters(OpenRequestParameters originalParameters)
        {
            if (originalParameters != null)
            {
                var modbusOpenRequestParameters = originalParameters as ModbusOpenRequestParameters;
                // Non-null parameters must be Modbus open parameters. Any other type fails this
                // contract check instead of being ignored.
                DbC.RequireParameterNotNull(this, modbusOpenRequestParameters != null);
                var parameters = new ContextDictionary(OnlineDeviceModel.Context);
                parameters["Adm.ModbusAddress"] = new U8Value(modbusOpenRequestParameters.ModbusAddress);
                parameters["Adm.ModbusConnectType"] = new U32Value(modbusOpenRequestParameters.ConnectType);
                return new PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationOpenRequestParameters(parameters);
            }

            var defaultParameters = new ContextDictionary(OnlineDeviceModel.Context);
            // Without explicit parameters only the connect type 64 is set, and no Modbus address
            // is put into the context.
            defaultParameters["Adm.ModbusConnectType"] = new U32Value(64u);
            return new PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationOpenRequestParameters(defaultParameters);
        }

        /// <summary>
        /// Support optional parameters for user communication of Modbus.
        /// </summary>
        /// <param name="originalParameters">Original parameters to transform.</param>
        /// <param name="handle"> Connection handle </param>
        /// <returns>Transformed parameters.</returns>
        public override DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(CloseRequestParameters originalParameters, ConnectionHandle handle)
        {
            if (originalParameters != null)
            {
                var modbusCloseRequestParameters = originalParameters as ModbusCloseRequestParameters;
                DbC.RequireParameterNotNull(this, modbusCloseRequestParameters != null);
                var parameters = new ContextDictionary(OnlineDeviceModel.Context);
                // Only the address is passed on close. The connect type is set only in the default
                // branch below.
                parameters["Adm.ModbusAddress"] = new U8Value(modbusCloseRequestParameters.ModbusAddress);
                return new PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationCloseRequestParameters(parameters);
            }

            var defaultParameters = new ContextDictionary(OnlineDeviceModel.Context);
            defaultParameters["Adm.ModbusConnectType"] = new U32Value(64u);
            return new PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationCloseRequestParameters(defaultParameters);
        }

        /// <summary>
        /// Support optional parameters for user communication of Modbus.
        /// </summary>
        /// <param name="originalOpenParameters">Original open parameters.</param>
        /// <param name="handle"> Connection handle </param>
        /// <returns>Transformed parameters.</returns>
        public override DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(OpenRequestParameters originalOpenParameters, ConnectionHandle handle)
        {
            if (originalOpenParameters != null)
            {
                var modbusOpenRequestParameters = originalOpenParameters as ModbusOpenRequestParameters;
                // Non-null open parameters must be Modbus open parameters, the same as for the
                // open request. Their address is reused for closing.
                DbC.RequireParameterNotNull(this, modbusOpenRequestParameters != null);
                var parameters = new ContextDictionary(OnlineDeviceModel.Context);
                parameters["Adm.ModbusAddress"] = new U8Value(modbusOpenRequestParameters.ModbusAddress);
                return new PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationCloseRequestParameters(parameters);
            }

            var defaultParameters = new ContextDictionary(OnlineDeviceModel.Context);
            defaultParameters["Adm.ModbusConnectType"] = new U32Value(64u);
            return new PrireLin.Services.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationCloseRequestParameters(defaultParameters);
        }

        #endregion

        #region Transaction Handling
        /// <summary>
        /// Description: Creates new Modbus transaction requests addressed to the COM port of the online device model.
        /// </summary>
        public override TransactionRequestBase[] TransformTransactionRequests(TransactionRequestBase[] transactions, ConnectionHandle handle)
        {
            // Take the selected COM port from the online database
            var com = OnlineDeviceModel.AddressInformation.ComPort.Value;
            // Every entry must be a ModbusTransactionRequest. Each one is rebuilt with the online
            // COM port, while the protocol item and the MayFail flag are kept as they were.
            DbC.Assert(this, transactions != null, "No transactions for transformation available");

            var transported = new TransactionRequestBase[transactions.Length];
            for (int i = 0; i < transactions.Length; i++)
            {
                var modbus_transaction = transactions[i] as ModbusTransactionRequest;
                DbC.Assert(this, modbus_transaction != null, "TransactionRequestBase has wrong type");

                // The result array has the same length and order as the input, so responses can be
                // matched by index.
                transported[i] = new ModbusTransactionRequest(com, modbus_transaction.ModbusProtocolItem, modbus_transaction.MayFail);
            }
            return transported;
        }

        #region Request Endpoint Handling
        /// <summary>
        /// Description: Saves COM port from dataset, which is then used for consequent transactions to fill in the context entry.
        /// </summary>
        public override DeviceParameterDescription[] TransformReadDeviceParametersRequest(DeviceParameterDescription[] transactions, ConnectionHandle handle)
        {
            // Detect the selected COM port from the online database and store it
            // in the context of the transaction.
            var com = OnlineDeviceModel.AddressInformation.ComPort.VariantValue;
            foreach (var transaction in transactions)
            {
                // The same COM port value is written into every description's context. The array
                // itself is returned rather than a copy.
                transaction.Context["AlvatecPort.ComPort"] = com;
            }
            return transactions;
        }

        /// <summary>
        /// Description: Saves COM port from dataset, which is then used for consequent transactions to fill in the context entry.
        /// </summary>
        public override DeviceParameterValue[] TransformWriteDeviceParametersRequest(DeviceParameterValue[] transactions, ConnectionHandle handle)
        {
            // Detect the selected COM port from the online database and store it
            // in the context of the transaction.
            var com = OnlineDeviceModel.AddressInformation.ComPort.VariantValue;
            foreach (var transaction in transactions)
            {
                // Tags each write with the online COM port, the same way as for reads.
                transaction.Context["AlvatecPort.ComPort"] = com;
            }
            return transactions;
        }
        #endregion
        #endregion
    }
}
