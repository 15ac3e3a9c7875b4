// Stand-in for an FDT 1.2 frame application (the host program a DTM is loaded into, e.g. a plant
// asset management tool), with no COM: the DTM class is found by its [ProgId] attribute in the
// assemblies beside this program, and its user interface class by the CLSID (Guid) the DTM names.
//
//   FdtFrame.exe <ProgId>                 creates the DTM and prints its functions
//   FdtFrame.exe <ProgId> <functionId>... opens the functions one after the other: a user
//                                         interface in a window, or invoked when it has none
//                                         (a window the DTM opens then is shown as it is) and
//                                         waited for until the DTM reports its end;
//                                         <functionId>=<arg>,<arg>... calls it with parameters
//                                         (a function's user interface that the DTM asks the
//                                         frame to open, IFdtActiveX, is shown in a window beside)
//   FdtFrame.exe <ProgId> --itemlist      asks the DTM for its items (IDtmSingleDeviceDataAccess)
//   FdtFrame.exe <ProgId> --read <id>...  reads those items
//   FdtFrame.exe <ProgId> --upload        uploads the device's parameters (IDtmOnlineParameter)
//   FdtFrame.exe <ProgId> --add-child <ProgId>  creates a second DTM and places it below the first
//                                         (the parent validates it, then is told of it); the DTMs
//                                         reach each other through the frame's topology
//                                         (IFdtTopology) and lock their data sets with it; each
//                                         further --add-child <ProgId> goes below the one added
//                                         last, and the functions named after it are the last one's;
//                                         --dtm <systemTag> (FdtFrame_1, FdtFrame_2, ...) picks the DTM
//                                         of the project the functions named after it are for;
//                                         a DTM may have the frame create children of a DTM type of
//                                         its catalogue (the DTMs beside it, IDtmInformation) below
//                                         it, and delete them (IFdtTopology.CreateChild/DeleteChild)
//   FdtFrame.exe <ProgId> ... --set-address <address>  sets the bus address of the DTM added last
//                                         (its parameters with the DtmDevice's busAddress changed,
//                                         IDtm.SetParameters) and prints its parameters after; a
//                                         DTM that tells the frame of its changed parameters
//                                         (IDtmParameterEvents) has its parent told of them
//   FdtFrame.exe <ProgId> ... --child-read <index> <subindex> | --child-write <index> <subindex> <hex>
//                         | --child-identify   (in a row with functions, e.g. after OfflineGui)
//                                         acts for a child DTM under the DTM (an FF device on its
//                                         channel): connects on the DTM's communication channel,
//                                         reads or writes the FF object (after the FMS initiate) or
//                                         identifies the device, disconnects
// and prints the answers the DTM sends back. FDTFRAME_APPLICATION=<name> names the frame application
// that the frame plays to its DTMs (IFdtContainerInformation; none where unset); FDTFRAME_USER_LEVEL=<level>
// (operator, maintenance ...) the level of the frame's user it hands each DTM (IDtm.Config; none where unset).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Jigfdt.Fdt100;

namespace FdtFrame
{
	/// <summary>
	/// The frame: what a DTM sees as its container, and the receiver of its messages.
	/// </summary>
	public class Frame : IFdtContainer, IDtmEvents, IDtmSingleDeviceDataAccessEvents, IFdtTopology, IFdtContainerDataSet, IFdtActiveX, IFdtContainerInformation, IDtmParameterEvents
	{
		public const string SystemTag = "FdtFrame_1";

		/// <summary>The project's nodes: system tag, its DTM and its parent's system tag (null at the top).</summary>
		private readonly System.Collections.Generic.Dictionary<string, IDtm> _nodes = new System.Collections.Generic.Dictionary<string, IDtm>();
		private readonly System.Collections.Generic.Dictionary<string, string> _parents = new System.Collections.Generic.Dictionary<string, string>();
		/// <summary>The DTM objects handed out (GetDtmForSystemTag) and not yet given back, by system tag.</summary>
		private readonly System.Collections.Generic.Dictionary<string, int> _handedOut = new System.Collections.Generic.Dictionary<string, int>();
		/// <summary>The system tags whose data sets are locked (each DTM locks its own), with how often each is locked and not yet unlocked.</summary>
		private readonly System.Collections.Generic.Dictionary<string, int> _lockedDataSets = new System.Collections.Generic.Dictionary<string, int>();
		/// <summary>A control of the frame's GUI thread (the thread that made the frame), whose handle marshals.</summary>
		private readonly Control _guiThread = new Control();

