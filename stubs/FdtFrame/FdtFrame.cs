// Stand-in for an FDT 1.2 frame application (the host program a DTM is loaded into, e.g. a plant
// asset management tool), with no COM: the DTM class is found by its [ProgId] attribute in the
// assemblies beside this program, and its user interface class by the CLSID (Guid) the DTM names.
//
//   FdtFrame.exe <ProgId>                 creates the DTM and prints its functions
//   FdtFrame.exe <ProgId> <functionId>... opens the functions one after the other: a user
//                                         interface in a window, or invoked when it has none
//                                         (a window the DTM opens then is shown as it is)
//   FdtFrame.exe <ProgId> --itemlist      asks the DTM for its items (IDtmSingleDeviceDataAccess)
//   FdtFrame.exe <ProgId> --read <id>...  reads those items
//   FdtFrame.exe <ProgId> --upload        uploads the device's parameters (IDtmOnlineParameter)
// and prints the answers the DTM sends back.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jigfdt.Fdt100;

namespace FdtFrame
{
	/// <summary>
	/// The frame: what a DTM sees as its container, and the receiver of its messages.
	/// </summary>
	public class Frame : IFdtContainer, IDtmEvents, IDtmSingleDeviceDataAccessEvents
	{
		public const string SystemTag = "FdtFrame_1";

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
			if (!dtm.Environment(SystemTag, frame) || !dtm.InitNew(args[0]))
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
				foreach (string functionId in args.Skip(1))
					if (!frame.OpenFunction(dtm, functionId))
						result = 1;
			dtm.ReleaseDtm();
			return result;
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
			string functionCall = "<FDT><FunctionCall functionId=\"" + System.Security.SecurityElement.Escape(functionId) + "\" /></FDT>";
			IDtmActiveXInformation activeXInformation = dtm as IDtmActiveXInformation;
			string clsid = activeXInformation == null ? string.Empty : activeXInformation.GetActiveXGuid(functionCall);
			if (clsid.Length == 0)
			{
				if (System.Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN") == "1")
					Application.Idle += CloseShownWindows;
				try
				{
					return dtm.InvokeFunctionRequest(functionId, functionCall);
				}
				finally
				{
					Application.Idle -= CloseShownWindows;
				}
			}
			Guid guid = new Guid(clsid);
			Type guiType = FindType(t => t.IsDefined(typeof(GuidAttribute), false) && t.GUID == guid);
			Control gui = guiType == null ? null : Activator.CreateInstance(guiType) as Control;
			IDtmActiveXControl control = gui as IDtmActiveXControl;
			if (control == null || !control.Init(dtm, functionCall))
				return false;
			using (Form window = new Form())
			{
				window.Text = functionId;
				window.Size = new System.Drawing.Size(800, 600);
				gui.Dock = DockStyle.Fill;
				window.Controls.Add(gui);
				window.Shown += delegate { Console.WriteLine("opened " + functionId); };
				window.FormClosing += delegate { control.PrepareToRelease(); };
				if (System.Environment.GetEnvironmentVariable("FDTFRAME_CLOSE_WHEN_SHOWN") == "1")
					window.Shown += delegate { window.Close(); };
				Application.Run(window);
			}
			return true;
		}

		/// <summary>
		/// Scripted runs: a window the DTM shows is written out (its title and the text of its text
		/// boxes) and closed.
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

		private static void WriteTexts(Control control)
		{
			if (control is TextBoxBase)
				Console.WriteLine(control.Text);
			foreach (Control child in control.Controls)
				WriteTexts(child);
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

		public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success)
		{
			Console.WriteLine(systemTag + ": function " + invokeId + (success ? " done" : " failed"));
		}

		private static bool HasProgId(Type type, string progId)
		{
			ProgIdAttribute[] attributes = (ProgIdAttribute[])type.GetCustomAttributes(typeof(ProgIdAttribute), false);
			return attributes.Length > 0 && attributes[0].Value == progId;
		}

		private static Type FindType(Predicate<Type> match)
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
						return type;
			}
			return null;
		}
	}
}
