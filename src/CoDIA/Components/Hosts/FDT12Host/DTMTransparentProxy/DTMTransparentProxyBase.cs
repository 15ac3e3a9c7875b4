using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using Jigfdt.Fdt100;
using PrireLin.DataTypes;
using PrireLin.Frameworks.FdtParametersAdapter;
using PrireLin.Frameworks.FunctionManager;
using PrireLin.Services.Extensions.Fdt.Helper;
using PrireLin.Services.Application.DataAccess.PrintService;
using PrireLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Services.Extensions.Fdt.PersistenceConversion;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The FDT 1.2 face of a DTM: the COM class a frame application creates by the DTM's ProgId.
	/// It keeps what the frame hands it (system tag, frame, device type), lists the DTM's functions
	/// to the frame and names the user interface class (the DTM's GUITransparentProxy type) that
	/// shows them. On InitNew it starts the DTM's device application (the resource
	/// DeviceApplication.xml in the namespace of the DTM class) with the host's own module
	/// ("Host", PrireLin.Components.FdtHost) and runs the functions of its function manager.
	/// A DTM that implements IDtmSingleDeviceDataAccess or IDtmOnlineParameter forwards them to
	/// the members of the same names here: the item list and reads go to the online access of its
	/// FDT adapter module, upload and download are its function manager's Upload and Download
	/// functions; each answer goes to the frame with the request's invokeId. A function the frame
	/// invokes reports its end (IDtmEvents.OnInvokedFunctionFinished); one that ends with a print
	/// tree (a print function) shows it as a report (DtmPrintReport) to be printed. Its FDT
	/// communication channel (IFdtCommunication, for child DTMs) is the port that the Host
	/// element's attribute "Channel" names (DtmCommunicationChannel); without one it takes no request.
	/// Its own communication goes through its parent DTM's channel: the host module serves it
	/// (DtmHostPort, DtmParentChannel).
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public abstract class DTMTransparentProxyBase : IDtm, IDtmActiveXInformation, IFdtCommunication, IFdtChannelSubTopology, IDtmChannel, IDtmInformation
	{
		/// <summary>The operation state in which a frame asks for the functions of a DTM it has not yet connected.</summary>
		public const string OfflineOperationState = "offline";

		/// <summary>Instance name of the device application's function manager module.</summary>
		public const string FunctionManagerInstance = "FunctionManager";

		/// <summary>Instance name of the module the DTM adds to its device application.</summary>
		public const string HostInstance = "Host";

		/// <summary>Module name of the module the DTM adds to its device application.</summary>
		public const string HostModuleName = "PrireLin.Components.FdtHost";

		/// <summary>
		/// The client of the function manager's function execution service: a function that could
		/// not be started or ended with an error is reported to the frame.
		/// </summary>
		private sealed class FunctionClient : IFunctionExecutionClient
		{
			private readonly DTMTransparentProxyBase _dtm;

			public FunctionClient(DTMTransparentProxyBase dtm)
			{
				_dtm = dtm;
			}

			public void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
			{
				if (!result.IsSuccess())
					_dtm.ReportError(result);
				ParameterAction action;
				if (!_dtm._startingActions.TryGetValue(requestId, out action))
					return;
				_dtm._startingActions.Remove(requestId);
				if (result.IsSuccess())
					_dtm._runningActions[functionHandle] = action;
				else
					_dtm.ActionFinished(action, false);
			}

			public void FunctionFinishedNotification(CoDIAException error, FunctionInstanceHandle functionHandle, FunctionResult functionResult)
			{
				if (error != null && !error.IsSuccess())
					_dtm.ReportError(error);
				PrintFunctionResult print = functionResult as PrintFunctionResult;
				if (print != null && print.Result != null)
					_dtm.ShowPrint(print.Result);
				ParameterAction action;
				if (functionHandle == null || !_dtm._runningActions.TryGetValue(functionHandle, out action))
					return;
				_dtm._runningActions.Remove(functionHandle);
				_dtm.ActionFinished(action, error == null || error.IsSuccess());
			}

			public void CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
			{
			}

			public void ProgressNotification(FunctionInstanceHandle functionHandle, uint percent)
			{
			}
		}

		/// <summary>
		/// An upload, download or function the frame started: its invokeId and which it is.
		/// </summary>
		private sealed class ParameterAction
		{
			public string InvokeId;
			public bool Upload;
			public bool Function;
		}

		private readonly string _dtmName;
		private readonly Type _guiType;
		private readonly IPersistentDataConverter _persistentDataConverter;
		private string _systemTag;
		private IFdtContainer _frame;
		private string _deviceType;
		// The functions that the function manager of the hosted device application publishes.
		private FunctionDescriptor[] _functions = new FunctionDescriptor[0];
		// its menus, and the host module's port, which holds the user's capabilities
		private MenuDescriptor[] _menus = new MenuDescriptor[0];
		private DtmHostPort _hostPort;
		private DeviceApplication _application;
		private IFunctionExecutionServer _functionExecution;
		private Control _openedGui;
		// set while the GUI proxy has the function of its control started
		private bool _creatingControl;
		// GUIs of functions started otherwise, which the frame was asked to open, by function call
		private readonly Dictionary<string, Control> _requestedGuis = new Dictionary<string, Control>();
		// "instance/port alias" of the child DTMs' communication (Host attribute "Channel"), and the channel on it
		private string _channelPort;
		private DtmCommunicationChannel _channel;
		private int _requestId;
		// The frame's data access requests not yet answered, by invokeId.
		private readonly Dictionary<string, SequenceContext> _dataAccessRequests = new Dictionary<string, SequenceContext>();
		// Uploads and downloads whose function is being started (by request id) and running (by function handle).
		private readonly Dictionary<int, ParameterAction> _startingActions = new Dictionary<int, ParameterAction>();
		private readonly Dictionary<FunctionInstanceHandle, ParameterAction> _runningActions = new Dictionary<FunctionInstanceHandle, ParameterAction>();

		/// <summary>Where the DTM runs (system tag, frame, FDT host); null until it starts its device application.</summary>
		protected RuntimeInformation _runtimeInformation;

		/// <summary>
		/// Binds the DTM to its display name, its user interface class and the converter of data
		/// that older DTMs of the same ProgId saved (null: there is no older data to convert).
		/// </summary>
		protected DTMTransparentProxyBase(string dtmName, Type guiType, IPersistentDataConverter persistentDataConverter)
		{
			DbC.RequireParameterNotNull(this, dtmName, guiType);
			_dtmName = dtmName;
			_guiType = guiType;
			_persistentDataConverter = persistentDataConverter;
		}

		/// <summary>The name the DTM shows to the frame.</summary>
		public string DtmName { get { return _dtmName; } }

		/// <summary>The system tag the frame gave the DTM, null before IDtm.Environment.</summary>
		public string SystemTag { get { return _systemTag; } }

		/// <summary>The frame that hosts the DTM, null before IDtm.Environment.</summary>
		public IFdtContainer Frame { get { return _frame; } }

		#region IDtm

		/// <inheritdoc />
		public bool Environment(string systemTag, IFdtContainer container)
		{
			_systemTag = systemTag;
			_frame = container;
			return true;
		}

		// the user capabilities of the frame's user (IDtm.Config), the host's outside the service mode
		private EUserCapabilities _frameUser = EUserCapabilities.None;

		/// <summary>
		/// Takes the frame's user: an operator (Operator) or a maintenance user (MaintenanceSupervisor);
		/// any other level has no capabilities of its own (None).
		/// </summary>
		public bool Config(string userInformation)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(userInformation);
			XmlElement user = document.SelectSingleNode("//*[local-name()='UserInformation']") as XmlElement;
			string level = user == null ? null : user.GetAttribute("userLevel");
			_frameUser = level == "operator" ? EUserCapabilities.Operator : level == "maintenance" ? EUserCapabilities.MaintenanceSupervisor : EUserCapabilities.None;
			if (_hostPort != null)
				_hostPort.UserCapabilities = _frameUser;
			return true;
		}

		/// <inheritdoc />
		public bool InitNew(string deviceType)
		{
			// The frame calls Environment first; a DTM without a frame has no one to report to.
			if (_frame == null)
				return false;
			_deviceType = deviceType;
			StartDeviceApplication();
			// a new project: the modules' datasets hold their defaults
			_application.OnPersistenceSet(_application.Modules);
			return true;
		}

		/// <summary>
		/// Registers the DTM's texts and images (its device type, with each EmbeddedResX resource of
		/// its assembly), loads its device application, adds the host module (whose GUI modules
		/// work on the ports that the configuration's Host element names), starts it and takes
		/// the functions of its function manager, which (with its service mode) the host hands on to its
		/// GUIs; a function a GUI invokes goes to the function manager.
		/// </summary>
		private void StartDeviceApplication()
		{
			string deviceTypeId = GetType().FullName;
			CodiaResourceManager.RegisterDeviceType(deviceTypeId, _systemTag);
			foreach (EmbeddedResXAttribute resource in GetType().Assembly.GetCustomAttributes(typeof(EmbeddedResXAttribute), true))
				CodiaResourceManager.RegisterResourceFile(deviceTypeId, GetType().Assembly.ToString(), resource.ResourceNamespace);

			XmlDocument configuration = new XmlDocument();
			using (Stream stream = GetType().Assembly.GetManifestResourceStream(GetType().Namespace + ".DeviceApplication.xml"))
			{
				DbC.Assert(this, stream != null, "The DTM ships no device application: " + GetType().Namespace + ".DeviceApplication.xml");
				configuration.Load(stream);
			}
			// every module knows the device type the DTM stands for (its name as the frame sees it)
			Hashtable common = new Hashtable();
			common["DeviceInformation.Name"] = _dtmName;
			// and the frame application it runs in (the modules' ApplicationFrameName), where the frame names it
			IFdtContainerInformation frameInformation = _frame as IFdtContainerInformation;
			string frameName = frameInformation == null ? null : frameInformation.ApplicationName;
			common["ApplicationEnvironmentName"] = frameName;
			_application = DeviceApplication.Load(configuration, common);
			Hashtable hostConfig = new Hashtable();
			foreach (XmlElement attribute in configuration.SelectNodes("/DeviceApplication/Host/Attribute"))
				hostConfig[attribute.GetAttribute("name")] = attribute.GetAttribute("value");
			DtmHostPort hostPort = new DtmHostPort();
			ModuleAppWrapper host = new ModuleAppWrapper(HostModuleName, HostInstance, hostConfig, _application.Timer, hostPort);
			hostPort.ParentChannel = ParentChannel;
			hostPort.Application = _application;
			hostPort.Frame = _frame;
			hostPort.SystemTag = _systemTag;
			hostPort.ResourceManager = CodiaResourceManager.GetResourceManager(deviceTypeId, _systemTag);
			_runtimeInformation = new RuntimeInformation(_systemTag, _frame,
				new ActiveFDT12Host(new FDT12Host(new HostRuntimeInformation(new FrameApplicationInformation(frameName), hostPort.ResourceManager))));
			hostPort.GuiOpened += delegate(Control gui, string functionName)
			{
				PrireLin.Frameworks.GUIBase.BaseControls.BaseForm form = (PrireLin.Frameworks.GUIBase.BaseControls.BaseForm)gui;
				// a function the GUI invokes (e.g. through its function controls) is run by the function manager
				((PrireLin.Frameworks.GUIBase.BaseControls.InteractionManager)form.GuiManager.InteractionManager).DtmFunctionInvoked +=
					delegate(object sender, PrireLin.Frameworks.GUIBase.DtmFunctionInvokedEventArgs e) { _functionExecution.InvokeFunctionRequest(++_requestId, new FunctionIdentifier(e.FunctionName), OpenParameters(e.Arguments)); };
				if (_creatingControl)
				{
					_openedGui = gui;
					return;
				}
				// opened for a GUI or another DTM: the frame is asked to show it, and takes it through the GUI proxy
				IFdtActiveX activeX = _frame as IFdtActiveX;
				if (activeX == null)
					return;
				string call = FunctionCall(functionName, form.GuiManager.GuiOpenArgs);
				lock (_requestedGuis)
					_requestedGuis[call] = gui;
				activeX.OpenActiveXControlRequest(_systemTag, call);
			};
			_application.AddModule(HostInstance, host);
			_channelPort = hostConfig["Channel"] as string;
			CoDIAException result = _application.Start();
			if (!result.IsSuccess())
				ReportError(result);

			FunctionManagerStaticMainPortBase functionManager = (FunctionManagerStaticMainPortBase)_application.GetModule(FunctionManagerInstance).MainPort;
			_functions = functionManager.GetFunctions();
			_menus = functionManager.GetMenus();
			_hostPort = hostPort;
			hostPort.DtmFunctions = _functions;
			hostPort.UserCapabilities = _frameUser;
			functionManager.ServiceModeChanged += delegate { hostPort.UserCapabilities = functionManager.ServiceMode ? EUserCapabilities.Service : _frameUser; };
			_functionExecution = (IFunctionExecutionServer)functionManager.GetService(typeof(IFunctionExecutionServer), new FunctionClient(this));
			// from the start: the children the DTM has the frame create are handed on to it
			BindTopologyEvents();
		}

		/// <summary>
		/// Loads a project (the frame's stream of the DTM's data). One that Save wrote (XML) goes
		/// back into the modules' datasets (DeviceApplication.LoadPersistence). One that the DTM's
		/// predecessor saved: the DTM's persistence converter turns it into each module's old data,
		/// which the device application hands to its modules. The device application is started
		/// here where InitNew did not. False where the DTM has no frame, an old project no
		/// converter, or the data cannot be converted (reported to the frame).
		/// </summary>
		public bool Load(Stream stream)
		{
			long start = stream.Position;
			bool saved = stream.ReadByte() == '<';
			stream.Position = start;
			if (_frame != null && saved)
			{
				XmlDocument project = new XmlDocument();
				project.Load(stream);
				if (_application == null)
				{
					_deviceType = project.DocumentElement.GetAttribute("deviceType");
					StartDeviceApplication();
				}
				_application.LoadPersistence(project);
				return true;
			}
			if (_frame == null || _persistentDataConverter == null)
				return false;
			string deviceApplicationName;
			byte[] persistence;
			Exception error = _persistentDataConverter.ConvertPersistData(stream, out deviceApplicationName, out persistence);
			if (error != null)
			{
				ReportError(new CoDIAException(error.Message, error));
				return false;
			}
			if (_application == null)
			{
				_deviceType = deviceApplicationName;
				StartDeviceApplication();
			}
			_application.LoadPreCoDIAPersistence(persistence, GetModuleAliases());
			return true;
		}

		/// <summary>
		/// Saves the DTM's project data to the frame's stream: its device type and its modules'
		/// datasets (DeviceApplication.SavePersistence), which Load takes back. False before
		/// InitNew or Load.
		/// </summary>
		public bool Save(Stream stream)
		{
			if (_application == null)
				return false;
			XmlDocument project = _application.SavePersistence();
			project.DocumentElement.SetAttribute("deviceType", _deviceType);
			byte[] data = System.Text.Encoding.UTF8.GetBytes(project.OuterXml);
			stream.Write(data, 0, data.Length);
			return true;
		}

		/// <summary>
		/// The module names that projects saved by earlier versions of the DTM use, mapped to the
		/// current ones (null: the module is gone). None by default.
		/// </summary>
		protected virtual IDictionary GetModuleAliases()
		{
			return new Hashtable();
		}

		private void ReportError(CoDIAException error)
		{
			IDtmEvents events = _frame as IDtmEvents;
			if (events != null)
				events.OnErrorMessage(_systemTag, error.Message);
		}

		/// <summary>
		/// The functions as FDT function XML:
		/// &lt;FDT&gt;&lt;FunctionInformation dtmName="..."&gt;&lt;Function functionId="..." name="..." /&gt;...
		/// </summary>
		public string GetFunctions(string operationState)
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("FDT");
			document.AppendChild(root);
			XmlElement information = document.CreateElement("FunctionInformation");
			information.SetAttribute("dtmName", _dtmName);
			information.SetAttribute("operationState", operationState);
			root.AppendChild(information);
			if (_deviceType == null)
				return document.OuterXml;
			foreach (FunctionDescriptor function in _functions)
			{
				XmlElement element = document.CreateElement("Function");
				element.SetAttribute("functionId", function.InternalName);
				element.SetAttribute("name", function.Name.ToString());
				element.SetAttribute("userInterface", function.IsGuiFunction ? "true" : "false");
				information.AppendChild(element);
			}
			return document.OuterXml;
		}

		/// <inheritdoc />
		public bool InvokeFunctionRequest(string invokeId, string functionCall)
		{
			FunctionDescriptor function = FindFunction(functionCall);
			// A function with a user interface is opened by the frame through GetActiveXGuid.
			if (function == null || function.IsGuiFunction)
				return false;
			int requestId = ++_requestId;
			_startingActions[requestId] = new ParameterAction { InvokeId = invokeId, Function = true };
			_functionExecution.InvokeFunctionRequest(requestId, new FunctionIdentifier(function.InternalName), OpenParameters(GetFunctionParameters(functionCall)));
			return true;
		}

		/// <inheritdoc />
		public bool ReleaseDtm()
		{
			if (_application != null)
			{
				// the GUIs the frame was asked to open and did not take end with the DTM
				lock (_requestedGuis)
				{
					foreach (Control gui in _requestedGuis.Values)
						gui.Dispose();
					_requestedGuis.Clear();
				}
				_application.Stop();
				_application.Dispose();
				_application = null;
				_channel = null;
				_functions = new FunctionDescriptor[0];
				CodiaResourceManager.UnregisterDeviceType(GetType().FullName, _systemTag);
			}
			_deviceType = null;
			_frame = null;
			return true;
		}

		#endregion

		/// <summary>The vendor the DTMs of this family name (the FDT adapters look their child DTMs' types up by it).</summary>
		public const string Vendor = "OBNEREL GmbH";

		/// <summary>
		/// The DTM's information (DTMInformationSchema): its name, vendor and version, and its one
		/// device type of the same, by which a frame's catalogue lists it.
		/// </summary>
		public string GetInformation(string parameterPath)
		{
			XmlDocument document = new XmlDocument();
			XmlElement fdt = document.CreateElement("FDT", "x-schema:DTMInformationSchema.xml");
			document.AppendChild(fdt);
			XmlElement info = document.CreateElement("DtmInfo", fdt.NamespaceURI);
			fdt.AppendChild(info);
			XmlElement deviceType = document.CreateElement("fdt", "DtmDeviceType", FdtXmlDocument.FdtDataTypesNamespace);
			foreach (XmlElement parent in new[] { info, deviceType })
			{
				XmlElement version = document.CreateElement("fdt", "VersionInformation", FdtXmlDocument.FdtDataTypesNamespace);
				version.SetAttribute("name", _dtmName);
				version.SetAttribute("vendor", Vendor);
				version.SetAttribute("version", GetType().Assembly.GetName().Version.ToString());
				parent.AppendChild(version);
			}
			info.AppendChild(deviceType);
			return document.OuterXml;
		}

		/// <summary>
		/// The DTM's parameters: its device type (the DTM's name) and its DtmDevice as its FDT
		/// adapter gives it (tag, address, exported variables); no DtmDevice where it has none.
		/// </summary>
		public string GetParameters(string parameterPath)
		{
			XmlDocument document = new XmlDocument();
			XmlElement fdt = document.CreateElement("FDT", "x-schema:DTMParameterSchema.xml");
			document.AppendChild(fdt);
			XmlElement deviceType = document.CreateElement("fdt", "DtmDeviceType", FdtXmlDocument.FdtDataTypesNamespace);
			XmlElement version = document.CreateElement("fdt", "VersionInformation", FdtXmlDocument.FdtDataTypesNamespace);
			version.SetAttribute("name", _dtmName);
			deviceType.AppendChild(version);
			fdt.AppendChild(deviceType);
			PrireLin.Frameworks.FdtParametersAdapter.StaticMainPortBase adapter = FindAdapter();
			if (adapter != null)
			{
				XmlElement dtmDevice = document.CreateElement("fdt", "DtmDevice", FdtXmlDocument.FdtDataTypesNamespace);
				string tag;
				adapter.GetParameters(document, dtmDevice, out tag);
				dtmDevice.SetAttribute("tag", tag);
				fdt.AppendChild(dtmDevice);
			}
			return document.OuterXml;
		}

		/// <summary>
		/// Takes the parameters the frame sets (tag and DtmDevice) into the DTM's FDT adapter and
		/// tells the frame that they changed; false where the DTM has no adapter or refuses them.
		/// </summary>
		public bool SetParameters(string parameterPath, string xmlDocument)
		{
			PrireLin.Frameworks.FdtParametersAdapter.StaticMainPortBase adapter = FindAdapter();
			XmlDocument document = new XmlDocument();
			document.LoadXml(xmlDocument);
			XmlElement dtmDevice = DtmParameters.FindDtmDevice(document);
			if (adapter == null || dtmDevice == null || !adapter.SetParameters(document, dtmDevice.GetAttribute("tag")).IsSuccess())
				return false;
			IDtmParameterEvents events = _frame as IDtmParameterEvents;
			if (events != null)
				events.OnParameterChanged(_systemTag, parameterPath);
			return true;
		}

		private PrireLin.Frameworks.FdtParametersAdapter.StaticMainPortBase FindAdapter()
		{
			if (_application != null)
				foreach (ModuleAppWrapper module in _application.Modules)
					if (module.MainPort is PrireLin.Frameworks.FdtParametersAdapter.StaticMainPortBase)
						return (PrireLin.Frameworks.FdtParametersAdapter.StaticMainPortBase)module.MainPort;
			return null;
		}

		/// <summary>
		/// The DTM's server of the kind given that another DTM reaches directly (through the direct
		/// execution service a port of its FDT adapter provides); null where it has none.
		/// </summary>
		public BrinoLin.Services.AbstractService.IAbstractServer GetDirectServer(Type serverType, BrinoLin.Services.AbstractService.IAbstractClient client, BrinoLin.Services.Extension.Fdt.Topology.NestedCallHandle nestedCallHandle)
		{
			if (_directExecution == null)
				_directExecution = (BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService.IDirectExecutionServer)FindProvidedService(typeof(BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService.IDirectExecutionServer), null);
			return _directExecution == null ? null : _directExecution.GetDirectServer(serverType, client, nestedCallHandle);
		}

		private BrinoLin.Services.Extension.Fdt.Topology.DirectExecutionService.IDirectExecutionServer _directExecution;

		/// <summary>
		/// The server of the first port of the device application that provides the service.
		/// </summary>
		private BrinoLin.Services.AbstractService.IAbstractServer FindProvidedService(Type service, BrinoLin.Services.AbstractService.IAbstractClient client)
		{
			if (_application == null)
				return null;
			foreach (ModuleAppWrapper module in _application.Modules)
				foreach (BrinoLin.Frameworks.DeviceApplicationModules.BasicBaseModules.PortBase port in module.Ports)
					foreach (BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedServiceAttribute provided in
						port.GetType().GetCustomAttributes(typeof(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes.ProvidedServiceAttribute), true))
						if (provided.Server == service)
							return port.GetService(service, client);
			return null;
		}

		#region IFdtChannelSubTopology

		private BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService.ITopologyEventsServer _topologyEvents;
		private TopologyEventsClient _topologyEventsClient;

		/// <summary>
		/// Takes the DTM's topology events server (that of its FDT adapter; none where it has none),
		/// which its FDT adapter's parent server needs once the server is handed out.
		/// </summary>
		private void BindTopologyEvents()
		{
			_topologyEventsClient = new TopologyEventsClient();
			_topologyEvents = (BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService.ITopologyEventsServer)FindProvidedService(
				typeof(BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService.ITopologyEventsServer), _topologyEventsClient);
		}

		/// <summary>
		/// Tells the DTM's topology events server (that of its FDT adapter) of the frame's
		/// topology step and waits for its answer; false where it refuses or the DTM has none.
		/// </summary>
		private bool TopologyEvent(Action<BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService.ITopologyEventsServer, int> request)
		{
			if (_topologyEvents == null)
				BindTopologyEvents();
			if (_topologyEvents == null)
				return false;
			return _topologyEventsClient.Wait(++_requestId, id => request(_topologyEvents, id)).IsSuccess();
		}

		/// <inheritdoc />
		public bool ValidateAddChild(string childSystemTag)
		{
			return TopologyEvent((server, id) => server.ValidateAddChildDtmRequest(id, null, new BrinoLin.Services.Extension.Fdt.Topology.DtmChannel(_systemTag, this), new BrinoLin.Services.Extension.Fdt.Topology.DtmReference(childSystemTag)));
		}

		/// <inheritdoc />
		public bool OnAddChild(string childSystemTag)
		{
			return TopologyEvent((server, id) => server.AddChildDtmRequest(id, null, new BrinoLin.Services.Extension.Fdt.Topology.DtmChannel(_systemTag, this), new BrinoLin.Services.Extension.Fdt.Topology.DtmReference(childSystemTag)));
		}

		/// <inheritdoc />
		public bool OnChildParameterChanged(string childSystemTag)
		{
			return TopologyEvent((server, id) => server.ChildDtmParametersChangedRequest(id, null, new BrinoLin.Services.Extension.Fdt.Topology.DtmReference(childSystemTag)));
		}

		/// <inheritdoc />
		public bool ValidateRemoveChild(string childSystemTag)
		{
			return TopologyEvent((server, id) => server.ValidateRemoveChildDtmRequest(id, null, new BrinoLin.Services.Extension.Fdt.Topology.DtmChannel(_systemTag, this), new BrinoLin.Services.Extension.Fdt.Topology.DtmReference(childSystemTag)));
		}

		/// <inheritdoc />
		public bool OnRemoveChild(string childSystemTag)
		{
			return TopologyEvent((server, id) => server.RemoveChildDtmRequest(id, null, new BrinoLin.Services.Extension.Fdt.Topology.DtmChannel(_systemTag, this), new BrinoLin.Services.Extension.Fdt.Topology.DtmReference(childSystemTag)));
		}

		/// <summary>
		/// The DTM's channels (IDtmChannel): the DTM itself is the one channel of its children, which
		/// the frame places below it and which communicate through it.
		/// </summary>
		public ICollection GetChannels()
		{
			return new object[] { this };
		}

		#endregion

		/// <summary>
		/// The channel of the DTM's parent (the node above it in the frame's topology: the first of
		/// the parent DTM's channels), as the DTM's communication callbacks pass requests on to it;
		/// null where the DTM has no parent or the parent no channel.
		/// </summary>
		private IFdtCommunication ParentChannel()
		{
			IFdtTopology topology = _frame as IFdtTopology;
			if (topology == null)
				return null;
			XmlDocument parents = new XmlDocument();
			parents.LoadXml(topology.GetParentNodes(_systemTag));
			XmlElement parent = parents.SelectSingleNode("//DtmSystemTag") as XmlElement;
			if (parent == null)
				return null;
			// (the parent stays in the project while its child is there)
			IDtmChannel channels = topology.GetDtmForSystemTag(parent.GetAttribute("systemTag")) as IDtmChannel;
			IFdtCommunication channel = null;
			if (channels != null)
				foreach (object first in channels.GetChannels())
				{
					channel = first as IFdtCommunication;
					break;
				}
			topology.ReleaseDtmForSystemTag(parent.GetAttribute("systemTag"));
			return channel == null ? null : GetCommunicationCallbacks(channel);
		}

		/// <summary>
		/// The DTM's communication with its device through its parent DTM's channel (parentDtm); a
		/// DTM may give callbacks of its own that check a request before it goes on.
		/// </summary>
		protected virtual IFdtCommunication GetCommunicationCallbacks(IFdtCommunication parentDtm)
		{
			return new DTMCommunicationCallbacks(parentDtm, this);
		}

		#region IFdtCommunication

		/// <summary>
		/// The channel for child DTMs, null where the DTM has none; made on first use.
		/// </summary>
		private DtmCommunicationChannel Channel
		{
			get
			{
				if (_channel == null && _application != null && !string.IsNullOrEmpty(_channelPort))
				{
					string[] port = _channelPort.Split('/');
					ModuleAppWrapper module = _application.GetModule(port[0]);
					_channel = new DtmCommunicationChannel(_systemTag, client =>
						(BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer)module.GetService(port[1],
							typeof(BrinoLin.Services.Application.Communication.TransactionManagementService.ITransactionManagementServer), client));
				}
				return _channel;
			}
		}

		public bool ConnectRequest(IFdtCommunicationEvents communicationEvents, string invokeId, string protocolId, string xmlDocument)
		{
			return Channel != null && Channel.ConnectRequest(communicationEvents, invokeId, protocolId, xmlDocument);
		}

		public bool TransactionRequest(string communicationReference, string invokeId, string xmlDocument)
		{
			return Channel != null && Channel.TransactionRequest(communicationReference, invokeId, xmlDocument);
		}

		public bool DisconnectRequest(string communicationReference, string invokeId, string xmlDocument)
		{
			return Channel != null && Channel.DisconnectRequest(communicationReference, invokeId, xmlDocument);
		}

		#endregion

		#region IDtmSingleDeviceDataAccess

		/// <summary>
		/// Drops the answer of a data access request still running; false where none runs under the invokeId.
		/// </summary>
		public bool CancelRequest(string invokeId)
		{
			return _dataAccessRequests.Remove(invokeId);
		}

		/// <summary>
		/// The items the DTM offers, answered through the frame's OnItemListResponse: those of its
		/// FDT adapter's online access, none where it has no such adapter.
		/// </summary>
		public void ItemListRequest(string invokeId)
		{
			IOnlineAccess onlineAccess = FindOnlineAccess();
			if (onlineAccess == null)
			{
				XmlDocument items = DtmItemInfoList.CreateBaseDocument();
				DtmItemInfoList.AppendEmptyDocument(items);
				AnswerDataAccess(invokeId, items.OuterXml, false);
				return;
			}
			onlineAccess.Sequence_IDtmSingleDeviceDataAccessItemListRequest(NewDataAccessContext(invokeId, false));
		}

		/// <summary>
		/// Reads the items of the selection (FDT item selection XML: each element with an id),
		/// answered through the frame's OnReadResponse.
		/// </summary>
		public void ReadRequest(string invokeId, string itemSelectionList)
		{
			IOnlineAccess onlineAccess = FindOnlineAccess();
			if (onlineAccess == null)
			{
				AnswerDataAccess(invokeId, EmptyItemList(), true);
				return;
			}
			XmlDocument selection = new XmlDocument();
			selection.LoadXml(itemSelectionList);
			List<string> ids = new List<string>();
			foreach (XmlAttribute id in selection.SelectNodes("//*/@id"))
				ids.Add(id.Value);
			onlineAccess.Sequence_IDtmSingleDeviceDataAccessReadRequest(NewDataAccessContext(invokeId, true), ids.ToArray());
		}

		/// <summary>
		/// The online access writes no items: the frame's OnWriteResponse gets an item list with
		/// none written.
		/// </summary>
		public void WriteRequest(string invokeId, string itemList)
		{
			IDtmSingleDeviceDataAccessEvents events = _frame as IDtmSingleDeviceDataAccessEvents;
			if (events != null)
				events.OnWriteResponse(invokeId, EmptyItemList());
		}

		private static string EmptyItemList()
		{
			XmlDocument items = DtmItemList.CreateBaseDocument();
			DtmItemList.AppendDtmItemList(items);
			return items.OuterXml;
		}

		/// <summary>
		/// The online access of the device application's FDT adapter module, null where it has none.
		/// </summary>
		private IOnlineAccess FindOnlineAccess()
		{
			if (_application == null)
				return null;
			foreach (ModuleAppWrapper module in _application.Modules)
			{
				PrireLin.Frameworks.FdtParametersAdapter.StaticMainPortBase adapter = module.MainPort as PrireLin.Frameworks.FdtParametersAdapter.StaticMainPortBase;
				if (adapter != null && adapter.OnlineAccess != null)
					return adapter.OnlineAccess;
			}
			return null;
		}

		/// <summary>
		/// The context of an online access sequence: its result (an FDT item document) is the
		/// answer to the request, unless the frame cancelled it meanwhile.
		/// </summary>
		private SequenceContext NewDataAccessContext(string invokeId, bool read)
		{
			SequenceContext context = new SequenceContext();
			_dataAccessRequests[invokeId] = context;
			context.OnExecutionFinished += delegate(SequenceContext finished)
			{
				if (!_dataAccessRequests.Remove(invokeId))
					return;
				AsyncResult result = finished.ExecutionResult.Result;
				if (!result.IsSuccessful())
					ReportError(result.ResponseCode);
				XmlDocument answer = result.ResponseParameters.Length > 0 ? result.ResponseParameters[0] as XmlDocument : null;
				AnswerDataAccess(invokeId, answer == null ? string.Empty : answer.OuterXml, read);
			};
			return context;
		}

		private void AnswerDataAccess(string invokeId, string response, bool read)
		{
			IDtmSingleDeviceDataAccessEvents events = _frame as IDtmSingleDeviceDataAccessEvents;
			if (events == null)
				return;
			if (read)
				events.OnReadResponse(invokeId, response);
			else
				events.OnItemListResponse(invokeId, response);
		}

		#endregion

		#region IDtmOnlineParameter

		/// <summary>
		/// Starts the function manager's Upload function (device to data set); false where the DTM
		/// has none. The frame's OnUploadFinished tells the end.
		/// </summary>
		public bool UploadRequest(string invokeId, string parameterPath)
		{
			return StartParameterAction(invokeId, PrireLinFunctionDescriptor.UploadFunctionName, true);
		}

		/// <summary>
		/// Starts the function manager's Download function (data set to device); false where the
		/// DTM has none. The frame's OnDownloadFinished tells the end.
		/// </summary>
		public bool DownloadRequest(string invokeId, string parameterPath)
		{
			return StartParameterAction(invokeId, PrireLinFunctionDescriptor.DownloadFunctionName, false);
		}

		/// <summary>
		/// Cancels the running upload or download of the invokeId; false where none runs.
		/// </summary>
		public bool CancelAction(string invokeId)
		{
			FunctionInstanceHandle handle = null;
			foreach (KeyValuePair<FunctionInstanceHandle, ParameterAction> running in _runningActions)
				if (running.Value.InvokeId == invokeId)
					handle = running.Key;
			// The function may end (and leave _runningActions) within the cancel request.
			if (handle != null)
				_functionExecution.CancelRequest(++_requestId, handle);
			return handle != null;
		}

		private bool StartParameterAction(string invokeId, string functionName, bool upload)
		{
			FunctionDescriptor function = null;
			foreach (FunctionDescriptor candidate in _functions)
				if (candidate.InternalName == functionName)
					function = candidate;
			if (function == null)
				return false;
			int requestId = ++_requestId;
			_startingActions[requestId] = new ParameterAction { InvokeId = invokeId, Upload = upload };
			_functionExecution.InvokeFunctionRequest(requestId, new FunctionIdentifier(function.InternalName), null);
			return true;
		}

		private void ActionFinished(ParameterAction action, bool success)
		{
			IDtmEvents events = _frame as IDtmEvents;
			if (events == null)
				return;
			if (action.Function)
				events.OnInvokedFunctionFinished(_systemTag, action.InvokeId, success);
			else if (action.Upload)
				events.OnUploadFinished(_systemTag, action.InvokeId, success);
			else
				events.OnDownloadFinished(_systemTag, action.InvokeId, success);
		}

		#endregion

		#region IDtmActiveXInformation

		/// <inheritdoc />
		public string GetActiveXGuid(string functionCall)
		{
			FunctionDescriptor function = FindFunction(functionCall);
			if (function == null || !function.IsGuiFunction)
				return string.Empty;
			return "{" + _guiType.GUID.ToString().ToUpperInvariant() + "}";
		}

		/// <inheritdoc />
		public string GetActiveXProgId(string functionCall)
		{
			FunctionDescriptor function = FindFunction(functionCall);
			if (function == null || !function.IsGuiFunction)
				return string.Empty;
			ProgIdAttribute[] progIds = (ProgIdAttribute[])_guiType.GetCustomAttributes(typeof(ProgIdAttribute), false);
			return progIds.Length > 0 ? progIds[0].Value : _guiType.FullName;
		}

		#endregion

		/// <summary>
		/// Shows the print tree as a report in a window of its own until the user closes it.
		/// </summary>
		private void ShowPrint(PrintTreenode root)
		{
			using (Form window = new Form())
			{
				window.Text = _dtmName + " - " + root.Name;
				window.Size = new System.Drawing.Size(800, 600);
				PerpetuumSoft.Reporting.View.ReportViewer viewer = new PerpetuumSoft.Reporting.View.ReportViewer();
				viewer.Dock = DockStyle.Fill;
				window.Controls.Add(viewer);
				viewer.Source = DtmPrintReport.Create(_dtmName, _systemTag, root);
				viewer.Source.RenderDocument();
				window.ShowDialog();
			}
		}

		/// <summary>
		/// The control that shows the function named in the FDT function call, null when the DTM
		/// has no such function or it has no user interface. The GUI proxy calls this from its Init.
		/// </summary>
		internal Control CreateFunctionControl(string functionCall)
		{
			FunctionDescriptor function = FindFunction(functionCall);
			if (function == null || !function.IsGuiFunction || !UserMayStart(function))
				return null;
			string[] parameters = GetFunctionParameters(functionCall);
			Control gui;
			// one the DTM asked the frame to open is running already
			lock (_requestedGuis)
				if (_requestedGuis.TryGetValue(FunctionCall(function.InternalName, parameters), out gui))
				{
					_requestedGuis.Remove(FunctionCall(function.InternalName, parameters));
					return gui;
				}
			// The host opens the function's GUI module while the function starts.
			_openedGui = null;
			_creatingControl = true;
			try
			{
				_functionExecution.InvokeFunctionRequest(++_requestId, new FunctionIdentifier(function.InternalName), OpenParameters(parameters));
			}
			finally
			{
				_creatingControl = false;
			}
			gui = _openedGui;
			_openedGui = null;
			return gui;
		}

		/// <summary>
		/// The functionId of an FDT function call: &lt;FDT&gt;&lt;FunctionCall functionId="..." /&gt;&lt;/FDT&gt;.
		/// </summary>
		public static string GetFunctionId(string functionCall)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(functionCall);
			XmlElement call = document.SelectSingleNode("/FDT/FunctionCall") as XmlElement;
			return call == null ? null : call.GetAttribute("functionId");
		}

		/// <summary>
		/// The FDT function call of the function with its parameters (see GetFunctionParameters).
		/// </summary>
		public static string FunctionCall(string functionId, string[] parameters)
		{
			System.Text.StringBuilder call = new System.Text.StringBuilder("<FDT><FunctionCall functionId=\"" + System.Security.SecurityElement.Escape(functionId) + "\">");
			foreach (string parameter in parameters ?? new string[0])
				call.Append("<FunctionParameter value=\"" + System.Security.SecurityElement.Escape(parameter) + "\" />");
			return call.Append("</FunctionCall></FDT>").ToString();
		}

		/// <summary>
		/// The parameters of an FDT function call, in their order:
		/// &lt;FunctionCall functionId="..."&gt;&lt;FunctionParameter value="..." /&gt;...&lt;/FunctionCall&gt;.
		/// </summary>
		public static string[] GetFunctionParameters(string functionCall)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(functionCall);
			List<string> parameters = new List<string>();
			foreach (XmlElement parameter in document.SelectNodes("/FDT/FunctionCall/FunctionParameter"))
				parameters.Add(parameter.GetAttribute("value"));
			return parameters.ToArray();
		}

		/// <summary>
		/// The function manager's parameters of a function called with the arguments given (the
		/// GUI it opens gets them as its GuiOpenArgs); none where there are none.
		/// </summary>
		private static FunctionParameters OpenParameters(string[] arguments)
		{
			return arguments == null || arguments.Length == 0 ? null : new FunctionOpenParameters(arguments);
		}

		/// <summary>
		/// False, reported to the frame, for a GUI function whose FDT root menu entry shows only to users
		/// above the lowest level (FunctionReferenceMenuEntry.MinimumVisibleUserCapabilities, e.g. the
		/// ADM's OEM access for the application developer) while the host's user is below it (the
		/// service mode gives the service level).
		/// </summary>
		private bool UserMayStart(FunctionDescriptor function)
		{
			foreach (MenuDescriptor menu in _menus)
				if (menu.Identifier == PrireLin.PrireLinConst.FdtRootMenuKey)
					foreach (MenuEntry entry in menu.Entries)
					{
						FunctionReferenceMenuEntry reference = entry as FunctionReferenceMenuEntry;
						if (reference != null && reference.InternalFunctionName == function.InternalName
							&& reference.MinimumVisibleUserCapabilities > MenuEntry.DefaultUserCapabilityVisibility
							&& _hostPort.UserCapabilities < reference.MinimumVisibleUserCapabilities)
						{
							ReportError(new CoDIAException(PrireLin.Infrastructure.Helper.EnumAttributeExtractor.GetEnumEntryLabel(FunctionState.DisabledUserCapabilities).ToString()));
							return false;
						}
					}
			return true;
		}

		private FunctionDescriptor FindFunction(string functionCall)
		{
			if (_deviceType == null)
				return null;
			string id = GetFunctionId(functionCall);
			foreach (FunctionDescriptor function in _functions)
				if (function.InternalName == id)
					return function;
			return null;
		}
	}
}
