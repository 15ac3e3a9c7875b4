/*
 * Adapts the device-model main-port base to a device whose communication settings are an IP
 * address, a port and proxy values. Lifecycle hooks run as resumable sequences: each Sequence_
 * entry point binds a proxy method to a SequenceContext and hands it to CoRoutine.ExecuteSequence,
 * the proxy unpacks the context's SequenceParameters, and the matching Impl method checks
 * ExecutionPosition, does its work and marks the context finished. Module activation can overwrite
 * the offline dataset's communication settings from a registry key named in the module
 * configuration, and CopyCommunicationSettingsFromOfflineToOnlineDeviceModel later pushes those
 * settings to the online model. Open and close requests are turned into context dictionaries keyed
 * by Modbus address, connect type and port name. A counter changed by
 * Sequence_ExecuteOnlineFunction is exposed through ConfigEvalDisabled.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using Microsoft.Win32;

namespace Briririx.Alvatec.DeviceModel
{
    public abstract class StaticMainPortBase : DeviceModelStaticMainPortBase
    {
        /// <summary>
        /// Name of the module configuration attribute whose value is a subkey path under
        /// HKEY_CURRENT_USER; module activation reads communication overrides only when this
        /// attribute is present.
        /// </summary>
        private const string OverrideRegistryKeyNameAttr = "RegistryOverridePath";
        /// <summary>
        /// Message for the ObjectDisposedException thrown when a caller passes a SequenceContext
        /// that has already been disposed, shared by every Sequence_ entry point.
        /// </summary>
        private const string SequenceContextDisposedMessage = "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.";
        /// <summary>
        /// Impl methods set Running as soon as the position check passes and set Finished on normal
        /// completion, so an exception in between leaves the context in Running.
        /// </summary>
        private const SequenceContext.SequenceExecutionState ExecutionStateRunning = (SequenceContext.SequenceExecutionState)2;
        private const SequenceContext.SequenceExecutionState ExecutionStateFinished = (SequenceContext.SequenceExecutionState)4;
        /// <summary>
        /// A counter rather than a flag, so overlapping calls to Sequence_ExecuteOnlineFunction
        /// that each suppress evaluation stack: two such calls raise it to 2, and it returns to 0
        /// only after both reach their tail.
        /// </summary>
        private int _configEvalDisabled;

        protected StaticMainPortBase(Type onlineBaseType) : base(onlineBaseType) { }

        /// <summary>
        /// True while at least one Sequence_ExecuteOnlineFunction call with preventConfigEvaluation
        /// set has incremented the counter and not yet decremented it.
        /// </summary>
        public bool ConfigEvalDisabled
        {
            get { return _configEvalDisabled != 0; }
        }

        /// <summary>
        /// Casts the base Dataset on every read, so an InvalidCastException is thrown if the
        /// dataset is of another type; every registry override and settings copy in this class goes
        /// through it.
        /// </summary>
        public AlvatecOfflineDeviceModelBase AlvatecDatasetBase
        {
            get { return (AlvatecOfflineDeviceModelBase)Dataset; }
        }

        /// <summary>
        /// Hides the base property with a typed view of the same object; the cast throws
        /// InvalidCastException if the base online model is not an AlvatecOnlineDeviceModel.
        /// </summary>
        public new AlvatecOnlineDeviceModel OnlineDeviceModel
        {
            get { return (AlvatecOnlineDeviceModel)base.OnlineDeviceModel; }
        }

        public override void OnPersistenceSet()
        {
            base.OnPersistenceSet();
            // Runs after the base has set up persistence, so the help file name overrides whatever
            // the base placed in EnvironmentInformation; the value is a localized string looked up
            // by resource name and key with a fallback file name.
            Dataset.EnvironmentInformation.HelpFileName.Value = new LocalizedStringValue("Alvatec.Strings", "ManualFileName", "998f3706-8c03-49b0-87e2-c257bf8e86e4", "tdoct0919_eng.pdf", "Name of the manual file");
        }

        /// <summary>
        /// Same pattern as every Sequence_ entry point: a null context is replaced by a new one, a
        /// disposed one is rejected, and the proxy is registered as the context's SequenceFunction
        /// before CoRoutine.ExecuteSequence runs it with an empty argument array.
        /// </summary>
        protected override void Sequence_ActivateOnlineServices(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ActivateOnlineServices_Proxy_15B5FAA5);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        /// <summary>
        /// Does no device work: it only passes through the position checks, the optional automatic
        /// breakpoint and the Running-to-Finished state change, so the sequence completes on its
        /// first run.
        /// </summary>
        private void Sequence_ActivateOnlineServices_Impl_15B5FAA5(SequenceContext context)
        {
            // A negative position means the sequence was never started; zero is the first run, and
            // any positive position here means a resumption this single-step body has no code for.
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = ExecutionStateRunning;
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            // When the diagnostic breakpoint processing returns true for this context, the
            // attached debugger is stopped here before the body runs.
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            context.ExecutionState = ExecutionStateFinished;
        }

        /// <summary>
        /// The attribute marks this as the method the sequence machinery calls; it unpacks
        /// arguments from SequenceParameters and forwards to the Impl method.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ActivateOnlineServices_Proxy_15B5FAA5(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ActivateOnlineServices_Impl_15B5FAA5(context);
        }

        protected override void Sequence_DeactivateOnlineServices(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(Sequence_DeactivateOnlineServices_Proxy_412FF47C);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        private void Sequence_DeactivateOnlineServices_Impl_412FF47C(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = ExecutionStateRunning;
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            context.ExecutionState = ExecutionStateFinished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOnlineServices_Proxy_412FF47C(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateOnlineServices_Impl_412FF47C(context);
        }

        protected override void Sequence_ActivateOfflineServices(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ActivateOfflineServices_Proxy_4BCC8CA3);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        private void Sequence_ActivateOfflineServices_Impl_4BCC8CA3(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = ExecutionStateRunning;
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            context.ExecutionState = ExecutionStateFinished;
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateOfflineServices_Proxy_4BCC8CA3(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ActivateOfflineServices_Impl_4BCC8CA3(context);
        }

        protected override void Sequence_DeactivateOfflineServices(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(Sequence_DeactivateOfflineServices_Proxy_7EFA2880);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        private void Sequence_DeactivateOfflineServices_Impl_7EFA2880(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = ExecutionStateRunning;
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            context.ExecutionState = ExecutionStateFinished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOfflineServices_Proxy_7EFA2880(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateOfflineServices_Impl_7EFA2880(context);
        }

        protected override void Sequence_ActivateModule(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ActivateModule_Proxy_30539669);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        /// <summary>
        /// Applies optional registry overrides to the offline dataset's communication settings
        /// during module activation. Locals are declared at the top so a resumed run could restore
        /// them from the context; if the configuration attribute is absent or the registry key does
        /// not exist, nothing changes and the sequence simply finishes.
        /// </summary>
        private void Sequence_ActivateModule_Impl_30539669(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = ExecutionStateRunning;
            string regKeyName; RegistryKey regKey; string tempString; UInt16 tempPort, tempProxyPort; int tempProxyType;
            // On a nonzero position the saved locals are popped in the reverse of their
            // declaration order, after which the finished check below throws, so only a first run
            // reaches the override code.
            if (context.ExecutionPosition != 0)
            {
                tempProxyType = (int)context.PopObject();
                tempProxyPort = (UInt16)context.PopObject();
                tempPort = (UInt16)context.PopObject();
                tempString = (string)context.PopObject();
                regKey = (RegistryKey)context.PopObject();
                regKeyName = (string)context.PopObject();
            }
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            if (ModuleConfig.Contains(OverrideRegistryKeyNameAttr))
            {
                regKeyName = GetConfigAttribute(OverrideRegistryKeyNameAttr);
                // OpenSubKey opens the key read-only and returns null when the path does not exist
                // under HKEY_CURRENT_USER, which skips the whole override block.
                regKey = Registry.CurrentUser.OpenSubKey(regKeyName);
                if (regKey != null)
                {
                    // Dirty notifications are off while registry values are written, so loading
                    // overrides does not register as a user edit of the dataset; they are switched
                    // back on after both location and proxy adjustments.
                    ModuleDatasetManager.PersistenceManager.DisableDirtyNotification();
                    // Each registry read passes the current dataset value as the default, so a
                    // missing value leaves that setting unchanged; for example, with no IpAddress
                    // value the existing address is written back as-is.
                    AlvatecDatasetBase.CommSettings.IpAddress.Value = Convert.ToString(regKey.GetValue("IpAddress", AlvatecDatasetBase.CommSettings.IpAddress.Value));
                    tempPort = AlvatecDatasetBase.CommSettings.IpPort.Value;
                    // The registry value is converted to a string and parsed. The current port,
                    // formatted as text, is the default, so a missing value keeps the existing
                    // setting. A number outside 0..65535 makes UInt16.Parse throw.
                    AlvatecDatasetBase.CommSettings.IpPort.Value = UInt16.Parse(Convert.ToString(regKey.GetValue("IpPort", tempPort.ToString())));
                    AlvatecDatasetBase.CommSettings.ProxyAddress.Value = Convert.ToString(regKey.GetValue("ProxyAddress", AlvatecDatasetBase.CommSettings.ProxyAddress.Value));
                    // Same read-with-default as the IP port: with ProxyPort set to 8080 in the
                    // registry the setting becomes 8080, and with no value the current port text
                    // is parsed back to itself.
                    tempProxyPort = AlvatecDatasetBase.CommSettings.ProxyPort.Value;
                    AlvatecDatasetBase.CommSettings.ProxyPort.Value = UInt16.Parse(Convert.ToString(regKey.GetValue("ProxyPort", tempProxyPort.ToString())));
                    // ProxyType is held in an I32 data object but parsed through UInt16.Parse, so
                    // the registry text must be a number from 0 to 65535 or the parse throws.
                    tempProxyType = ((I32DataObject)AlvatecDatasetBase.CommSettings.ProxyType).Value;
                    ((I32DataObject)AlvatecDatasetBase.CommSettings.ProxyType).Value = UInt16.Parse(Convert.ToString(regKey.GetValue("ProxyType", tempProxyType.ToString())));
                    // The key is closed once all five values have been read; the remaining steps
                    // use only dataset values.
                    regKey.Close();


                    // Set location dependent on IpAddress
                    tempString = AlvatecDatasetBase.CommSettings.IpAddress.Value.ToLower().Trim();
                    if (tempString != "localhost" && tempString != "127.0.0.1") ((I32DataObject)AlvatecDatasetBase.CommSettings.AlvatecLocation).Value = (int)Briririx.Services.Communication.AlvatecCommunicationService.enumAlvatecLocation.Remote;

                    // Set proxy type dependent on proxy address
                    tempString = AlvatecDatasetBase.CommSettings.ProxyAddress.Value.ToLower().Trim();
                    if (tempString != "localhost" && tempString != "127.0.0.1") ((I32DataObject)AlvatecDatasetBase.CommSettings.ProxyType).Value = (int)Briririx.Services.Communication.AlvatecCommunicationService.enumSoapProxy.ManualProxy;

                    ModuleDatasetManager.PersistenceManager.EnableDirtyNotification();
                }
            }
            context.ExecutionState = ExecutionStateFinished;
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateModule_Proxy_30539669(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ActivateModule_Impl_30539669(context);
        }

        protected override void Sequence_DeactivateModule(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(Sequence_DeactivateModule_Proxy_A9C2BF00);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        private void Sequence_DeactivateModule_Impl_A9C2BF00(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = ExecutionStateRunning;
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            context.ExecutionState = ExecutionStateFinished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateModule_Proxy_A9C2BF00(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateModule_Impl_A9C2BF00(context);
        }

        /// <summary>
        /// Decides whether a change to a dataset object counts as an offline change since the last
        /// up- or download. The test is by reference, so only that exact TAG object instance is
        /// excluded; every other changed object, including a null argument, returns true.
        /// </summary>
        protected override bool HasOfflineDatasetChangedSinceLastUpDownload(IDataObjectBase changedDataobject)
        {
            if (ReferenceEquals(changedDataobject, AlvatecDatasetBase.AlvatecDeviceInformation.TAG)) return false;
            return true;
        }

        /// <summary>
        /// Copies eight communication settings from the offline dataset to the online device model:
        /// location, IP address and port, proxy address, port and type, snapshot location and
        /// snapshot file. Location, proxy type and snapshot location are accessed through
        /// I32DataObject casts on both sides.
        /// </summary>
        public override void CopyCommunicationSettingsFromOfflineToOnlineDeviceModel()
        {
            ((I32DataObject)OnlineDeviceModel.CommSettings.AlvatecLocation).Value = ((I32DataObject)AlvatecDatasetBase.CommSettings.AlvatecLocation).Value;
            OnlineDeviceModel.CommSettings.IpAddress.Value = AlvatecDatasetBase.CommSettings.IpAddress.Value;
            OnlineDeviceModel.CommSettings.IpPort.Value = AlvatecDatasetBase.CommSettings.IpPort.Value;
            OnlineDeviceModel.CommSettings.ProxyAddress.Value = AlvatecDatasetBase.CommSettings.ProxyAddress.Value;
            OnlineDeviceModel.CommSettings.ProxyPort.Value = AlvatecDatasetBase.CommSettings.ProxyPort.Value;
            ((I32DataObject)OnlineDeviceModel.CommSettings.ProxyType).Value = ((I32DataObject)AlvatecDatasetBase.CommSettings.ProxyType).Value;
            ((I32DataObject)OnlineDeviceModel.CommSettings.SnapshotLocation).Value = ((I32DataObject)AlvatecDatasetBase.CommSettings.SnapshotLocation).Value;
            OnlineDeviceModel.CommSettings.SnapshotLocationFile.Value = AlvatecDatasetBase.CommSettings.SnapshotLocationFile.Value;
        }

        protected override void Sequence_IsDeviceDataChanged(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(Sequence_IsDeviceDataChanged_Proxy_FF5D2133);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        /// <summary>
        /// Reports the default value of EDeviceDataState as the only element of the result array
        /// with a Success code, without inspecting the device; a resumed run pops the saved array
        /// and then throws in the finished check.
        /// </summary>
        private void Sequence_IsDeviceDataChanged_Impl_FF5D2133(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = ExecutionStateRunning;
            object[] output;
            if (context.ExecutionPosition != 0) output = (object[])context.PopObject();
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            output = new object[] { default(EDeviceDataState) };
            context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success, output);
            context.ExecutionState = ExecutionStateFinished;
        }

        [SequenceImplementationFound]
        private void Sequence_IsDeviceDataChanged_Proxy_FF5D2133(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_IsDeviceDataChanged_Impl_FF5D2133(context);
        }

        /// <summary>
        /// Receives the communication server, connection count and open parameters and packs them
        /// into the argument array in that order; the proxy unpacks them by the same indices.
        /// </summary>
        public override void Sequence_DeviceIdentification(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            SequenceFunction function = new SequenceFunction(Sequence_DeviceIdentification_Proxy_953A8443);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[] { explicitComm, numberOfOpenConnections, parameters });
        }

        /// <summary>
        /// The arguments are accepted but not used, so identification completes immediately after
        /// the state changes.
        /// </summary>
        private void Sequence_DeviceIdentification_Impl_953A8443(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = ExecutionStateRunning;
            if (context.ExecutionPosition > 0) throw new ExecutionFinishedException();
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            context.ExecutionState = ExecutionStateFinished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeviceIdentification_Proxy_953A8443(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            // The casts must match the order packed by the entry point (server, count,
            // parameters); a mismatch fails here with InvalidCastException.
            Sequence_DeviceIdentification_Impl_953A8443(context, (IExplicitDataObjectCommunicationServer)sequenceParameters[0], (int)sequenceParameters[1], (OpenRequestParameters)sequenceParameters[2]);
        }

        /// <summary>
        /// Hook for subclasses to rewrite the port name before it is placed in open and close
        /// request dictionaries; the base version returns the name unchanged, including null.
        /// </summary>
        protected virtual string GetComPortNameForOpenCloseRequests(string incomingComPortName)
        {
            return incomingComPortName;
        }

        /// <summary>
        /// Builds the parameter dictionary for opening a connection. A non-null argument must be a
        /// ModbusOpenRequestParameters; otherwise the contract check below receives false. A null
        /// argument is passed to the base implementation instead.
        /// </summary>
        public override DeviceModelCommunicationOpenRequestParameters GetOpenRequestParameters(OpenRequestParameters originalParameters)
        {
            if (originalParameters != null)
            {
                IDictionary collectionOfOpenRequestParameters = null;
                ModbusOpenRequestParameters modbusOpenRequestParameters =
                    originalParameters as ModbusOpenRequestParameters;
                DbC.RequireParameterNotNull(this, modbusOpenRequestParameters != null, new object[0]);

                // The dictionary is bound to the online model's context and holds the Modbus
                // address as an 8-bit value and the connect type as a 32-bit value under fixed key
                // names.
                collectionOfOpenRequestParameters = new ContextDictionary(OnlineDeviceModel.Context)
                                                        {
                                                            {
                                                                "Adm.ModbusAddress",
                                                                new U8Value(modbusOpenRequestParameters.ModbusAddress)
                                                                },
                                                            {
                                                                "Adm.ModbusConnectType",
                                                                new U32Value(modbusOpenRequestParameters.ConnectType)
                                                                }
                                                        };

                // The port name passes through the overridable hook, so a subclass can change the
                // port reported in both open and close requests in one place.
                String tempComName = GetComPortNameForOpenCloseRequests(modbusOpenRequestParameters.ComPortName);
                collectionOfOpenRequestParameters.Add("AlvatecPort.ComPort", new StringValue(tempComName));

                return new DeviceModelCommunicationOpenRequestParameters(collectionOfOpenRequestParameters);
            }

            return base.GetOpenRequestParameters(originalParameters);
        }

        /// <summary>
        /// Close-request counterpart of GetOpenRequestParameters that takes the original close
        /// parameters; the dictionary holds only the Modbus address and port name, with no connect
        /// type, and null falls back to the base.
        /// </summary>
        public override DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(
            CloseRequestParameters originalParameters, ConnectionHandle handle)
        {
            if (originalParameters != null)
            {
                IDictionary collectionOfCloseRequestParameters = null;
                ModbusCloseRequestParameters modbusCloseRequestParameters =
                    originalParameters as ModbusCloseRequestParameters;
                DbC.RequireParameterNotNull(this, modbusCloseRequestParameters != null, new object[0]);

                collectionOfCloseRequestParameters = new ContextDictionary(OnlineDeviceModel.Context)
                                                         {
                                                             {
                                                                 "Adm.ModbusAddress",
                                                                 new U8Value(modbusCloseRequestParameters.ModbusAddress)
                                                                 },
                                                         };

                String tempComName = GetComPortNameForOpenCloseRequests(modbusCloseRequestParameters.ComPortName);
                collectionOfCloseRequestParameters.Add("AlvatecPort.ComPort", new StringValue(tempComName));

                return new DeviceModelCommunicationCloseRequestParameters(collectionOfCloseRequestParameters);
            }

            return base.GetCloseRequestParameters(originalParameters, handle);
        }

        /// <summary>
        /// Builds close parameters from the parameters used to open the connection, producing the
        /// same two keys as the other close overload; the handle is passed on only when the
        /// argument is null and the base is called.
        /// </summary>
        public override DeviceModelCommunicationCloseRequestParameters GetCloseRequestParameters(OpenRequestParameters originalOpenParameters, ConnectionHandle handle)
        {
            if (originalOpenParameters != null)
            {
                IDictionary collectionOfCloseRequestParameters = null;
                ModbusOpenRequestParameters modbusOpenRequestParameters =
                    originalOpenParameters as ModbusOpenRequestParameters;
                DbC.RequireParameterNotNull(this, modbusOpenRequestParameters != null, new object[0]);

                collectionOfCloseRequestParameters = new ContextDictionary(OnlineDeviceModel.Context)
                                                         {
                                                             {
                                                                 "Adm.ModbusAddress",
                                                                 new U8Value(modbusOpenRequestParameters.ModbusAddress)
                                                                 },
                                                         };

                String tempComName = GetComPortNameForOpenCloseRequests(modbusOpenRequestParameters.ComPortName);
                collectionOfCloseRequestParameters.Add("AlvatecPort.ComPort", new StringValue(tempComName));

                return new DeviceModelCommunicationCloseRequestParameters(collectionOfCloseRequestParameters);
            }

            return base.GetCloseRequestParameters(originalOpenParameters, handle);
        }

        /// <summary>
        /// Runs a named function as a child sequence and can mark configuration evaluation as
        /// disabled while it runs; the three arguments are packed in the order the proxy unpacks
        /// them.
        /// </summary>
        public void Sequence_ExecuteOnlineFunction(SequenceContext context, string functionName, FunctionParameters parameters, bool preventConfigEvaluation)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ExecuteOnlineFunction_Proxy_7D337B41);
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", SequenceContextDisposedMessage);
            context.ContextInformation.SequenceFunction = function;
            CoRoutine.ExecuteSequence(context, new object[] { functionName, parameters, preventConfigEvaluation });
        }

        /// <summary>
        /// Runs in two phases keyed by ExecutionPosition. Position 0 increments the counter if
        /// requested, starts Sequence_ExecuteFunction on a child context and yields; position 1
        /// runs only the tail, which decrements the counter and finishes. Any position above 1
        /// throws.
        /// </summary>
        private void Sequence_ExecuteOnlineFunction_Impl_7D337B41(SequenceContext context, string functionName, FunctionParameters parameters, bool preventConfigEvaluation)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = ExecutionStateRunning;
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // Incremented before the child sequence starts, so ConfigEvalDisabled is already
                // true while the function executes.
                if (preventConfigEvaluation) ++_configEvalDisabled;
                Sequence_ExecuteFunction(context.NewChild(), functionName, parameters);
                context.Yield();
                // When WaitForResponse(1) returns true, the arguments are written back into
                // SequenceParameters so the proxy can pass them again on resumption, and the
                // method returns without finishing; the later run with position 1 skips straight
                // to the tail.
                if (context.WaitForResponse(1))
                {
                    context.SequenceParameters[0] = functionName;
                    context.SequenceParameters[1] = parameters;
                    context.SequenceParameters[2] = preventConfigEvaluation;
                    return;
                }
                // When no wait is needed, BreakAfterYield is set and execution falls through to
                // the tail in this same call, so the counter is decremented at once.
                context.BreakAfterYield = true;
            }
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // The decrement uses the preventConfigEvaluation value restored from
            // SequenceParameters, so it matches the earlier increment: a call made with true adds
            // 1 and removes 1, and a call made with false touches nothing.
            if (preventConfigEvaluation) --_configEvalDisabled;
            context.ExecutionState = ExecutionStateFinished;
        }

        [SequenceImplementationFound]
        private void Sequence_ExecuteOnlineFunction_Proxy_7D337B41(SequenceContext context)
        {
            // On resumption these are the values stored back before the wait, so the tail sees the
            // same function name, parameters and flag as the first run.
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_ExecuteOnlineFunction_Impl_7D337B41(context, (string)sequenceParameters[0], (FunctionParameters)sequenceParameters[1], (bool)sequenceParameters[2]);
        }
    }
}