		public Frame()
		{
			GC.KeepAlive(_guiThread.Handle);
		}

		public string ApplicationName
		{
			get { return System.Environment.GetEnvironmentVariable("FDTFRAME_APPLICATION"); }
		}

		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: FdtFrame <ProgId> [functionId]");
				return 2;
			}
			Frame frame = new Frame();
			IDtm dtm = frame.CreateDtm(args[0]);
			if (dtm == null)
			{
				Console.Error.WriteLine("No DTM class with ProgId " + args[0]);
				return 1;
			}
			if (!frame.AddNode(SystemTag, dtm, null, args[0]))
			{
				Console.Error.WriteLine("The DTM refused Environment/InitNew");
				return 1;
			}
			Console.WriteLine(dtm.GetFunctions("offline"));
			int result = 0;
			if (args.Length > 1 && args[1] == "--itemlist")
				result = frame.RequestItemList(dtm) ? 0 : 1;
			else if (args.Length > 1 && args[1] == "--read")
				result = frame.Read(dtm, args.Skip(2).ToArray()) ? 0 : 1;
			else if (args.Length > 1 && args[1] == "--upload")
				result = frame.Upload(dtm) ? 0 : 1;
			else
				for (int i = 1, nodes = 1; i < args.Length; i++)
				{
					bool done;
					if (args[i] == "--add-child" && i + 1 < args.Length)
					{
						string parent = "FdtFrame_" + nodes, child = "FdtFrame_" + ++nodes;
						done = frame.AddChild(parent, args[++i], child);
						if (!done)
						{
							result = 1;
							break;
						}
						lock (frame._nodes)
							dtm = frame._nodes[child];
					}
					else if (args[i] == "--dtm" && i + 1 < args.Length && frame._nodes.ContainsKey(args[i + 1]))
						lock (frame._nodes)
							done = (dtm = frame._nodes[args[++i]]) != null;
					else if (args[i] == "--set-address" && i + 1 < args.Length)
						done = frame.SetAddress("FdtFrame_" + nodes, args[++i]);
					else if (args[i] == "--child-read" && i + 2 < args.Length)
						done = new Child(ChannelOf(dtm)).Read(ushort.Parse(args[++i]), byte.Parse(args[++i]));
					else if (args[i] == "--child-write" && i + 3 < args.Length)
						done = new Child(ChannelOf(dtm)).Write(ushort.Parse(args[++i]), byte.Parse(args[++i]), args[++i]);
					else if (args[i] == "--child-identify")
						done = new Child(ChannelOf(dtm)).Identify();
					else
						done = frame.OpenFunction(dtm, args[i]);
					if (!done)
						result = 1;
				}
			// (the DTMs may still show windows while they stop)
			using (Timer closer = new Timer { Interval = 100 })
			{
				closer.Tick += CloseShownWindows;
				closer.Enabled = System.Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN") == "1";
				frame.ReleaseAll();
			}
			return result;
		}

		/// <summary>
		/// Puts the DTM into the project under the parent's node (null: at the top), after it took
		/// its environment and initialized.
		/// </summary>
		public bool AddNode(string systemTag, IDtm dtm, string parentSystemTag, string progId)
		{
			string userLevel = System.Environment.GetEnvironmentVariable("FDTFRAME_USER_LEVEL");
			if (!dtm.Environment(systemTag, this)
				|| (userLevel != null && !dtm.Config(new XElement("FDT", new XElement("UserInformation", new XAttribute("userLevel", userLevel))).ToString()))
				|| !dtm.InitNew(progId))
				return false;
			lock (_nodes)
			{
				_nodes[systemTag] = dtm;
				_parents[systemTag] = parentSystemTag;
			}
			return true;
		}

		/// <summary>
		/// Creates a DTM by its ProgId below the parent's node: the parent's channel validates the
		/// child (ValidateAddChild) before it is placed there and, once it accepts, is told of it
		/// (OnAddChild); a refused child leaves the project again.
		/// </summary>
		public bool AddChild(string parentSystemTag, string progId, string childSystemTag)
		{
			IDtm parent;
			lock (_nodes)
				parent = _nodes[parentSystemTag];
			IDtm child = CreateDtm(progId);
			// the child is in the project, not yet below the parent, while the parent validates it
			if (child == null || !AddNode(childSystemTag, child, null, progId))
			{
				Console.Error.WriteLine("No DTM " + progId + " to add");
				return false;
			}
			IFdtChannelSubTopology channel = parent as IFdtChannelSubTopology;
			bool accepted;
			// (a timer: it ticks in the modal loops of the windows the DTMs show meanwhile)
			using (Timer closer = new Timer { Interval = 100 })
			{
				closer.Tick += CloseShownWindows;
				closer.Enabled = System.Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN") == "1";
				accepted = channel != null && channel.ValidateAddChild(childSystemTag);
				Console.WriteLine(parentSystemTag + ": child " + childSystemTag + (accepted ? " accepted" : " refused"));
				if (accepted)
				{
					lock (_nodes)
						_parents[childSystemTag] = parentSystemTag;
					accepted = channel.OnAddChild(childSystemTag);
					Console.WriteLine(parentSystemTag + ": child " + childSystemTag + (accepted ? " added" : " not added"));
				}
			}
			if (!accepted)
				RemoveNode(childSystemTag);
			return accepted;
		}

		/// <summary>
		/// Sets the bus address of the node's DTM: its parameters with the DtmDevice's busAddress
		/// changed go back to it; its parameters after are written out.
		/// </summary>
		public bool SetAddress(string systemTag, string address)
		{
			IDtm dtm;
			lock (_nodes)
				dtm = _nodes[systemTag];
			System.Xml.XmlDocument parameters = new System.Xml.XmlDocument();
			parameters.LoadXml(dtm.GetParameters(string.Empty));
			System.Xml.XmlElement device = parameters.SelectSingleNode("//*[local-name()='DtmDevice']") as System.Xml.XmlElement;
			bool done = device != null;
			if (done)
			{
				device.SetAttribute("busAddress", address);
				done = dtm.SetParameters(string.Empty, parameters.OuterXml);
			}
			Console.WriteLine(systemTag + ": address " + address + (done ? " set: " : " refused: ") + dtm.GetParameters(string.Empty));
			return done;
		}

		/// <summary>
		/// A DTM's parameters changed: its parent's channel is told of it.
		/// </summary>
		public void OnParameterChanged(string systemTag, string parameterPath)
		{
			string parent;
			IDtm parentDtm = null;
			lock (_nodes)
				if (_parents.TryGetValue(systemTag, out parent) && parent != null)
					_nodes.TryGetValue(parent, out parentDtm);
			IFdtChannelSubTopology channel = parentDtm as IFdtChannelSubTopology;
			if (channel != null)
				Console.WriteLine(parent + ": child " + systemTag + " parameters changed" + (channel.OnChildParameterChanged(systemTag) ? "" : ", refused"));
		}

		private void RemoveNode(string systemTag)
		{
			IDtm dtm;
			lock (_nodes)
			{
				if (!_nodes.TryGetValue(systemTag, out dtm))
					return;
				_nodes.Remove(systemTag);
				_parents.Remove(systemTag);
			}
			dtm.ReleaseDtm();
		}

		/// <summary>
		/// Releases every DTM of the project, the lowest children first.
		/// </summary>
		public void ReleaseAll()
		{
			string[] tags;
			lock (_nodes)
				tags = _nodes.Keys.OrderByDescending(Depth).ToArray();
			foreach (string tag in tags)
				RemoveNode(tag);
		}

		/// <summary>
		/// How many nodes stand above the node (0: at the top).
		/// </summary>
		private int Depth(string systemTag)
		{
			int depth = 0;
			for (string parent = _parents[systemTag]; parent != null && _parents.ContainsKey(parent); parent = _parents[parent])
				depth++;
			return depth;
		}

		/// <summary>
		/// How often the node's DTM object is handed out and not given back (0: not at all).
		/// </summary>
		public int HandedOut(string systemTag)
		{
			lock (_handedOut)
			{
				int count;
				return _handedOut.TryGetValue(systemTag, out count) ? count : 0;
			}
		}

		private static string NodeList(System.Collections.Generic.IEnumerable<string> systemTags)
		{
			System.Text.StringBuilder list = new System.Text.StringBuilder("<DtmSystemTagList>");
			foreach (string tag in systemTags)
				list.Append("<DtmSystemTag systemTag=\"" + System.Security.SecurityElement.Escape(tag) + "\" />");
			return list.Append("</DtmSystemTagList>").ToString();
		}

		public string GetChildNodes(string systemTag)
		{
			lock (_nodes)
				return NodeList(_parents.Where(p => p.Value == systemTag).Select(p => p.Key).ToArray());
		}

		public string GetParentNodes(string systemTag)
		{
			lock (_nodes)
			{
				string parent;
				return NodeList(_parents.TryGetValue(systemTag, out parent) && parent != null ? new[] { parent } : new string[0]);
			}
		}

		public object GetDtmForSystemTag(string systemTag)
		{
			IDtm dtm;
			lock (_nodes)
				if (!_nodes.TryGetValue(systemTag, out dtm))
					return null;
			lock (_handedOut)
				_handedOut[systemTag] = HandedOut(systemTag) + 1;
			return dtm;
		}

		public bool ReleaseDtmForSystemTag(string systemTag)
		{
			lock (_handedOut)
			{
				if (HandedOut(systemTag) == 0)
					return false;
				_handedOut[systemTag]--;
			}
			return true;
		}

		/// <summary>
		/// Each DTM locks its own data set (its node's), whatever other DTMs hold; the node has one
		/// DTM object, so a lock it holds is granted again (and stays until unlocked as often).
		/// </summary>
		public bool LockDataSet(string systemTag)
		{
			lock (_nodes)
			{
				int count;
				_lockedDataSets.TryGetValue(systemTag, out count);
				_lockedDataSets[systemTag] = count + 1;
			}
			Console.WriteLine(systemTag + ": data set locked");
			return true;
		}

		public bool UnlockDataSet(string systemTag)
		{
			lock (_nodes)
			{
				int count;
				if (!_lockedDataSets.TryGetValue(systemTag, out count))
					return false;
				if (count > 1)
					_lockedDataSets[systemTag] = count - 1;
				else
					_lockedDataSets.Remove(systemTag);
			}
			Console.WriteLine(systemTag + ": data set unlocked");
			return true;
		}

		/// <summary>The frame's catalogue: each DTM class of this program's folder that tells its information, by ProgId.</summary>
		private System.Collections.Generic.Dictionary<string, XElement> _catalogue;

		private System.Collections.Generic.Dictionary<string, XElement> Catalogue
		{
			get
			{
				lock (_nodes)
					if (_catalogue == null)
					{
						_catalogue = new System.Collections.Generic.Dictionary<string, XElement>();
						foreach (Type type in FindTypes(t => typeof(IDtmInformation).IsAssignableFrom(t) && typeof(IDtm).IsAssignableFrom(t) && t.IsDefined(typeof(ProgIdAttribute), false)))
						{
							IDtmInformation information = (IDtmInformation)Activator.CreateInstance(type);
							_catalogue[((ProgIdAttribute)type.GetCustomAttributes(typeof(ProgIdAttribute), false)[0]).Value] = XElement.Parse(information.GetInformation(string.Empty));
						}
					}
				return _catalogue;
			}
		}

		private static readonly XNamespace FdtTypes = "x-schema:FDTDataTypesSchema.xml";

		public string GetDtmInfoList()
		{
			XNamespace information = "x-schema:DTMInformationSchema.xml";
			return new XElement(information + "FDT", new XAttribute(XNamespace.Xmlns + "fdt", FdtTypes.NamespaceName),
				Catalogue.Values.SelectMany(i => i.Elements())).ToString(SaveOptions.DisableFormatting);
		}

		/// <summary>
		/// Creates a DTM of the device type (its VersionInformation's name, vendor and version as the
		/// catalogue lists them) below the node, as --add-child does, on the frame's GUI thread.
		/// </summary>
		public object CreateChild(string deviceType, string systemTag)
		{
			XElement wanted = XElement.Parse(deviceType).Descendants(FdtTypes + "VersionInformation").First();
			string progId = Catalogue.Where(d => d.Value.Descendants(FdtTypes + "DtmDeviceType").Elements(FdtTypes + "VersionInformation")
				.Any(v => new[] { "name", "vendor", "version" }.All(a => (string)v.Attribute(a) == (string)wanted.Attribute(a)))).Select(d => d.Key).FirstOrDefault();
			if (progId == null)
				return null;
			return _guiThread.Invoke((Func<object>)delegate
			{
				string child;
				lock (_nodes)
					child = Enumerable.Range(_nodes.Count + 1, _nodes.Count + 1).Select(n => "FdtFrame_" + n).First(t => !_nodes.ContainsKey(t));
				if (!AddChild(systemTag, progId, child))
					return null;
				lock (_nodes)
					return _nodes[child];
			});
		}

		/// <summary>
		/// Deletes the node, once its parent's channel agreed and was told (on the frame's GUI
		/// thread), with the nodes below it.
		/// </summary>
		public bool DeleteChild(string systemTag)
		{
			return (bool)_guiThread.Invoke((Func<bool>)delegate
			{
				string parent;
				IDtm parentDtm = null;
				lock (_nodes)
					if (_parents.TryGetValue(systemTag, out parent) && parent != null)
						_nodes.TryGetValue(parent, out parentDtm);
				IFdtChannelSubTopology channel = parentDtm as IFdtChannelSubTopology;
				bool removed = channel != null && channel.ValidateRemoveChild(systemTag) && channel.OnRemoveChild(systemTag);
				Console.WriteLine(parent + ": child " + systemTag + (removed ? " removed" : " not removed"));
				if (!removed)
					return false;
				string[] tags;
				lock (_nodes)
					tags = _nodes.Keys.Where(t => t == systemTag || Above(systemTag, t)).OrderByDescending(Depth).ToArray();
				foreach (string tag in tags)
					RemoveNode(tag);
				return true;
			});
		}

		/// <summary>Whether the node stands somewhere above the other.</summary>
		private bool Above(string systemTag, string other)
		{
			for (string parent = _parents[other]; parent != null && _parents.ContainsKey(parent); parent = _parents[parent])
				if (parent == systemTag)
					return true;
			return false;
		}

		/// <summary>
		/// Creates the class that carries the ProgId in the assemblies of this program's folder.
		/// </summary>
		public IDtm CreateDtm(string progId)
		{
			Type type = FindType(t => HasProgId(t, progId));
			return type == null ? null : Activator.CreateInstance(type) as IDtm;
		}

		/// <summary>
		/// Opens a function of the DTM: the DTM names the user interface class for it (created here
		/// and shown in a window until closed), or, where it names none, the function is invoked.
		/// </summary>
		public bool OpenFunction(IDtm dtm, string functionId)
		{
			string[] arguments = new string[0];
			int equals = functionId.IndexOf('=');
			if (equals >= 0)
			{
				arguments = functionId.Substring(equals + 1).Split(',');
				functionId = functionId.Substring(0, equals);
			}
			string functionCall = "<FDT><FunctionCall functionId=\"" + System.Security.SecurityElement.Escape(functionId) + "\">"
				+ string.Concat(arguments.Select(a => "<FunctionParameter value=\"" + System.Security.SecurityElement.Escape(a) + "\" />"))
				+ "</FunctionCall></FDT>";
			IDtmActiveXInformation activeXInformation = dtm as IDtmActiveXInformation;
			string clsid = activeXInformation == null ? string.Empty : activeXInformation.GetActiveXGuid(functionCall);
			if (clsid.Length == 0)
			{
				// (a timer: it ticks in the modal loops of the windows the DTM shows too)
				Timer closer = new Timer { Interval = 100 };
				closer.Tick += CloseShownWindows;
				closer.Enabled = System.Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN") == "1";
				try
				{
					// the DTM reports the function's end (OnInvokedFunctionFinished); windows it
					// shows meanwhile are served here
					bool earlier;
					_finished.TryRemove(functionId, out earlier);
					try
					{
						if (!dtm.InvokeFunctionRequest(functionId, functionCall))
							return false;
					}
					catch (Exception exception)
					{
						// as a COM call's failure reaches a frame
						Console.WriteLine(SystemTag + ": function " + functionId + " refused: " + exception.Message);
						return false;
					}
					while (!_finished.ContainsKey(functionId))
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(20);
					}
					return _finished[functionId];
				}
				finally
				{
					closer.Dispose();
				}
			}
			Form window = CreateWindow(dtm, functionId, functionCall, clsid);
			if (window == null)
				return false;
			// the window runs until it is gone, with the timer for the windows the DTM shows meanwhile;
			// not Application.Run: under Mono its loop ends on the quit message the closed window
			// posts, which a message box shown right then takes and drops, and the loop waits on
			using (window)
			using (Timer closer = new Timer { Interval = 100 })
			{
				closer.Tick += CloseShownWindows;
				closer.Enabled = System.Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN") == "1";
				window.Show();
				while (!window.IsDisposed)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}
			}
			return true;
		}

		/// <summary>
		/// The window with the user interface (of the CLSID the DTM named) of the function call,
		/// null where the DTM does not take it; it is written out once shown.
		/// </summary>
		private Form CreateWindow(IDtm dtm, string functionId, string functionCall, string clsid)
		{
			Guid guid = new Guid(clsid);
			Type guiType = FindType(t => t.IsDefined(typeof(GuidAttribute), false) && t.GUID == guid);
			Control gui = guiType == null ? null : Activator.CreateInstance(guiType) as Control;
			IDtmActiveXControl control = gui as IDtmActiveXControl;
			if (control == null)
				return null;
			// with the timer for the windows the GUI shows while it starts
			using (Timer closer = new Timer { Interval = 100 })
			{
				closer.Tick += CloseShownWindows;
				closer.Enabled = System.Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN") == "1";
				if (!control.Init(dtm, functionCall))
					return null;
			}
			Form window = new Form();
			window.Text = functionId;
			window.Size = new System.Drawing.Size(800, 600);
			gui.Dock = DockStyle.Fill;
			window.Controls.Add(gui);
			window.Shown += delegate { Console.WriteLine("opened " + functionId); };
			window.FormClosing += delegate { control.PrepareToRelease(); };
			if (System.Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN") == "1")
				window.Shown += delegate { WriteTexts(window, false); window.Close(); };
			return window;
		}

		/// <summary>
		/// A DTM asks to show the user interface of a function (one its GUI or another DTM started):
		/// the frame opens it as for its own call, in a window beside the others, once the current
		/// request has returned (on the frame's GUI thread).
		/// </summary>
		public bool OpenActiveXControlRequest(string systemTag, string functionCall)
		{
			IDtm dtm;
			lock (_nodes)
				if (!_nodes.TryGetValue(systemTag, out dtm))
					return false;
			IDtmActiveXInformation activeXInformation = dtm as IDtmActiveXInformation;
			string clsid = activeXInformation == null ? string.Empty : activeXInformation.GetActiveXGuid(functionCall);
			if (clsid.Length == 0)
				return false;
			_guiThread.BeginInvoke((MethodInvoker)delegate
			{
				Form window = CreateWindow(dtm, XElement.Parse(functionCall).Element("FunctionCall").Attribute("functionId").Value, functionCall, clsid);
				if (window == null)
					return;
				window.FormClosed += delegate { window.Dispose(); };
				window.Show();
			});
			return true;
		}

		/// <summary>
		/// Scripted runs: a window the DTM shows is written out (its title, the text of its text
		/// boxes and its trees' nodes) and closed.
		/// </summary>
		private static void CloseShownWindows(object sender, EventArgs e)
		{
			foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
			{
				Console.WriteLine("window " + window.Text);
				WriteTexts(window);
				window.Close();
			}
		}

		private static void WriteTexts(Control control, bool textBoxes = true)
		{
			if (textBoxes && control is TextBoxBase)
				Console.WriteLine(control.Text);
			if (control is TreeView)
				WriteNodes(((TreeView)control).Nodes, string.Empty);
			foreach (Control child in control.Controls)
				WriteTexts(child, textBoxes);
		}

		/// <summary>A tree's nodes, each child indented below its parent.</summary>
		private static void WriteNodes(TreeNodeCollection nodes, string indent)
		{
			foreach (TreeNode node in nodes)
			{
				Console.WriteLine(indent + node.Text);
				WriteNodes(node.Nodes, indent + "  ");
			}
		}

		public void OnErrorMessage(string systemTag, string errorMessage)
		{
			Console.Error.WriteLine(systemTag + ": " + errorMessage);
		}

		/// <summary>
		/// Asks the DTM for its item list; false where it has no single-device data access or does
		/// not answer.
		/// </summary>
		public bool RequestItemList(IDtm dtm)
		{
			IDtmSingleDeviceDataAccess dataAccess = dtm as IDtmSingleDeviceDataAccess;
			if (dataAccess == null)
				return false;
			_answers.Clear();
			dataAccess.ItemListRequest("itemlist");
			return _answers.Contains("itemlist");
		}

		/// <summary>
		/// Reads the items of the given ids from the DTM.
		/// </summary>
		public bool Read(IDtm dtm, string[] itemIds)
		{
			IDtmSingleDeviceDataAccess dataAccess = dtm as IDtmSingleDeviceDataAccess;
			if (dataAccess == null)
				return false;
			string selection = "<FDT><ItemSelectionList>"
				+ string.Concat(itemIds.Select(id => "<ItemSelection id=\"" + System.Security.SecurityElement.Escape(id) + "\" />"))
				+ "</ItemSelectionList></FDT>";
			_answers.Clear();
			dataAccess.ReadRequest("read", selection);
			return _answers.Contains("read");
		}

		/// <summary>
		/// Starts the DTM's upload; false where it has none.
		/// </summary>
		public bool Upload(IDtm dtm)
		{
			IDtmOnlineParameter parameters = dtm as IDtmOnlineParameter;
			return parameters != null && parameters.UploadRequest("upload", string.Empty);
		}

		private readonly System.Collections.Generic.List<string> _answers = new System.Collections.Generic.List<string>();

		public void OnItemListResponse(string invokeId, string response)
		{
			_answers.Add(invokeId);
			Console.WriteLine("item list " + invokeId + ": " + response);
		}

		public void OnReadResponse(string invokeId, string response)
		{
			_answers.Add(invokeId);
			Console.WriteLine("read " + invokeId + ": " + response);
		}

		public void OnWriteResponse(string invokeId, string response)
		{
			_answers.Add(invokeId);
			Console.WriteLine("written " + invokeId + ": " + response);
		}

		public void OnUploadFinished(string systemTag, string invokeId, bool success)
		{
			Console.WriteLine(systemTag + ": upload " + invokeId + (success ? " done" : " failed"));
		}

		public void OnDownloadFinished(string systemTag, string invokeId, bool success)
		{
			Console.WriteLine(systemTag + ": download " + invokeId + (success ? " done" : " failed"));
		}

		private readonly System.Collections.Concurrent.ConcurrentDictionary<string, bool> _finished = new System.Collections.Concurrent.ConcurrentDictionary<string, bool>();

		public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success)
		{
			_finished[invokeId] = success;
			Console.WriteLine(systemTag + ": function " + invokeId + (success ? " done" : " failed"));
		}

		/// <summary>
		/// A child DTM under the DTM, as the frame holds it: its communication requests (FDT FF H1
		/// documents) are handed to its parent's channel; the answers are written out.
		/// </summary>
		public sealed class Child : IFdtCommunicationEvents
		{
			private const string Root = "<FDT xmlns=\"x-schema:FdtFFH1CommunicationSchema.xml\" xmlns:fdt=\"x-schema:FDTDataTypesSchema.xml\" xmlns:fftypes=\"x-schema:FdtFFDataTypesSchema.xml\" xmlns:fms=\"x-schema:FdtFFFmsSchema.xml\">";
			private const string Address = "<fftypes:DataLinkAddress nodeId=\"20\" linkId=\"0\" selector=\"0\" />";
			private readonly IFdtCommunication _parent;
			private readonly System.Collections.Concurrent.BlockingCollection<string> _answers = new System.Collections.Concurrent.BlockingCollection<string>();

			public Child(IFdtCommunication parent)
			{
				_parent = parent;
			}

			public void OnConnectResponse(string invokeId, string response) { _answers.Add(response); }
			public void OnTransactionResponse(string invokeId, string response) { _answers.Add(response); }
			public void OnDisconnectResponse(string invokeId, string response) { _answers.Add(response); }

			/// <summary>The answer to the request sent (written out), null where none came.</summary>
			private string Answer(string what, bool sent)
			{
				string answer;
				if (!sent || !_answers.TryTake(out answer, 20000))
				{
					Console.WriteLine(what + ": no answer");
					return null;
				}
				Console.WriteLine(what + ": " + answer);
				return answer;
			}

			private static string CommunicationReference(string document)
			{
				System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
				xml.LoadXml(document);
				System.Xml.XmlAttribute reference = (System.Xml.XmlAttribute)xml.SelectSingleNode("//@*[local-name()='communicationReference']");
				return reference == null ? null : reference.Value;
			}

			private string Connect()
			{
				if (_parent == null)
					return null;
				string connected = Answer("connect", _parent.ConnectRequest(this, "connect", "FF H1", Root + "<ConnectRequest /></FDT>"));
				return connected == null ? null : CommunicationReference(connected);
			}

			private void Disconnect(string reference)
			{
				Answer("disconnect", _parent.DisconnectRequest(reference, "disconnect",
					Root + "<DisconnectRequest fftypes:communicationReference=\"" + reference + "\" /></FDT>"));
			}

			public bool Read(ushort index, byte subIndex)
			{
				return Fms("read", "<fms:FmsReadRequest><fms:AccessSpecificationVar><fftypes:Index fdt:index=\"" + index + "\" /></fms:AccessSpecificationVar><fftypes:SubIndex subIndex=\"" + subIndex + "\" /></fms:FmsReadRequest>", "FmsReadResponse");
			}

			public bool Write(ushort index, byte subIndex, string hexBytes)
			{
				return Fms("write", "<fms:FmsWriteRequest><fms:AccessSpecificationVar><fftypes:Index fdt:index=\"" + index + "\" /></fms:AccessSpecificationVar><fftypes:SubIndex subIndex=\"" + subIndex + "\" /><fdt:CommunicationData byteArray=\"" + hexBytes + "\" /></fms:FmsWriteRequest>", "FmsStandardResponse");
			}

			/// <summary>Connect, FMS initiate, the FMS request, disconnect; true where it was answered with the response expected.</summary>
			private bool Fms(string what, string request, string expected)
			{
				string reference = Connect();
				if (reference == null)
					return false;
				string initiated = Answer("initiate", _parent.TransactionRequest(reference, "initiate",
					Root + "<fms:FmsInitiateRequest fdt:tag=\"ZENRAFEN\">" + Address + "</fms:FmsInitiateRequest></FDT>"));
				string answer = initiated != null && initiated.Contains("FmsInitiateResponse")
					? Answer(what, _parent.TransactionRequest(reference, what, Root + request + "</FDT>"))
					: null;
				Disconnect(reference);
				return answer != null && answer.Contains(expected);
			}

			public bool Identify()
			{
				string reference = Connect();
				if (reference == null)
					return false;
				string identified = Answer("identify", _parent.TransactionRequest(reference, "identify",
					Root + "<SmIdentifyRequest>" + Address + "</SmIdentifyRequest></FDT>"));
				Disconnect(reference);
				return identified != null && identified.Contains("SmIdentifyResponse");
			}
		}

		/// <summary>
		/// The DTM's first channel (of its IDtmChannel collection), through which its children
		/// communicate; null where it has none.
		/// </summary>
		public static IFdtCommunication ChannelOf(IDtm dtm)
		{
			IDtmChannel channels = dtm as IDtmChannel;
			return channels == null ? null : channels.GetChannels().Cast<object>().FirstOrDefault() as IFdtCommunication;
		}

		private static bool HasProgId(Type type, string progId)
		{
			ProgIdAttribute[] attributes = (ProgIdAttribute[])type.GetCustomAttributes(typeof(ProgIdAttribute), false);
			return attributes.Length > 0 && attributes[0].Value == progId;
		}

		private static Type FindType(Predicate<Type> match)
		{
			return FindTypes(match).FirstOrDefault();
		}

		private static System.Collections.Generic.IEnumerable<Type> FindTypes(Predicate<Type> match)
		{
			string folder = Path.GetDirectoryName(typeof(Frame).Assembly.Location);
			foreach (string file in Directory.GetFiles(folder, "*.dll"))
			{
				Type[] types;
				try
				{
					types = Assembly.LoadFrom(file).GetTypes();
				}
				catch (BadImageFormatException)
				{
					continue;
				}
				catch (ReflectionTypeLoadException exception)
				{
					types = exception.Types;
				}
				foreach (Type type in types)
					if (type != null && type.IsClass && !type.IsAbstract && match(type))
						yield return type;
			}
		}
	}
}
