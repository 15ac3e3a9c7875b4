using System;
using System.Diagnostics;
using System.Resources;
using System.Text;

using Briririx.Fdh1.DeviceModel.MeiHelper;
using Briririx.Fdh1.DeviceModel.Licensing;
using Briririx.Fdh1.DeviceModel.Offline;
using Briririx.Fdh1.DeviceModel.Online;
using Briririx.Services.CommonLibrary;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using Briririx.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using CommunicationEventArgs = PrireLin.Frameworks.DataObjects.Communication.CommunicationEventArgs;

namespace Briririx.Fdh1.DeviceModel
{
    [DynamicRequiredService("ParametersAdapter", typeof( PrireLin.Services.Application.StartStopServerService.IStartStopServerServer ) )]
    [RequiredService("Licensing", typeof(PrireLin.Services.Application.Licensing.LicensingService.ILicensingServer))]
    [DynamicRequiredService("PassthroughCommunication", typeof(IDeviceModelCommunicationServer))]
    [RequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
    [RequiredService("FunctionManager", typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
    [DynamicRequiredService("Communication", typeof(IDeviceModelCommunicationServer))] //Only for PremiumDeviceModels
    [DynamicRequiredService("Communication", typeof(IDeviceParameterMonitoringServer))] //Only for PremiumDeviceModels
    [RequiredService("FunctionManager", typeof(IBaseSubscriptionServer))]
    [RequiredService("Licensing", typeof(IBaseSubscriptionServer))]
    [RequiredService("HostData", typeof(IBaseSubscriptionServer))]
	public class StaticMainPort 
		: DeviceModelStaticMainPortBase
	{
        #region Own code
        #region connection / parameter / channel / variable management
        /// <summary>
        /// Holds the last call that threw a DCT certificate exception.
        /// </summary>
        private ELastDeviceIdentError _lastDeviceIdentError = ELastDeviceIdentError.None;
        
        protected enum ELastDeviceIdentError
        {
            None,
            ReadError,
            DeviceType,
            DeviceRevision,
            DeviceLongRunningFunction,
            ConnectDisconnectActiveClientWrite,
            WriteFieldbusType
        }

        
        // Device Mappings from Briririx.DeviceModel
        
        public readonly Fdh1GeneralMeiHelper.DeviceMapping DeviceMapping;

        public readonly Fdh1GeneralMeiHelper.OosLimits OosLimits;

        private LicenseManagement _licenseManagement = null;

        public LicenseManagement LicenseManagement
        {
            get
            {
                return _licenseManagement;
            }
        }

        /// <summary>
        /// Instantiates the device model.
        /// </summary>
        public StaticMainPort()
            : base(typeof(Fdh1SystemOnlineDeviceModel))
        {
            DeviceMapping = new Fdh1GeneralMeiHelper.DeviceMapping();
            OosLimits = new Fdh1GeneralMeiHelper.OosLimits();
            // Each disconnect indication starts a fresh disconnect sequence with its own context.
            // Nothing here waits for it or checks its result.
            DisconnectedIndication += delegate
            {
                SequenceContext context = new SequenceContext(SequenceDomain);
                context.ContextInformation.SequenceFunction = Sequence_Disconnect;
                CoRoutine.ExecuteSequence(context, new object[0]);
            };
        }
        
        public IDeviceModelCommunicationServer DeviceModelCommunicationServer { get; private set; }

        /// <summary>
        /// Gets the actual offline dataset.
        /// </summary>
        public Fdh1SystemOfflineDeviceModel Dataset
        {
            get
            {
                return base.Dataset as Fdh1SystemOfflineDeviceModel;
            }
        }

        /// <summary>
        /// Gets the actual online dataset.
        /// </summary>
        public Fdh1SystemOnlineDeviceModel OnlineDeviceModel
        {
            get
            {
                return base.OnlineDeviceModel as Fdh1SystemOnlineDeviceModel;
            }
        }
        
        
        /// <summary>
        /// Overide System call when a dataset was received.
        /// </summary>
        public override void OnPersistenceSet()
        {
            base.OnPersistenceSet();
            // Set content of Device-DD
            Fdh1SystemOfflineDeviceModel dataset = Dataset;
            // This runs after the base has set up persistence, so the help file name is applied to
            // the dataset that was just received. It overwrites any stored value.
            dataset.EnvironmentInformation.HelpFileName.Value = new LocalizedStringValue(new UnlocalizedString("tdoct3787_eng.pdf"));
        }

        public override void Sequence_DeviceIdentification(SequenceContext context, PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            if (context == null) context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_DeviceIdentification_Proxy;
            CoRoutine.ExecuteSequence(context, new object[] { explicitComm, numberOfOpenConnections, parameters });
        }

        [SequenceImplementationFound]
        private void Sequence_DeviceIdentification_Proxy(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_DeviceIdentification_Impl(context, (PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer)sequenceParameters[0], (int)sequenceParameters[1], (OpenRequestParameters)sequenceParameters[2]);
        }

        [SequenceImplementation]
        private void Sequence_DeviceIdentification_Impl(SequenceContext context, PrireLin.Frameworks.DataObjects.Communication.IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            // A negative position means the sequence was never started. Any position above one
            // means it already ran to completion: its one wait is for the identification's reads.
            if( context.ExecutionPosition < 0 ) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if( context.ExecutionPosition > 1 ) throw new ExecutionFinishedException();
            if (context.ExecutionPosition == 0)
            {
                // The last identification error is cleared before each attempt, so a stale error from
                // an earlier run is not reported.
                _lastDeviceIdentError = ELastDeviceIdentError.None;
                if( CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context) ) Debugger.Break();
                // Call device identification request: the FDH-1's identification, its tag and the
                // layouts its answers follow (device mapping, OOS limits), and the licence key it holds.
                explicitComm.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), 0,
                    OnlineDeviceModel.DeviceIdentification.VENDOR_NAME, OnlineDeviceModel.DeviceIdentification.PRODUCT_CODE,
                    OnlineDeviceModel.DeviceIdentification.SW_REVISION, OnlineDeviceModel.DeviceIdentification.PROTOCOL_REVISION,
                    OnlineDeviceModel.DeviceIdentification.SERIAL_NUMBER, OnlineDeviceModel.DEVICE_TAG,
                    OnlineDeviceModel.DEVICE_MAPPING, OnlineDeviceModel.OOS_LIMITS, OnlineDeviceModel.LICENSING_DATA);
                context.Yield(); // here we wait until an device identification event occurs
                if (context.WaitForResponse(1)) return;
                context.BreakAfterYield = true;
            }
            if (!context.ExecutionResult.IsSuccessful())
            {
                _lastDeviceIdentError = ELastDeviceIdentError.ReadError;
                context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode);
            }
            else
            {
                Fdh1GeneralMeiHelper.Parse_DEVICEMAPPING(DeviceMapping, Fdh1GeneralMeiHelper.CreateReader(OnlineDeviceModel.DEVICE_MAPPING.Value));
                Fdh1GeneralMeiHelper.Parse_OOS_LIMITS(OosLimits, Fdh1GeneralMeiHelper.CreateReader(OnlineDeviceModel.OOS_LIMITS.Value));
                base.Sequence_DeviceIdentification(context, explicitComm, numberOfOpenConnections, parameters);
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private static void CheckOosLimits(LocalizedString label, double offline, double online)
        {
            // Offline and online limits count as equal within 1e-6. For example, 4.0000005 and 4.0
            // pass, but 4.00001 and 4.0 fail.
            if (Math.Abs(offline - online) > 0.000001)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Oos-limits for {0} not equal - Offline: {1} / Online: {2}", label, offline, online);
                // A mismatch is reported through the design-by-contract failure channel instead of
                // an exception thrown to the caller.
                DbC.Fail(typeof(StaticMainPort), sb.ToString());
            }
        }

        /// <summary>
        /// Is invoked when offline and online device model is up / downloaded
        /// </summary>
        /// <returns>true, if online model is consistent to offline model</returns>
        /// <remarks>Gateway compatibility: Offline version may be different, but not affect any device data</remarks>
        protected override bool IsOfflineDatasetChanged()
        {
            // Always reporting false means an up- or download never marks the offline dataset as
            // changed, even when the offline version differs.
            return false;
        }

        /// <summary>
        /// Is called during the upload/download process for writeable DataObjects
        /// </summary>
        /// <param name="changedDataobject">Contains the DataObject that contains changed device values</param>
        /// <returns>True, if DataObject has to be marked changed</returns>
        protected override bool HasOfflineDatasetChangedSinceLastUpDownload(IDataObjectBase changedDataobject)
        {
            // No data object is ever marked changed during up- or download, whatever values it
            // carries.
            return false;
        }


        protected override void DeviceDataObjectsWritten(object sender, PrireLin.Frameworks.DataObjects.Communication.DataObjectsWrittenEventArgs e)
        {
        }

        #endregion
        #endregion Own code

        /// <summary>
        /// Sequence_IsDeviceDataChanged called by StaticMainPortBase during upload/download process
        /// </summary>
        /// <returns>EDeviceDataState.Changed will mark the device as changed</returns>
        protected override void Sequence_IsDeviceDataChanged(SequenceContext context)
        {
            context.ContextInformation.SequenceFunction = Sequence_IsDeviceDataChanged_Impl;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementation]
        [SequenceImplementationFound]
        private void Sequence_IsDeviceDataChanged_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            object[] os;
            if (context.ExecutionPosition != 0) {
                // This pops the state saved for a resumed run so the stack stays balanced, even
                // though the value is not used afterwards.
                os = (object[])context.PopObject();
            }
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // The result is always NotChanged, which is consistent with the two overrides above
            // that report no offline change.
            context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, DeviceModelStaticMainPortBase.EDeviceDataState.NotChanged);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        #region device application module callbacks (GUI controls, services, etc.)
        /// <summary>
        /// This method is called at initialization even before panels were created.
        /// </summary>
        protected override void Initialize()
        {}

