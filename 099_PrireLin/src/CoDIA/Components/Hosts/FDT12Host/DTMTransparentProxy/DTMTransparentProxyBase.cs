using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using Jigfdt.Fdt100;
using PrireLin.DataTypes;
using PrireLin.Services.Extensions.Fdt.PersistenceConversion;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The FDT 1.2 face of a DTM: the COM class a frame application creates by the DTM's ProgId.
	/// It keeps what the frame hands it (system tag, frame, device type), lists the DTM's functions
	/// to the frame and names the user interface class (the DTM's GUITransparentProxy type) that
	/// shows them.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public abstract class DTMTransparentProxyBase : IDtm, IDtmActiveXInformation
	{
		/// <summary>The operation state in which a frame asks for the functions of a DTM it has not yet connected.</summary>
		public const string OfflineOperationState = "offline";

		private readonly string _dtmName;
		private readonly Type _guiType;
		private readonly IPersistentDataConverter _persistentDataConverter;
		private string _systemTag;
		private IFdtContainer _frame;
		private string _deviceType;
		// The functions that the function manager of the hosted device application publishes. The
		// device application server (CoDIA.Components.DeviceApplicationServer) that starts the
		// device application's modules on InitNew is not written yet, so the list stays empty.
		private FunctionDescriptor[] _functions = new FunctionDescriptor[0];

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

		/// <inheritdoc />
		public bool InitNew(string deviceType)
		{
			// The frame calls Environment first; a DTM without a frame has no one to report to.
			if (_frame == null)
				return false;
			_deviceType = deviceType;
			return true;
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
			// Starting a function of the device application is not written yet (see _functions).
			return false;
		}

		/// <inheritdoc />
		public bool ReleaseDtm()
		{
			_deviceType = null;
			_frame = null;
			return true;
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
		/// The control that shows the function named in the FDT function call, null when the DTM
		/// has no such function or it has no user interface. The GUI proxy calls this from its Init.
		/// </summary>
		internal Control CreateFunctionControl(string functionCall)
		{
			FunctionDescriptor function = FindFunction(functionCall);
			if (function == null || !function.IsGuiFunction)
				return null;
			// The GUI module of the function is created by the device application (not written yet,
			// see _functions).
			return null;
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