        /// <summary>
        /// This method is called after the services were created.
        /// </summary>
        /// <param name="requiredServices">The required services of the module.</param>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            // The communication server is created here, before InitializeServicesResponse is
            // called, so it exists once the framework continues.
            DeviceModelCommunicationServer = GetMergingDeviceModelParentCommunication(new PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.DeviceModelCommunicationClient());
            // LicensingServer and MessagingServer must be available at this point.
            // LicenseManagement stays null until this method runs, and the activation sequences
            // depend on it.
            _licenseManagement = new LicenseManagement(this, LicensingServer, MessagingServer);
            // even if it is empty,you need to call!
            InitializeServicesResponse();
        }

        /// <summary>
        /// This sequence is called when the device has finished device identification.
        /// 
        /// Can be used to communicate with the device when it is ready for data access.
        /// For a too early call, the sequence context will be filled with failure state information.
        /// </summary>
        protected override void Sequence_ActivateModule(SequenceContext context)
        {
            if (context == null) context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_ActivateModule_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateModule_Proxy(SequenceContext context)
        {
            Sequence_ActivateModule_Impl(context);
        }

        [SequenceImplementation]
        private void Sequence_ActivateModule_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
            if( context.ExecutionPosition != 0 ) {
                
            }
            if (context.ExecutionPosition > 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if( BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context) ) Debugger.Break();

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }


        /// <summary>
        /// This sequence is called when the device has finished device identification and a device is found.
        /// 
        /// Can be used to communicate with the device when it is ready for data access.
        /// For a too early call, the sequence context will be filled with failure state information.
        /// </summary>
        protected override void Sequence_DeactivateModule(SequenceContext context)
        {
            if (context == null) context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_DeactivateModule_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateModule_Proxy(SequenceContext context)
        {
            Sequence_DeactivateModule_Impl(context);
        }

        [SequenceImplementation]
        private void Sequence_DeactivateModule_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {

            }
            if (context.ExecutionPosition > 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// This sequence is called when module can subscribe owned services
        /// for a parent service, which is providing a communication channel, because
        /// a device was found.
        /// </summary>
        protected override void Sequence_ActivateOnlineServices(SequenceContext context)
        {
            if (context == null) context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_ActivateOnlineServices_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateOnlineServices_Proxy(SequenceContext context)
        {
            Sequence_ActivateOnlineServices_Impl(context);
        }

        [SequenceImplementation]
        private void Sequence_ActivateOnlineServices_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;

            // Get stored initial data for variables
            
            string b64Array;
            WriteRequestData[] request;
            WriteRequestData wrd;
            string rev;

            // This is the resume path of the coroutine pattern. Saved locals are restored in
            // reverse of the order they were pushed, and the count and order must match any pushes
            // made for this sequence.
            if (context.ExecutionPosition != 0)  {
                int index = (int)context.PopObject();
                WriteRequestData[] requestCopy = (WriteRequestData[])context.PopObject();
                rev = (string)context.PopObject();
                wrd = (WriteRequestData)context.PopObject();
                request = (WriteRequestData[])context.PopObject();
                b64Array = (string)context.PopObject();
                
            }
            if (context.ExecutionPosition > 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();
            // This subscription is paired with the unsubscribe in
            // Sequence_DeactivateOnlineServices. Each activation without a matching deactivation
            // adds one more handler to the event.
            LicenseManagement.LicensingChanged += LicenseManagementOnLicensingChanged;
            // The "CommPort" attribute is required; GetOptionalConfigAttribute is used for the
            // optional ones.
            OnlineDeviceModel.CommInformation.ComPort.Value = GetConfigAttribute("CommPort");
            // An absent InitData attribute yields an empty string. In that case no start values
            // are applied and the online model keeps its defaults.
            b64Array = GetOptionalConfigAttribute("InitData", string.Empty);
            if (b64Array.Length > 0)
            {
                // InitData holds a serialized WriteRequestData array. Each entry names a data
                // object by reference and carries the value to apply.
                request = (WriteRequestData[])SerializationHelper.Deserialize(b64Array);
                // When two entries name the same data object, the later one wins because they are
                // applied in array order.
                foreach (WriteRequestData req in request)
                {
                    wrd = req;
                    ((IDataObjectNavigation)OnlineDeviceModel.ToplevelTreenode).FindDataObject(wrd.DataObjectReference).InitialVariantValue = wrd.Value;
                }
            }
            // The version text is read from the bundled firmware resources; without them (or a
            // resource that is not a string) no firmware is included: the version stays empty.
            rev = ResourceManager.GetObject("Briririx.Fdh1.Firmware", "FDH1FirmwareUpdate.bin_Version") as string;
            OnlineDeviceModel.FirmwareUpdate.IncludedFirmwareVersion.Value = rev ?? string.Empty;

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// This sequence is called when the device has finished device identification and a device is found.
        /// 
        /// Can be used to communicate with the device when it is ready for data access.
        /// For a too early call, the sequence context will be filled with failure state information.
        /// </summary>
        protected override void Sequence_DeactivateOnlineServices(SequenceContext context)
        {
            if (context == null) context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_DeactivateOnlineServices_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOnlineServices_Proxy(SequenceContext context)
        {
            Sequence_DeactivateOnlineServices_Impl(context);
        }

        [SequenceImplementation]
        private void Sequence_DeactivateOnlineServices_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {

            }
            if (context.ExecutionPosition > 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // This removes the handler added in Sequence_ActivateOnlineServices, so licence
            // changes stop reaching the online model after deactivation.
            LicenseManagement.LicensingChanged -= LicenseManagementOnLicensingChanged;
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// This sequence is called when module can subscribe owned services
        /// for a parent service, which is providing a dataaccess channel, because
        /// an elvin URL is available.
        /// </summary>
        protected override void Sequence_ActivateOfflineServices(SequenceContext context)
        {
            if (context == null) context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_ActivateOfflineServices_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateOfflineServices_Proxy(SequenceContext context)
        {
            Sequence_ActivateOfflineServices_Impl(context);
        }

        [SequenceImplementation]
        private void Sequence_ActivateOfflineServices_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
            string b64Array;
            WriteRequestData[] request, initData;
            WriteRequestData wrd;
            if (context.ExecutionPosition != 0) {
                int index = (int)context.PopObject();
                request = (WriteRequestData[])context.PopObject();
                wrd = (WriteRequestData)context.PopObject();
                initData = (WriteRequestData[])context.PopObject();
                b64Array = (string)context.PopObject();
                
            }
            if (context.ExecutionPosition > 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            // This reads the same InitData attribute as online activation, so both models start
            // from one stored set of values.
            b64Array = GetOptionalConfigAttribute("InitData", string.Empty);
            if (b64Array.Length > 0)
            {
                initData = (WriteRequestData[])SerializationHelper.Deserialize(b64Array);
                foreach (WriteRequestData req in initData)
                {
                    wrd = req;
                    ((IDataObjectNavigation)Dataset.ToplevelTreenode).FindDataObject(wrd.DataObjectReference).VariantValue = wrd.Value;
                }
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// This sequence is called when the device has finished device identification and a device is found.
        /// 
        /// Can be used to communicate with the device when it is ready for data access.
        /// For a too early call, the sequence context will be filled with failure state information.
        /// </summary>
        protected override void Sequence_DeactivateOfflineServices(SequenceContext context)
        {
            if (context == null) context = new SequenceContext();
            context.ContextInformation.SequenceFunction = Sequence_DeactivateOfflineServices_Proxy;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOfflineServices_Proxy(SequenceContext context)
        {
            Sequence_DeactivateOfflineServices_Impl(context);
        }

        [SequenceImplementation]
        private void Sequence_DeactivateOfflineServices_Impl(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
            if (context.ExecutionPosition != 0)
            {

            }
            if (context.ExecutionPosition > 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }
        #endregion device application module callbacks (GUI controls, services, etc.)
        #region overridable methods for customizing the samples

        /// <summary>
        /// Called before the device model opens its connection: the FDH-1's USB port (the host's
        /// "CommPort") is the port the communication opens.
        /// </summary>
        public override void CopyCommunicationSettingsFromOfflineToOnlineDeviceModel()
        {
            OnlineDeviceModel.CommInformation.ComPort.Value = GetConfigAttribute("CommPort");
        }

        public FieldbusTypeEnum FieldbusType
        {
            get
            {
                // This cast assumes C_FIELDBUS_TYPE is a GenericNonExtendableEnumerationDataObject
                // of FieldbusTypeEnum. Any other type throws InvalidCastException.
                return ((GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>)OnlineDeviceModel.Management.C_FIELDBUS_TYPE).Value;
            }
        }
        
        public string DeviceNameWithTag
        {
            get
            {
                // The result is the name followed by the tag in brackets, for example name "FDH"
                // and tag "T1" give "FDH (T1)". The leading "" makes a null name print as empty
                // text.
                return "" + DeviceName + " (" + DeviceTag + ")";
            }
        }
        public string DeviceName
        {
            get
            {
                // The name is read from the online model's DeviceTypeInformation.
                return OnlineDeviceModel.DeviceTypeInformation.DeviceName.Value;
            }
        }
        public string DeviceTag
        {
            get
            {
                return OnlineDeviceModel.DEVICE_TAG.Value;
            }
        }

        /// <summary>
        /// Tells the device that no client connection is active any more.
        /// </summary>
        [SequenceImplementation]
        [SequenceImplementationFound]
        private void Sequence_Disconnect(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
            IDataObjectBase[] dObjs = null;
            CoDIAValue[] values = null;
            // On any resume the locals are restored from the context stack. They are popped in
            // reverse of the push order below (values last in, first out) so each cast matches its
            // object.
            if (context.ExecutionPosition != 0) {
                values = (CoDIAValue[])context.PopObject();
                dObjs = (IDataObjectBase[])context.PopObject();
            }
            // Position 1 is the resume point after the write response has arrived, so this block
            // runs only on the first pass and is skipped when the sequence resumes.
            if (context.ExecutionPosition != 1) {
                if (context.ExecutionPosition > 1) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
                dObjs = new IDataObjectBase[] { this.OnlineDeviceModel.CONNECT_DISCONNECT_ACTIVE_CLIENT };
                // Zero written to CONNECT_DISCONNECT_ACTIVE_CLIENT tells the device that no client
                // is active. It is sent as an unsigned 8-bit value to match the data object.
                values = new CoDIAValue[] { new BrinoLin.BasicDataTypes.U8Value(0) };
                // This runs as a child sequence of this context. Its outcome is collected through
                // Yield and WaitForResponse, not through a return value.
                base.ExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectValuesRequest(context.NewChild(), 0, dObjs, values); // no connection from here
                context.Yield();
                // When the response is still pending, the write target and value are saved and the
                // method returns. The coroutine then re-enters later with a higher execution
                // position and picks them up above.
                if (context.WaitForResponse(1))
                {
                    // The push order (dObjs, then values) must stay the mirror of the pop order at
                    // the top of this method.
                    context.PushObject(dObjs);
                    context.PushObject(values);
                    return;
                }
                // Reached only once the response is present, so the next step after yielding ends
                // the sequence and does not wait again.
                context.BreakAfterYield = true;
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }

        #endregion overrideable methods
        #region protected overriders

        /// <summary>
        /// Overridden BaseClass method. Creates OpenRequestParameter if needed.
        /// </summary>
        /// <param name="originalParameters">The original OpenRequestParameter (derived from "normal" OpenRequestParameter)</param>
        /// <returns>DeviceModelCommunicationOpenRequestParameters</returns>
        public override DeviceModelCommunicationOpenRequestParameters GetOpenRequestParameters(OpenRequestParameters originalParameters)
        {
            // Parameters that already have the device model type are passed through unchanged.
            // Anything else, including null, is replaced by the base defaults.
            DeviceModelCommunicationOpenRequestParameters parameters = originalParameters as DeviceModelCommunicationOpenRequestParameters;
            if (parameters != null)
                return parameters;
            return base.GetOpenRequestParameters(null);
        }

        /// <summary>
        /// Overridden BaseClass method. Creates CloseRequestParameter if needed.
        /// </summary>
        /// <param name="originalParameters">The original CloseRequestParameter (derived from "normal" CloseRequestParameter)</param>
        /// <param name="handle">connection handle used for communication</param>
        /// <returns>DeviceModelCommunicationCloseRequestParameters</returns>
        public override DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(CloseRequestParameters originalParameters, ConnectionHandle handle)
        {
            // A close request of the device model type is reused. Any other parameters are
            // replaced by the base defaults for this handle.
            DeviceModelCommunicationCloseRequestParameters parameters = originalParameters as DeviceModelCommunicationCloseRequestParameters;
            if (parameters != null)
                return parameters;
            return base.GetCloseRequestParameters((CloseRequestParameters)null, handle);
        }

        /// <summary>
        /// Overridden BaseClass method. Creates CloseRequestParameter if needed.
        /// </summary>
        /// <param name="originalParameters">The original OpenRequestParameter</param>
        /// <param name="handle">connection handle used for communication</param>
        /// <returns>DeviceModelCommunicationCloseRequestParameters</returns>
        public override DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(OpenRequestParameters originalParameters, ConnectionHandle handle)
        {
            // The open parameters are ignored here, and only the handle decides the close
            // parameters.
            return base.GetCloseRequestParameters((OpenRequestParameters)null, handle);
        }

        /// <summary>
        /// The licensing server answers the licence management's requests (LicenseManagement) through
        /// a licensing client, as the ADM's device model takes it.
        /// </summary>
        protected override BrinoLin.Services.AbstractService.IAbstractClient InternalGetServiceClient(string portAliasName, Type requestedService)
        {
            if (requestedService == typeof(PrireLin.Services.Application.Licensing.LicensingService.ILicensingServer))
                return new PrireLin.Services.Implementation.Application.Licensing.LicensingService.LicensingClient();
            return base.InternalGetServiceClient(portAliasName, requestedService);
        }

        /// <summary>
        /// Mirrors the premium licence state into the online model. It is called with true when the
        /// premium licence is active and false when it is not.
        /// </summary>
        private void LicenseManagementOnLicensingChanged(bool isPremium)
        {
            OnlineDeviceModel.IsPremium.Value = isPremium;
        }
        #endregion protected overriders
    }
}
