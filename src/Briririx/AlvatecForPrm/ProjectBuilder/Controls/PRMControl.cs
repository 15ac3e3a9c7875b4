/*
 * Hosts the PRM project builder view: a main tree of ports, ADMs and segments that mirrors the
 * alvatec model, a device filter tree, a warning area and a side panel for diagnostic gateways.
 * The model is filled in one of three ways: from an XML topology, from a device path file compared
 * against the current segments, or by a device tag import. Each route rebuilds tree nodes from the
 * model and then reruns the port checks. Those checks set port icons and two warnings, and the
 * warnings' visibility decides the flags raised through UpdateToolbar. Most user actions run as
 * chains of dialog-closed callbacks that share the parser and device array fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;

using PrireLin.Frameworks.GUIBase;
using BrinoLin.Infrastructure.Localization;

using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Components.GUI.Xceed;

using Briririx.Alvatec.Controls;
using Briririx.AlvatecForPrm.ProjectBuilder;
using Briririx.AlvatecForPrm.ProjectBuilder.Devices;
using Briririx.AlvatecForPrm.ProjectBuilder.ExportDialog;
using Briririx.AlvatecForPrm.ProjectBuilder.Parser;

using Briririx.Shared.Gui.ProjectBuilder.Builder;
using Briririx.Shared.Gui.ProjectBuilder.Controls;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.Shared.Gui.ProjectBuilder.Devices;

using BasicDataTypes = BrinoLin.BasicDataTypes;

using Briririx.AlvatecForPrm.OfflineGui.Parser;
using DataTypes = Briririx.DataTypes;
using ALVATECTopologyDataTypes = Briririx.DataTypes.ALVATECTopology;
using System.Drawing;
using Xceed.SmartUI;
using PrireLin.Frameworks.GUIBase.StandardControls;


namespace Briririx.AlvatecForPrm.ProjectBuilder.Controls
{
	// The classes, not the namespaces of the same names (one assembly holds both here).
	using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
	using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;
	/// <summary>
	///   Main documentation class.
	/// </summary>
	public partial class PRMControl : Briririx.Shared.Gui.ProjectBuilder.Controls.ProjectBuilderControlBase
	{
		/// <summary>
		/// Carries the two toolbar flags computed by RaiseUpdateToolbar; both are fixed at
		/// construction and exposed read-only.
		/// </summary>
		public class UpdateToolbarEventArgs : System.EventArgs
		{
			private bool exportEnabled;
			private bool selectSegmentEnabled;

			/// <summary>
			/// The select-segment flag comes first and the export flag second, which is the reverse
			/// of the field order; RaiseUpdateToolbar passes them in this order.
			/// </summary>
			public UpdateToolbarEventArgs(bool SelectSegmentEnabled, bool ExportEnabled)
			{
				this.selectSegmentEnabled = SelectSegmentEnabled;
				this.exportEnabled = ExportEnabled;
			}

			public bool ExportEnabled
			{
				get { return this.exportEnabled; }
			}

			public bool SelectSegmentEnabled
			{
				get { return this.selectSegmentEnabled; }
			}
		}

		/// <summary>
		/// Raised only from RaiseUpdateToolbar, which runs after every CheckPortData and on
		/// parameter state changes; with no subscriber nothing is sent.
		/// </summary>
		public event UpdateToolbarDelegate UpdateToolbar;
		public delegate void UpdateToolbarDelegate(object sender, UpdateToolbarEventArgs e);

		/// <summary>
		/// Defines the regular expression which matches any IP address like 10.1.1.1 <para/>
		/// The first capturing group holds the matched ip address.
		/// </summary>
		private static readonly Regex ipAddressRegex = new Regex("(\\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\b)|()");

		/// <summary>
		/// Default ctor
		/// </summary>
		public PRMControl()
			: base(GetSettingsRegistryPath())
		{
			Licenser.LicenseKey = Licenses.GetLicense(typeof(Licenser));

			// Exceptions from building the controls or preparing the first document are passed to
			// DbC.Fail with a fixed message.
			try
			{
				InitializeComponent();

				//Framework method
				base.PrepareNewDocument();
			}
			catch (Exception e)
			{
				BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, "Exception in PRMControl constructor!", e);
			}

			// Puts the bottom filter section at the splitter's minimum, 200 as set in
			// InitializeComponent, so the main tree gets the remaining height.
			splitter1.SplitPosition = splitter1.MinSize;
		}

		/// <summary>
		///   Virtual function that allows inherited classes to use the
		///   existing AlvatecSystem functionality and xml parser for dedicated
		///   device types.
		/// </summary>
		public override void CreateNewAlvatec()
		{
			// Replaces the model with an AlvatecPrm and hooks DeserializeDevice in as its device
			// callback, so devices read back from serialized data go through GetWelbetorDevice.
			alvatec = new Briririx.AlvatecForPrm.ProjectBuilder.Data.AlvatecPrm();
			alvatec.DeviceDeserializer = DeserializeDevice;
		}

		/// <summary>
		/// Deserializes the given device serialization string for the specified segment fromm 
		/// a smart chain device
		/// </summary>
		/// <param name="deviceSerializationData"></param>
		/// <param name="segment"></param>
		/// <returns></returns>
		private IDevice DeserializeDevice(string deviceSerializationData, Segment segment)
		{
			//if serialization string is not there, return null
			if (!string.IsNullOrEmpty(deviceSerializationData))
			{

				// Null or empty data yields null; otherwise the result of GetWelbetorDevice is
				// returned only if it implements IDevice, and null is returned otherwise because
				// of the as cast.
				return Device.GetWelbetorDevice(deviceSerializationData) as IDevice;
			}

			return null;
		}

		/// <summary>
		///   Returns the TreeNode at the given point
		/// </summary>
		/// <param name="p"></param>
		/// <returns>The TreeNode at the given point</returns>
		public TreeNode GetTreeNodeAt(System.Drawing.Point p)
		{
			// Drag event coordinates are screen coordinates, so the point is converted to the
			// tree's client space before hit testing; the result is null when no node is under the
			// point.
			System.Drawing.Point cp = treeView.PointToClient(p);
			return treeView.GetNodeAt(cp);
		}

		/// <summary>
		///   Start documentation dialog
		/// </summary>
		public void Export()
		{
			//Shows command modal dialog
			PRMExport exportDialog = new PRMExport(this.alvatec, this.reportFileName);

			// The dialog receives the model and the temporary report file written by Initialize;
			// no close handler is passed.
			InteractionManager.ShowCustomDialog(exportDialog, null);
		}


		/// <summary>
		/// Modal dialog to compare current configuration with device path file
		/// </summary>
		public void CompareProjectDialog()
		{
			// The device path file is first looked for at a fixed local path; if it exists the
			// user is asked whether to import it, otherwise the regular file dialog opens at once.
			FileInfo fileInfo = new FileInfo("C:\\PRM\\FBCom\\Config\\DevicePath.txt");

			if (fileInfo.Exists)
			{
				//Ask user if he wants to open the file with default path
				BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, this.ResourceManager);

				// Yes imports the found file, No falls back to the file dialog and Cancel does
				// nothing; see OpenDefaultDevicePathDialog_DialogClosed.
				this.InteractionManager.ShowFdtMessageBox(new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.OpenDevicePathDialog", "19a919c0-6536-478c-b9be-041ff567ae84", @"Read Device Path File",
																						 "Open Device Path Dialog Title"),
																														 new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.OpenDevicePathDialogText", "47e25fd5-30c8-4ddb-a194-73009e60e167",
				      																												 "Found file: {0}\r\nDo you want to import this file?",
																																		 "Open Device Path Dialog Text", new object[] { fileInfo.FullName }),
																														 MessageBoxIcon.Question,
																														 MessageBoxButtons.YesNoCancel,
																														 MessageBoxDefaultButton.Button1,
																														 new DialogClosedEventHandler(OpenDefaultDevicePathDialog_DialogClosed));
			}
			else
			{
				//Show common dialog
				this.InteractionManager.ShowCommonDialog(this.openFileDialogDevicePath, new CommonDialogClosedEventHandler(OpenDevicePathDialog_DialogClosed));
			}
		}

		/// <summary>
		/// Shows a messagebox with the given exception text.
		/// </summary>
		/// <param name="ex"></param>
		public void ShowFdtException(Exception ex)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, this.ResourceManager);
			// The body starts with the localized prefix, then each message of the inner exception
			// chain, outermost first, each after a '---' line. For an exception wrapping one inner
			// exception the text has three parts: prefix, outer message, inner message.
			String text = this.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.ExceptionPrefix", "db8a77ce-44f1-45d2-b5d1-4fa703c4c9c4",
																		"Unhandled exception occured.", "Prefix for Messagbox with unhandled exception.");

			for (Exception e = ex; e != null; e = e.InnerException)
			{
				text += Environment.NewLine + "---" + Environment.NewLine + e.Message;
			}

			this.InteractionManager.ShowFdtMessageBox(new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.ExceptionTitle", "0c51cd32-9494-4931-b80c-db8a7495b576",
																						  "Unhandled exception", "MessageBox title if a unhandled exception occurs"),
																														 new UnlocalizedString(text), //no need to localize an exception							 
																														 MessageBoxIcon.Hand,
																														 MessageBoxButtons.OK,
																														 MessageBoxDefaultButton.Button1);
		}


		/// <summary>
		/// Control to select one, several or all ADMs
		/// </summary>
		public void SelectSegment()
		{
			// The dialog gets the model and the device icon list; the main tree is rebuilt from
			// the model only when it closes with OK.
			SelectSegment dlg = new SelectSegment(this.alvatec);
			dlg.TreeView.ImageList = this.imagesWelbetor;
			InteractionManager.ShowCustomDialog(dlg, new CustomDialogClosedEventHandler(ShowSelectSegmentDialog_DialogClosed));
		}

		/// <summary>
		/// Preview of document
		/// </summary>
		public void PreviewDocumentation()
		{
			// Each call builds a fresh ReportBuilder over the current model, so the preview
			// reflects the model at that moment.
			ReportBuilder report = new ReportBuilder(this.alvatec, this.ResourceManager, this.reportFileName);
			report.PreviewDocumentation();
		}

		public void ShowReportDesigner()
		{
			ReportBuilder report = new ReportBuilder(this.alvatec, this.ResourceManager, this.reportFileName);
			// Opens the designer on the report template under the folder named by the
			// briririx_base environment variable, not on the temporary copy handed to the
			// ReportBuilder.
			report.ShowReportDesigner(new FileInfo(System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("briririx_base"), "sources\\AlvatecForPrm\\OfflineGui\\Resources\\PrmReport.rst")));
		}

		/// <summary>
		/// Device tag import
		/// </summary>
		public void ImportDeviceTags()
		{
			// the user picks the source first: a maintenance export file or a folder of host files
			Briririx.AlvatecForPrm.OfflineGui.Controls.ImportTagDialog source = new Briririx.AlvatecForPrm.OfflineGui.Controls.ImportTagDialog();
			// The source dialog is shown modally through its own ModalDialogManager. The follow-up
			// picker is the folder browser when the folder option is checked and the tag file
			// dialog otherwise. ImportDialogFileSelection_DialogClosed then picks the parser from
			// whichever dialog type comes back.
			new ModalDialogManager(this, true).ShowCustomDialog(source);
			if (source.DialogResult == DialogResult.OK)
				InteractionManager.ShowCommonDialog(source.RadioButtonFolder.Checked ? (CommonDialog)this.folderBrowseDialog : this.openFileDialogDeviceTags,
					new CommonDialogClosedEventHandler(ImportDialogFileSelection_DialogClosed));
		}



		//-----------------------------------------------------------------------

		#region Internal utitlities

		/// <summary>
		///   Returns the registry subkey within CurrentUset where this application
		///   stores user and other settings.
		/// </summary>
		/// <returns></returns>
		protected static Microsoft.Win32.RegistryKey GetSettingsRegistryPath()
		{
			// Static because it runs inside the base constructor call, before the instance exists;
			// CreateSubKey opens the key under the current user or creates it when missing.
			return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Dordevel+Quadalio\Alvatec4Prm DTM");
		}

		/// <summary>
		///   Builds a new ProjectBuilder document based on data coming in straight
		///   from an Xml export like the Xml export by the AssetMonitor
		/// </summary>
		/// <param name="topology"></param>
		protected override void OnUpdateXmlTopology(System.Xml.XmlDocument topology)
		{	
			// Order matters here. The tree is reset to just the root node and the XML is read into
			// the model. Ports without ADMs are added first, then each segment is placed. Only
			// after the tree is complete are the filter view, root title and port checks updated.
			this.PrepareNewDocument();
			this.alvatec.DeSerialize(topology);

			this.treeView.BeginUpdate();

			//get all ADMs
			Segment[] adms = alvatec.GetSegments(true);
			// A nested BeginUpdate, balanced by the EndUpdate after the port loop; the outer one
			// is balanced by the EndUpdate near the end.
			this.treeView.BeginUpdate();
			//add the empty ports
			foreach (Port p in this.alvatec.Ports)
			{
				// Only ports with no items are added directly; ports with ADMs are reached through
				// UpdateTreeView for each segment.
				if (p.Items.Count == 0)
				{
					this.treeView.AddNode(this.treeView.Nodes[0].Nodes, p.Title, p, 2);
				}
			}

			this.treeView.EndUpdate();

			foreach (Segment s in adms)
			{
				UpdateTreeView(s);
			}

			this.BuildFilterView();

			// Give the root element the correct name
			this.treeView.Nodes[0].Text = this.alvatec.Title;
			this.treeView.ExpandAll(3);

			// CheckPortData runs after EndUpdate so icons and warnings reflect the finished tree,
			// and it also raises UpdateToolbar.
			this.treeView.EndUpdate();

			//Check for errors
			this.CheckPortData();
		}


		/// <summary>
		///   Responsible solely for initializing all controls and _not_ for filling them with
		///   default data - see PrepareNewDocument() for that.
		/// </summary>
		protected override void OnPrepareNewDocument()
		{
			//Fill treeview
			this.treeView.Nodes.Clear();
			// Both trees are cleared; the filter tree stays empty until BuildFilterView runs.
			this.treeViewFilter.Nodes.Clear();

			// The root node carries the model itself as its tag with image 1. Many methods index
			// treeView.Nodes[0] and expect this node there, with port nodes as its children.
			this.treeView.AddNode(this.treeView.Nodes, this.alvatec.Title, this.alvatec, 1);

			this.treeView.SelectedNode = this.treeView.Nodes[0];
		}

		/// <summary>
		/// Opens the Device Path File and checks, what has changed
		/// </summary>
		/// <param name="filename"></param>
		private void OpenDevicePathDialog(string filename)
		{
			// An empty file name does nothing. The steps below leave their results in the parser,
			// newDevices and deletedDevices fields, which the later dialog callbacks read.
			bool multipleProjects, diffProjectName;

			if (filename.Length > 0)
			{
				//cache old segments for comparison
				Segment[] oldSegments = this.alvatec.GetSegments(false);

				//parse the given file
				parser = new DevicePathParser(filename);

				//Open device path file
				parser.ReadDevicePathFromFile(out diffProjectName, out multipleProjects);

				// A file with more than one project stops the import after a notice, and the model
				// is left untouched.
				if (multipleProjects)
				{
					this.InteractionManager.ShowFdtMessageBox(new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.MultipleProjectsTitle", "ee401faf-3ac7-4989-80e6-b8f067f027f1", @"Multiple Project found in device Path",
																  "Title for MessageBox if multiple projects found in device Path."),
																  new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.MultipleProjectsText", "eacf28d9-ea73-42ba-a949-36721305802d", 
																									 "Found multiple project entries within the specified device path file\r\nThis is not supported by the PRM Project Builder.\r\nImport cannot be continued.",
																  "MessageBox text if multiple project entries found in the device path file."),
																  MessageBoxIcon.Asterisk,
																  MessageBoxButtons.OK,
																  MessageBoxDefaultButton.Button1);

					return;
				}


				//Parse device path file and get changes for the internal project
				parser.GetUpdatedSegments(oldSegments, out newDevices, out deletedDevices, out diffProjectName);

				// diffProjectName holds the value written by GetUpdatedSegments, which overwrites
				// the one from ReadDevicePathFromFile. On a different project name the user may
				// confirm with OK, which MultipleProjectsMessageBox_DialogClosed handles by
				// starting a new document.
				if (diffProjectName)
				{
					this.InteractionManager.ShowFdtMessageBox(new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.ImportDifferentProjectsTitle", "6f467187-cd74-4e11-ad03-40be6215e703", 
																								"Different project name detected", "Messagebox text for the case that the newly imported device path file has different project name to the already imported one."),
																								new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.ImportDifferentProjectsText", "4696da7c-a584-4d14-991a-8aad0691b7b0", 
																													"Newly imported device path contains different project name.\r\nCurrently available segments will not be merged.\r\n", "Messagebox text for the case that the newly imported device path file has different project name to the already imported one."),
																								MessageBoxIcon.Asterisk,
																								MessageBoxButtons.OKCancel,
																								MessageBoxDefaultButton.Button1,
																								new DialogClosedEventHandler(MultipleProjectsMessageBox_DialogClosed));


					return;
				}

				//Compare projects
				ShowCompareProjectDialog();
			}
		}

		/// <summary>
		/// Special part of the CompareProjectDialog, which is called, if no multipleProjects or diffProjecName found
		/// </summary>
		private void ShowCompareProjectDialog()
		{
			// The dialog is built from the newDevices and deletedDevices fields before the change
			// check, so one of the callers must have set them first.
			CompareProjectDialog dlg = new CompareProjectDialog(newDevices, deletedDevices, this.alvatec);
			dlg.ImageListTrees = this.imagesWelbetor;

			// With no additions and no removals the comparison dialog is skipped; the user is only
			// asked whether to change the segment selection, and Yes opens SelectSegment.
			if (newDevices.Length == 0 && deletedDevices.Length == 0)
			{

				this.InteractionManager.ShowFdtMessageBox(new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.NoChangesBetweenConfigsTitle", "9e6620e2-607c-4b56-a89b-bae3bb922d3d", "No changes found", "Messagebox title: No changes between configs"),
														  new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.NoChangesBetweenConfigsText", "69ba188d-29d4-4517-a613-17062b35782a", "No changes between current and new device path configuration found." + Environment.NewLine +
																				 "Do you want to change selection of current segments?", "Messagebox text: No changes between configs found"),
														  MessageBoxIcon.Question,
														  MessageBoxButtons.YesNoCancel,
														  MessageBoxDefaultButton.Button1,
														  new DialogClosedEventHandler(CompareConfigs_DialogClosed));
			}
			else
			{
				//Show selection dialog
				this.InteractionManager.ShowCustomDialog(dlg, new CustomDialogClosedEventHandler(CompareProjectDialog_DialogClosed));
			}
		}


		/// <summary>
		/// Implementation of the csv import
		/// </summary>
		/// <param name="paramNewDevices"></param>
		/// <param name="paramDeletedDevices"></param>
		private void OpenDevicePathDialogImport(IDevice[] paramNewDevices, IDevice[] paramDeletedDevices)
		{
			// Removal runs before addition. Failures are reported per segment or device without
			// stopping the loop, so one bad entry does not block the rest.
			Device device;

			//Count and delete not needed segments
			foreach (Segment s in this.alvatec.GetSegments(false))
			{
				try
				{
					//Newly added segments shoud also be deleted, because of functionality of the csv import
					if ((s != null && s.Device != null && Array.IndexOf(paramDeletedDevices, s.Device) >= 0))
					{
						//Do not delete port automaticallt, set to _empty_ instead, due to new funcitionality
						(s.Device as Device).RemoveFromDmaSegment(s);
					}
				}
				catch (Exception ex)
				{
					this.ShowFdtException(new Exception("Error remove device from internal database.", ex));
				}
			}

			//Add new ADMs to internal project
			foreach (IDevice iDevice in paramNewDevices)
			{
				// AddToALVATECSystem takes the model field by ref, so the call may replace the
				// alvatec instance itself.
				device = (Device)iDevice;

				try
				{
					device.AddToALVATECSystem(ref this.alvatec);
				}
				catch (Exception ex)
				{
					this.ShowFdtException(new Exception("Error add device from internal database.", ex));
				}
			}

			//Allow user to change config
			this.SelectSegment();
		}

		/// <summary>
		/// Raises an event to update tool bar
		/// </summary>
		private void RaiseUpdateToolbar()
		{
			// Not able to test, but should be impossible
			BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, this.alvatec != null, "AlvatecSystem shall not be null!");

			// Select segment is enabled as soon as the model has any item. Export also needs both
			// port warnings hidden, so CheckPortData must set them before this runs.
			bool sSEnabled = this.alvatec.Items.Count > 0;
			bool exportEnabled = sSEnabled && !this.messagePortAddressInvalid.Visible
					&& !this.messagePortChildCountInvalid.Visible;

			if (this.UpdateToolbar != null)
			{
				this.UpdateToolbar(this, new UpdateToolbarEventArgs(sSEnabled, exportEnabled));
			}
		}

		/// <summary>
		/// The second button is the default, so pressing Enter does not wipe the document; only OK
		/// resets it in DeleteDevicePath_DialogClosed.
		/// </summary>
		private void DeleteDevicePath()
		{
			//show confirmation question
			this.InteractionManager.ShowFdtMessageBox(
				new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.DeleteDevicePathTitle", "b03ee22f-df17-480b-af29-f106bfc1b51c", "Delete", "Messagebox title delete device path"),
				new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.DeleteDevicePathText", "2e4cb476-6a85-4e8f-97be-d22d822c2a32", "Do you want to delete all device path?" + Environment.NewLine + "This cannot be undone.", "Messagebox delete device path"),
				MessageBoxIcon.Exclamation,
				MessageBoxButtons.OKCancel,
				MessageBoxDefaultButton.Button2,
				new DialogClosedEventHandler(DeleteDevicePath_DialogClosed));
		}

		/// <summary>
		///   Checks the port data (the child-count) and shows the relevant messages
		/// </summary>
		private void CheckPortData()
		{
			// Each direct child of the root is cast to Port, so the root must hold only port nodes
			// here. A port passes when its address is valid and its node count check passes. Its
			// icon shows the combined result, and each warning shows if any port failed that
			// check.
			bool isAddressInvalid = false;
			bool hasTooManyChilds = false;

			foreach (TreeNode node in this.treeView.Nodes[0].Nodes)
			{
				bool addrInvalid = !(this.CheckPortAddressValid(((Port)node.Tag).Address));
				bool portFailure = !(this.CheckPortNodesCount(node));
				this.SetPortIcon(node, !portFailure && !addrInvalid);
				isAddressInvalid |= addrInvalid;
				hasTooManyChilds |= portFailure;
			}

			// The warnings are set before RaiseUpdateToolbar because the export flag reads their
			// visibility. For example, with three ports where only the second has a bad address,
			// only the address warning shows and export is disabled.
			this.messagePortAddressInvalid.Visible = isAddressInvalid;
			this.messagePortChildCountInvalid.Visible = hasTooManyChilds;

			this.RaiseUpdateToolbar();
		}


		/// <summary>
		/// Handles changed state of TagName and DeviceDesignation
		/// </summary>
		protected override void OnParameterDateStateChanged()
		{
			// Parameter state changes only recompute the toolbar; the warnings keep the values
			// from the last CheckPortData.
			this.RaiseUpdateToolbar();
		}

		/// <summary>
		/// The address and rearrange handlers act on the current selection; right clicks select the
		/// node first in treeView_MouseDown.
		/// </summary>
		private void ctMenuItemChangeAddress_Click(object sender, EventArgs e)
		{
			this.ChangeAddress(this.treeView.SelectedNode);
		}

		private void ctMenuItemRearrange_Click(object sender, EventArgs e)
		{
			this.Rearrange(this.treeView.SelectedNode);
		}

		private void ctMenuItemDelete_Click(object sender, EventArgs e)
		{
			this.DeleteSelectedNodeInTreeView();
		}

		private void ctMenuItemAddPort_Click(object sender, EventArgs e)
		{
			//Shortcuts
			TreeNode selectedNode = this.treeView.SelectedNode;
			if (selectedNode == null)
			{
				return;
			}

			// Only nodes tagged with an ALVATEC object accept a new port; any other selection
			// returns without change.
			if (!(selectedNode.Tag is ALVATEC))
			{
				return;
			}

			ALVATEC alvatecNode = selectedNode.Tag as ALVATEC;

			// Add port object to alvatec
			Port port = new Port(alvatecNode, true);

			// Create a new treenode and add it to selected node or above
			TreeNode tn = new TreeNode(port.Title, 2, 2);
			// The node is added with image 2 for both states, matching the port nodes added
			// elsewhere; AlvatecSystemChanged then puts the new port through the address and count
			// checks at once.
			tn.Tag = port;
			selectedNode.Nodes.Add(tn);

			this.AlvatecSystemChanged();
		}

		private void ctmenuItemMoveUp_Click(object sender, System.EventArgs e)
		{
			// -1 moves the ADM to the previous port node and 1 to the next; see MoveRow.
			this.MoveRow(this.treeView.SelectedNode, -1);
		}

		private void ctmenuItemMoveDown_Click(object sender, System.EventArgs e)
		{
			this.MoveRow(this.treeView.SelectedNode, 1);
		}

		private void contextMenuTree_Popup(object sender, System.EventArgs e)
		{
			if (this.treeView.SelectedNode != null)
			{
				// Items are enabled by the selected node's tag type; move up and down also need a
				// neighbouring port node beside the ADM's parent port.
				this.ctMenuItemChangeAddress.Enabled = (this.treeView.SelectedNode.Tag is Port || this.treeView.SelectedNode.Tag is Adm);
				this.ctMenuItemChangeTag.Enabled = (this.treeView.SelectedNode.Tag is ALVATEC || this.treeView.SelectedNode.Tag is Port);
				this.ctMenuItemRearrange.Enabled = this.treeView.SelectedNode.Tag is Port;
				this.ctMenuItemDelete.Enabled = (this.treeView.SelectedNode.Tag is Port || this.treeView.SelectedNode.Tag is Adm);
				this.ctMenuItemAddPort.Enabled = this.treeView.SelectedNode.Tag is ALVATEC;
				ctmenuItemMoveUp.Enabled = (this.treeView.SelectedNode.Tag is Adm && this.treeView.SelectedNode.Parent.PrevNode != null);
				ctmenuItemMoveDown.Enabled = (this.treeView.SelectedNode.Tag is Adm && this.treeView.SelectedNode.Parent.NextNode != null);
				this.ctMenuItemDeleteDevicePath.Enabled = this.treeView.SelectedNode.Tag is ALVATEC;

				// The rearrange caption changes with the selection, using the port-specific text
				// only when rearranging is enabled.
				if (this.treeView.SelectedNode.Tag is Port)
				{
					this.ctMenuItemRearrange.Text = this.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "contextMenu.RearrangeDMAs", "248f653a-7a0a-4abd-bf29-7d062d9e82bb", @"Rearrange HD2-DM-As", "Context menu for rearrange DM-As");
				}
				else
				{
					this.ctMenuItemRearrange.Text = this.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "contextMenu.Rearrange", "87b0182c-6550-49b8-bc05-5713a6022a67", @"Rearrange", "Context menu text for rearrange if function is disabled");
				}
			}
			else
			{
				this.ctMenuItemChangeAddress.Enabled = false;
				this.ctMenuItemRearrange.Enabled = false;
				this.ctMenuItemDelete.Enabled = false;
				this.ctMenuItemAddPort.Enabled = false;
				this.ctMenuItemChangeTag.Enabled = false;
			}
		}

		private void ctMenuItemChangeTag_Click(object sender, EventArgs e)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, this.ResourceManager);

			try
			{
				// Errors from the base tag edit are passed to DbC.Fail rather than shown in a
				// message box.
				base.ChangeTag(this.treeView.SelectedNode);
			}
			catch (Exception ex)
			{
				BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, "Error Change Tag.", ex);
			}
		}




		/// <summary>
		/// MessageBox was closed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MultipleProjectsMessageBox_DialogClosed(object sender, DialogClosedEventArgs e)
		{
			// OK starts over with an empty document and treats every device in the parsed file as
			// new and none as deleted, so the comparison step becomes a plain import of the whole
			// file.
			if (e.DialogResult == DialogResult.OK)
			{
				//Prepare all devices for import - MAY BE: only solution to add, because not compatible.
				//Most saavy solution would be: add, if not available, otherwise leave. Because of port handling, this is quite hacky
				//and cannot be implemented 100% correctly. For example, one device with several segments and different ports.
				this.PrepareNewDocument();

				//hack to allow import with same functionality
				this.deletedDevices = new IDevice[] { };
				// parser still holds the file read in OpenDevicePathDialog.
				this.newDevices = parser.GetDevices();

				//open less complex dialog
				ShowCompareProjectDialog();
			}
		}

		/// <summary>
		/// Dialog closed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OpenDefaultDevicePathDialog_DialogClosed(object sender, DialogClosedEventArgs e)
		{
			// Yes imports the default file and No opens the file dialog; Cancel leaves everything
			// as it is.
			if (e.DialogResult == DialogResult.Yes)
			{
				//Open default device path file
				this.OpenDevicePathDialog((new FileInfo("C:\\PRM\\FBCom\\Config\\DevicePath.txt")).FullName);
			}
			else if (e.DialogResult == DialogResult.No)
			{
				//show common dialog
				this.InteractionManager.ShowCommonDialog(this.openFileDialogDevicePath, new CommonDialogClosedEventHandler(OpenDevicePathDialog_DialogClosed));
			}
		}

		/// <summary>
		/// Dialog won ok and was not canceled, validate result and show csv import dialog
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CompareProjectDialog_DialogClosed(object sender, CustomDialogClosedEventArgs e)
		{
			//Only if closed via OK button
			if (e.DialogResult == DialogResult.OK)
			{
				// The arrays read back from the dialog, not the fields set from the parser, drive
				// the import.
				CompareProjectDialog dlg = e.Dialog as CompareProjectDialog;
				OpenDevicePathDialogImport(dlg.NewDevices, dlg.DeletedDevices);
			}
		}

		/// <summary>
		/// CSV Dialog selected
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OpenDevicePathDialog_DialogClosed(object sender, CommonDialogClosedEventArgs e)
		{
			if (e.DialogResult == DialogResult.OK)
			{
				// Routes the chosen file into the same path-file flow as the default file.
				OpenDevicePathDialog((e.Dialog as OpenFileDialog).FileName);
			}
		}

		/// <summary>
		/// Device Tags import dialog
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImportDialogFileSelection_DialogClosed(object sender, CommonDialogClosedEventArgs e)
		{
			// The parser type follows the dialog that was shown: a file dialog means a maintenance
			// XML file, and the folder browser means a folder of host files.
			if (e.DialogResult == DialogResult.OK)
			{
				//Shortcuts
				LocalizedString title = new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.ImportDeviceTagsTitle", "c36e4a0d-2cf8-405c-bd32-718b7b4678a1", @"Import Device Tags",
																								"Messagebox title import device tags");

				//Create parser
				IDeviceTagParser parser;

				if (e.Dialog is OpenFileDialog)
				{
					parser = new PrmMaintenanceInfoParser((e.Dialog as OpenFileDialog).FileName);
				}
				else
				{
					parser = new CentumDeviceParser((e.Dialog as FolderBrowserDialog).SelectedPath);
				}

				// Any parse or update failure inside this block ends in one error box carrying the
				// exception message.
				try
				{
					//Parse file
					parser.ParseDeviceTags();

					// Sums, over all segments, the number of device tags each segment holds after
					// the import; the total picks which result message is shown.
					int tags = 0;

					//Suppress redraw flickering
					this.treeView.BeginUpdate();

					//Add device tags to segments
					foreach (Segment segment in this.alvatec.GetSegments(false))
					{
						// Each segment's items and tree children are cleared first, so the import
						// replaces the segment's tags instead of adding to them.
						int segmentTags = 0;

						//clear tag list for consistent update
						segment.Items.Clear();
						TreeNode segmentNode = TreeViewEx.FindSubChildNodeForGivenTag(this.treeView.Nodes, segment, true);

						if (segmentNode != null)
						{
							segmentNode.Nodes.Clear();
						}

						//Build DeviceTags
						DeviceTag removeTag = null;
						DeviceTag replaceTag = null;

						ICollection<Briririx.AlvatecForPrm.OfflineGui.Parser.DeviceInfo> deviceInfos = parser.GetDeviceTagsForSegment(segment);
						if (deviceInfos != null)
						{
							foreach (Briririx.AlvatecForPrm.OfflineGui.Parser.DeviceInfo di in deviceInfos)
							{
								DeviceTag t = new DeviceTag(segment, di.Address, di.DeviceId, di.Revision, di.Tag, di.FFDeviceInfo, di.DeviceStatus);

								// Tags at addresses 20 and 21 are remembered; if several entries
								// share one of these addresses, the last one wins.
								if (di.Address == 20)
								{
									removeTag = t;
								}
								if (di.Address == 21)
								{
									replaceTag = t;
								}
							}

							// The count is read from the segment's DeviceTags after the loop, not
							// from the number of parser entries.
							segmentTags += segment.DeviceTags.Length;
						}

						// Only segments that received tags get the two extra entries. A missing
						// address-20 tag is built from the ADM tag name, with a fixed FFDeviceInfo
						// string for ALF111 devices and an empty one otherwise. A missing
						// address-21 tag copies the address-20 tag's fields and uses the Replaced
						// status.
						if (segmentTags > 0)
						{
							if (removeTag == null)
							{
								//Add missing sl-option to tag list
								if (segment.Device is ALF111)
								{
									removeTag = new DeviceTag(segment, 20, "Host", string.Empty, segment.ADM.TagName, "5945431002", DataTypes.ALVATECTopology.DeviceStatusFlags.None);
								}
								else
								{
									removeTag = new DeviceTag(segment, 20, "Host", string.Empty, segment.ADM.TagName, string.Empty, DataTypes.ALVATECTopology.DeviceStatusFlags.None);
								}
							}

							if (replaceTag == null)
							{
								//Add missing sl-option to tag list
								new DeviceTag(segment, 21, removeTag.DeviceId, removeTag.Revision, removeTag.TagName, removeTag.FFDeviceInfo, DataTypes.ALVATECTopology.DeviceStatusFlags.Replaced);
							}
						}

						// The segment's tree entry is rebuilt even when no tags arrived, since its
						// children were cleared above.
						UpdateTreeView(segment);

						tags += segmentTags;
					}

					//Resume redraw
					this.treeView.EndUpdate();

					// The model change is raised once after all segments. The count then picks one
					// of three messages: zero, one, or the plural text with the count filled in.
					this.AlvatecSystemChanged();

					if (tags == 0)
					{
						//show result messagebox
						this.InteractionManager.ShowFdtMessageBox(title, new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.ImportDeviceTagsZero", "25c720f6-2f8d-4542-b882-9f82145b4694",
																			"No device tags imported.", "Messagebox text no device tags imported"), MessageBoxIcon.Information, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, null);
					}
					else if (tags == 1)
					{
						//show result messagebox
						this.InteractionManager.ShowFdtMessageBox(title, new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.ImportDeviceTagsOne", "be807a54-4422-4496-bb82-d40540ad142c",
				     									"Successfully imported one Device Tag." + Environment.NewLine + "Please expand segment view for more details.", 
														"Messagebox text one device tag imported"), MessageBoxIcon.Information, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, null);
					}
					else
					{
						//show result messagebox
						this.InteractionManager.ShowFdtMessageBox(title, new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.ImportDeviceTagsText", "0af8376d-fc9f-4dbc-a55d-a152f0521c29",
																							 "Successfully imported {0} Device Tags." + Environment.NewLine + "Please expand segment view for more details.", 
																							 "Messagebox text multiple device tags imported", new object[] { tags }), MessageBoxIcon.Information, MessageBoxButtons.OK, 
																							 MessageBoxDefaultButton.Button1, null);
					}
				}
				catch (Exception ex)
				{
					//show error messagebox
					this.InteractionManager.ShowFdtErrorMessage(title, new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.ImportDeviceTagsError", "66fc60ce-352f-4069-ad31-a0f2075e7e2e",
																						   "Error importing device tags.\r\n{0}", "Messagebox text error importing device tags", new object[] { ex.Message }), null);
				}
			}
		}


		/// <summary>
		/// Compare config dialog closed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CompareConfigs_DialogClosed(object sender, DialogClosedEventArgs e)
		{
			// Yes from the no-changes question opens the segment selection dialog; No and Cancel
			// end the flow.
			if (e.DialogResult == DialogResult.Yes)
			{
				//Raise dialog
				this.SelectSegment();
			}
		}

		/// <summary>
		/// Delete selected node DialogClosed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DeletedSelectedNodeInTreeView_DialogClosed(object sender, DialogClosedEventArgs e)
		{
			if (e.DialogResult == DialogResult.Yes)
			{
				//Shortcuts
				TreeNode selectedNode = this.treeView.SelectedNode;
				// Selection moves to the parent before the node is removed, so the tree never
				// points at a detached node.
				this.treeView.SelectedNode = selectedNode.Parent;

				ALVATECItem alvatecItem = selectedNode.Tag as ALVATECItem;

				//Only get rid of the containers, not the ADMs themselves
				selectedNode.Remove();
				// A port without items is removed from the model. A port with ADMs, or an ADM,
				// stays in the model and only has all its segments deactivated.
				if (alvatecItem is Port && alvatecItem.Items.Count == 0)
				{
					alvatecItem.Remove();
				}
				else
				{
					foreach (Segment seg in alvatecItem.GetSegments(true))
					{
						seg.Active = false;
					}
				}
				// The filter tree is rebuilt from the model after the change.
				this.BuildFilterView();

				this.AlvatecSystemChanged();
			}
		}

		/// <summary>
		/// ADM Selection dialog
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShowSelectSegmentDialog_DialogClosed(object sender, CustomDialogClosedEventArgs e)
		{
			// On OK the port level is rebuilt from scratch: all root children are dropped, empty
			// ports are re-added, then each segment from GetSegments(true) is placed, as in
			// OnUpdateXmlTopology.
			if (e.DialogResult == DialogResult.OK)
			{
				//Re-paint treeview
				this.Refresh();
				this.treeView.BeginUpdate();

				//Remove old entries
				this.treeView.Nodes[0].Nodes.Clear();

				//add the empty ports
				foreach (Port p in this.alvatec.Ports)
				{
					if (p.Items.Count == 0)
					{
						this.treeView.AddNode(this.treeView.Nodes[0].Nodes, p.Title, p, 2);
					}
				}

				//Build new treeview
				foreach (Segment segment in this.alvatec.GetSegments(true))
				{
					UpdateTreeView(segment);
				}

				this.BuildFilterView();
				this.treeView.ExpandAll(3);

				//Resume drawing
				this.treeView.EndUpdate();

				this.AlvatecSystemChanged();
			}
		}

		/// <summary>
		/// Handling of deletion confirmation dialog closed event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DeleteDevicePath_DialogClosed(object sender, DialogClosedEventArgs e)
		{
			// OK clears the whole document through PrepareNewDocument.
			if (e.DialogResult == DialogResult.OK)
			{
				this.PrepareNewDocument();
			}
		}

		private void treeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Right clicks select the node under the mouse so the context menu handlers, which act
			// on SelectedNode, target it; mouse coordinates here are already client coordinates.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				this.treeView.SelectedNode = this.treeView.GetNodeAt(e.X, e.Y);
			}

		}

		private void treeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Keys key = e.KeyCode;

			switch (key)
			{
				// Delete goes through the same confirmation as the context menu item.
				case Keys.Delete:
					this.DeleteSelectedNodeInTreeView();
					break;
			}
		}



		/// <summary>
		/// Every change of filter selection re-marks the main tree and resets its selection to the
		/// root.
		/// </summary>
		private void treeViewFilter_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			UpdateFilterView(false);
		}

		private void treeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Two payloads are handled. Text dropped on a port must be XML with a
			// DiagnosticGatewayDeciceValue root element; its gateway's IP address becomes the port
			// address. A dragged tree node is an ADM node moved to the port resolved from the
			// target: the port itself, an ADM's parent port, or a segment's grandparent port.
			bool success = false;

			// Check if we're over the intended target node
			if (this.dragOverNode != null && this.dragOverNode.Tag is Port
					&& e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text))
			{
				//User dragged a diagnostic gateway to a port

				//Assume that everything went well, set the port's ip address and port type
				Port port = this.dragOverNode.Tag as Port;
				System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
				//This is xml DataFormats.Text data; other text is ignored
				try
				{
					// Text that is not XML ends the drop without any change, and so does XML with
					// another root element.
					xmlDocument.LoadXml(e.Data.GetData(System.Windows.Forms.DataFormats.Text) as System.String);
				}
				catch (System.Xml.XmlException)
				{
					return;
				}
				System.Xml.XmlElement gatewayElement = xmlDocument.SelectSingleNode("DiagnosticGatewayDeciceValue") as System.Xml.XmlElement;
				if (gatewayElement == null)
					return;

				//Deserialize the Xml data and get the DiagnosticGatewayDeviceItem and then assign it to the port
				BasicDataTypes.PersistentGenericValue<DataTypes.DiagnosticGatewayDeviceItem> gatewayDevice =
								(BasicDataTypes.PersistentGenericValue<DataTypes.DiagnosticGatewayDeviceItem>)
								BasicDataTypes.PersistentGenericValue<DataTypes.DiagnosticGatewayDeviceItem>
											.DefaultInstance.Deserialize(gatewayElement);
				DataTypes.DiagnosticGatewayDeviceItem gateway = gatewayDevice.Value;

				// Only the port's address and port type change; the node text is then refreshed
				// from the port title.
				port.Address.Address = gateway.IPAddress;
				port.Address.PortType = ALVATECTopologyDataTypes.PortAddress.EnumPortType.DiagnosticGateway;

				this.dragOverNode.Text = port.Title;

				//Send the events and/or preview document in case of any automatic document updates
				AlvatecSystemChanged();

				return;
			}
			else if (this.dragOverNode != null && e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode))) // check if there is any drag-over node to which we could move our DM-A
			{															// stuff to
				// treeView_ItemDrag only ever drags ADM nodes, so the payload is an ADM node
				// whatever was picked.
				TreeNode dragNode = e.Data.GetData(typeof(System.Windows.Forms.TreeNode)) as TreeNode;

				if (this.dragOverNode.Tag is Port)
				{
					success = SetDmaNewParent(dragNode, this.dragOverNode);
				}
				else if (this.dragOverNode.Tag is Adm)
				{
					success = SetDmaNewParent(dragNode, this.dragOverNode.Parent);
				}
				else if (this.dragOverNode.Tag is Segment)
				{
					success = SetDmaNewParent(dragNode, this.dragOverNode.Parent.Parent);
				}

				// On success dragOverNode is cleared and the moved node is selected; clearing the
				// selection first makes the assignment a change even if the node was already
				// selected.
				if (success)
				{
					this.dragOverNode = null;

					// Select the new node in the tree view
					this.treeView.SelectedNode = null;
					this.treeView.SelectedNode = dragNode;

					// Update the filter view
					UpdateFilterView(true);

					// Expand the tree view of this node
					dragNode.ExpandAll();

					AlvatecSystemChanged();
				}
			}

		}

		private void treeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// On entry only a text payload over a port is accepted, as a link; treeView_DragOver
			// then decides the effect for each position.
			TreeNode node = GetTreeNodeAt(new System.Drawing.Point(e.X, e.Y));

			if (node != null && node.Tag is Port
							 && e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text))
			{
				e.Effect = DragDropEffects.Link;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void treeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			TreeNode node = e.Item as TreeNode;

			// Dragging a segment drags its parent ADM node instead; other nodes cannot be dragged.
			if (node.Tag is Adm)
			{
				this.treeView.DoDragDrop(node, DragDropEffects.Move);
			}
			else if (node.Tag is Segment)
			{
				this.treeView.DoDragDrop(node.Parent, DragDropEffects.Move);
			}
		}

		private void treeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The node under the pointer is stored on every move, so treeView_DragDrop acts on the
			// last hovered node. Text over a port links, any other drag over a port, ADM or
			// segment moves, and everything else is refused.
			this.dragOverNode = this.GetTreeNodeAt(new System.Drawing.Point(e.X, e.Y));

			if (this.dragOverNode != null)
			{
				if (this.dragOverNode.Tag is Port && e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text))
				{
					e.Effect = DragDropEffects.Link;
				}
				else if ((this.dragOverNode.Tag is Port || this.dragOverNode.Tag is Adm || this.dragOverNode.Tag is Segment))
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void UpdateFilterView(bool dragDrop)
		{
			this.treeView.BeginUpdate();

			try
			{
				// An empty string means the root Show All node is selected; other filter nodes
				// carry a string tag that is passed to MarkNodes.
				string selected = string.Empty;

				if (this.treeViewFilter.SelectedNode != null)
				{
					if (this.treeViewFilter.SelectedNode != this.treeViewFilter.Nodes[0])
					{
						selected = (string)this.treeViewFilter.SelectedNode.Tag;
					}

					// Outside drag and drop, the main selection jumps to the root and the marked
					// node's grandparent is scrolled into view; after a drop, the selection set by
					// the drop is kept.
					if (!dragDrop)
					{
						this.treeView.SelectedNode = this.treeView.Nodes[0];
					}

					TreeNode markedNode = this.treeViewFilter.MarkNodes(this.treeView.Nodes[0].Nodes, selected, dragDrop);

					if (!dragDrop && markedNode != null)
					{
						// Ensure the visibility of the path
						markedNode.Parent.Parent.EnsureVisible();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are passed to DbC.Fail, and EndUpdate in finally keeps redrawing from
				// staying suspended.
				BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, "Error updating filter view", ex);
			}
			finally
			{
				this.treeView.EndUpdate();
			}
		}

		private void BuildFilterView()
		{
			this.treeViewFilter.BeginUpdate();

			this.treeViewFilter.Nodes.Clear();
			// The filter tree gets a fresh Show All root. Each segment from GetSegments(true) that
			// has a device adds that device beneath it; segments without a device are skipped.
			TreeNode rootNode = new TreeNode("Show All");

			this.treeViewFilter.Nodes.Add(rootNode);
			TreeNode filterRootNode = this.treeViewFilter.Nodes[0];

			foreach (Segment seg in this.alvatec.GetSegments(true))
			{
				if (seg.Device != null)
				{
					Device device = seg.Device as Device;
					device.AddDeviceToTree(this.treeViewFilter, filterRootNode.Nodes, false);
				}
			}

			this.treeViewFilter.ExpandAll(4);
			this.treeViewFilter.Nodes[0].EnsureVisible();

			this.treeViewFilter.EndUpdate();
		}

		// Direction -1 = up ; 1 = down
		private void MoveRow(TreeNode node, int direction)
		{
			if (node == null)
			{
				return;
			}

			// Only ADM nodes move. Their parent is the port node, so the target is that port's
			// next or previous sibling; at the first or last port there is no sibling and nothing
			// moves.
			if (node.Tag is Adm)
			{
				this.treeView.BeginUpdate();

				TreeNode newPosition = node.Parent;

				if (direction > 0)
				{
					newPosition = node.Parent.NextNode;
				}
				else if (direction < 0)
				{
					newPosition = node.Parent.PrevNode;
				}

				if (newPosition != null)
				{
					if (this.SetDmaNewParent(node, newPosition))
					{
						// Select the new node in the tree view
						this.treeView.SelectedNode = null;
						this.treeView.SelectedNode = node;

						// Expand the tree view of this node
						node.ExpandAll();
					}
				}

				// EndUpdate and focus happen whether or not a move took place.
				this.treeView.EndUpdate();

				// Force the treeview to get the focus
				this.treeView.Focus();

				// AlvatecSystemChanged is raised even when no move took place, so the port checks
				// rerun after every call with an ADM node.
				AlvatecSystemChanged();
			}
		}

		private bool SetDmaNewParent(System.Windows.Forms.TreeNode node, System.Windows.Forms.TreeNode newPos)
		{
			bool addrConflict = false;
			// Returns false without change when the ADM already belongs to the target's item.
			// Otherwise, if an ADM on the target port has the same address, the moved ADM gets the
			// port's next free address and its node text is refreshed.
			Adm n = node.Tag as Adm;

			if (n.Parent == (newPos.Tag as ALVATECItem))
				return false;

			Port port = newPos.Tag as Port;

			// Check user entered address
			foreach (Adm a in port.Items)
			{
				if (a.Address == n.Address)
				{
					addrConflict = true;
					break;
				}
			}

			// The node is removed before it is added, because a TreeNode that is already in a tree
			// cannot be added to another collection.
			node.Remove();
			if (addrConflict == true)
			{
				n.Address = port.FindNextFreeDMAAddress();
				node.Text = n.Title;
			}
			n.Parent = newPos.Tag as ALVATECItem;
			newPos.Nodes.Add(node);
			return true;
		}

		/// <summary>
		/// Updates the treeview according to the information stored in the Segment object
		/// </summary>
		/// <param name="seg"></param>
		private void UpdateTreeView(Segment seg)
		{
			//Check if device is available
			if (seg.Device == null)
				return;

			if (seg.Active)
			{
				// A segment hangs under an ADM node, which hangs under a port node. When the
				// segment's port has no node yet, a root child whose port has the same tag name is
				// adopted as the segment's port. Failing that, a port with an equal address blanks
				// the segment's own port address and types it as diagnostic gateway.
				TreeNode rootNode = this.treeView.Nodes[0];
				TreeNode portNode = TreeViewEx.FindSubChildNodeForGivenTag(rootNode.Nodes, seg.Parent.Parent, false);
				if (portNode == null)
				{
					foreach (TreeNode node in rootNode.Nodes)
					{
						Port nodePort = node.Tag as Port;

						if (nodePort.TagName == seg.Port.TagName)
						{
							//root is there, balance tags
							seg.Port = nodePort;
							portNode = node;

							break;
						}
						else if (nodePort.Address.Equals(seg.Port.Address))
						{
							//set ip address to empty if root available
							seg.Port.Address = new DataTypes.ALVATECTopology.PortAddress(string.Empty, DataTypes.ALVATECTopology.PortAddress.EnumPortType.DiagnosticGateway);
							break;
						}
					}
				}

				if (portNode != null)
				{
					// If the ADM has no node yet but its address is taken under that port, it gets
					// the address of the port node's last child plus one. For example, with
					// children at 1, 3 and 5 and a new ADM at 3, the new address is 6.
					TreeNode dmaNode = TreeViewEx.FindSubChildNodeForGivenTag(portNode.Nodes, seg.Parent, false);
					if (dmaNode == null)
					{
						foreach (TreeNode node in portNode.Nodes)
						{
							Adm nodeAdm = node.Tag as Adm;

							if (nodeAdm.Address == seg.ADM.Address)
							{
								Adm lastAdm = portNode.LastNode.Tag as Adm;
								int freeAddr = lastAdm.Address;
								seg.ADM.Address = freeAddr + 1;
								break;
							}
						}
					}
				}

				//Add segment to the tree view
				seg.AddToTree(ref this.treeView, rootNode.Nodes);
			}
			else
			{
				// Inactive segments are removed from the tree instead of added.
				seg.RemoveFromTree(ref this.treeView, this.treeView.Nodes);
			}
		}



		/// <summary>
		/// Does all the things which needed to be done after deletion of a ALVATECSystem node and within the treeview
		/// </summary>		
		private void DeleteSelectedNodeInTreeView()
		{
			//Shortcuts
			TreeNode selectedNode = this.treeView.SelectedNode;

			// Check if something is selected
			if (selectedNode == null)
			{
				return;
			}

			// Only port and ADM nodes can be deleted, and No is the default button; the removal
			// itself happens in DeletedSelectedNodeInTreeView_DialogClosed after Yes.
			if ((selectedNode != null) && (selectedNode.Tag is Port || selectedNode.Tag is Adm))
			{
				// Show confirmation dialog
				this.InteractionManager.ShowFdtMessageBox(
					new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.DeleteSelectedNode.Title", "6252001e-2469-453a-b699-167b622d92f5", "Delete", 
																												"Title of the MessageBox if Node shall be deleted"),
					new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "MessageBox.DeleteSelectedNode.Text", "814edbec-febe-4a49-bec0-d82b84a17ab1", 
				     									"Do you really want to delete {0}?" + Environment.NewLine + "All attached Nodes will be lost too.", 
														"Text in MessageBox if Node shall be deleted", new object[] { selectedNode.Text }),
					MessageBoxIcon.Question,
					MessageBoxButtons.YesNo,
					MessageBoxDefaultButton.Button2,
					new DialogClosedEventHandler(DeletedSelectedNodeInTreeView_DialogClosed));
			}
		}
		#endregion

		/// <summary>
		///   Initializes all components on the control. This method is called
		///   immediately from the constructor - inherited objects may extend
		///   functionality and/or define specific components, but way or another
		///   they should call this method to make sure all common UI components
		///   are properly initialized.
		/// </summary>
		protected override void Initialize()
		{
			// The extra icon strip goes into imagesWelbetor and the default icons into imagesTree,
			// which the main tree uses.
			Bitmap imagesWelbetorBmp = this.ResourceManager.GetImage("AlvatecForPrm.OfflineGui.EmbeddedFiles", "ImageList.WelbetorIcons.png");

			// Setup the ImageLists
			Bitmap iconList = this.ResourceManager.GetImage("ProjectBuilder.EmbeddedFiles", "ImageList.PFTreeIcons.png");

			//First intern extra icons
			this.imagesWelbetor.Images.AddStrip(imagesWelbetorBmp);
			// Then add the default mappings.
			this.imagesTree.Images.AddStrip(iconList);

			//Move file to temp folder, in order to use it with existing ReportBuilder
			this.reportFileName = this.ResourceManager.SaveResourceToTempFolder("AlvatecForPrm.OfflineGui.EmbeddedFiles", "PrmReport.rst");

			//Load RTB
			byte[] buff = (byte[])this.ResourceManager.GetObject("ProjectBuilder.EmbeddedFiles", "help_document.rtf");
			// The help RTF is read from an embedded resource into the rich text box; the box
			// height is then fitted to its text and refitted whenever its size changes.
			MemoryStream ms = new MemoryStream(buff);
			this.richTextBox1.LoadFile(ms, RichTextBoxStreamType.RichText);

			//Subscribe rtb size changed event
			this.richTextBox1.SizeChanged += new EventHandler(richTextBox1_SizeChanged);

			//Set correct size
			this.SetRichTextBoxHeigth(this.richTextBox1);

			// instantiate the message templates
			this.messagePortChildCountInvalid = new MessageTemplate(String.Empty, this.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "Dialog.MoreThan32AdmPerPort", "aa956d01-e080-4639-a321-a0db1343387d",
																					"Warning: One or more ALVATEC ports contain too many ADMs. (32 ADMs per Serial port and 64 ADMs per Diagnostic Gateway allowed)",
																					"Warning message if more than 32 or 64 ADMs per Port detected"));

			// Initialize it in a way that hides the message
			this.messagePortChildCountInvalid.Visible = false;

			// Define the message for more than one port with the same Address
			this.messagePortAddressInvalid = new MessageTemplate(String.Empty, this.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "Dialog.InvalidPortAddress", "238b618d-931e-44ce-99be-ff2c36319950", @"Warning: One or more ALVATEC ports have an invalid address.",
													"Warning message if a port has an invalid address (eg the default empty IP address)"));
			// Initialize it in a way that hides the message
			this.messagePortAddressInvalid.Visible = false;

			// add it to the control
			this.messageAreaWarning.Messages.Add(this.messagePortChildCountInvalid);
			// Both warnings start hidden and sit in one message area; CheckPortData toggles their
			// Visible flags, which RaiseUpdateToolbar reads to decide export.
			this.messageAreaWarning.Messages.Add(this.messagePortAddressInvalid);
			messageAreaWarning.BackColor = Color.FromArgb(255, 255, 128);

			//Set the localized header caption in the groupingsection for the diagnostic gateways
			this.groupingSectionScannedDiagnosticGateways.HeaderCaption.Text =
				this.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "SectionGroup.DiagnosticGateways", "30b2afe3-7c12-442f-95fa-7b0f398516f3", "Scanned Diagnostic Gateways", "Header caption for the diagnostic gateways grouping section");

			//Set the localized header caption in the groupingsection for the first steps
			this.groupingSectionFirstSteps.HeaderCaption.Text =
				this.ResourceManager.GetString("AlvatecForPrm.OfflineGui.Strings", "SectionGroup.FirstSteps", "74b4a548-b33d-4c0f-9f2f-23904871a888", "First steps", "Header caption for the First steps grouping section");
		}

		/// <summary>
		/// Assign parameter from richtextbox to viewbox
		/// </summary>
		/// <param name="rtb"></param>
		private void SetRichTextBoxHeigth(RichTextBox rtb)
		{
			if (rtb.TextLength > 0)
			{
				// The height is the top of the last character plus two line heights; with a
				// 13-pixel font and the last character at Y 87 this gives 26 + 87 = 113. Empty
				// text leaves the height unchanged.
				rtb.Height = (2 * rtb.Font.Height) + rtb.GetPositionFromCharIndex(rtb.TextLength - 1).Y;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			// The rich text box copies the control's back color after loading and again on every
			// BackColorChanged, so the help text matches its surroundings.
			base.OnLoad(e);
			//Apply back color to rtb
			this.richTextBox1.BackColor = this.BackColor;
		}

		private void PRMControl_BackColorChanged(object sender, EventArgs e)
		{
			//Apply back color to rtb
			this.richTextBox1.BackColor = this.BackColor;
		}

		private void ctMenuItemDeleteDevicePath_Click(object sender, EventArgs e)
		{
			this.DeleteDevicePath();
		}

		private void commandButtonAddAccessPoint_QueryCommandArgs(object sender, QueryCommandArgsEventArgs e)
		{
			// Check if we've got something in the input box, if parse it to IPAddress pass it as CommandArg, if not show a errormessage
			if (!string.IsNullOrEmpty(this.stringTextboxAddAccessPointIPAddress.Text))
			{
				Match ipAddressMatch = ipAddressRegex.Match(this.stringTextboxAddAccessPointIPAddress.Text);

				if (ipAddressMatch.Success && ipAddressMatch.Length == this.stringTextboxAddAccessPointIPAddress.Text.Length)
				{
					// The validated text becomes the command argument; on every other path the
					// command is cancelled and a message box explains the expected format.
					e.CommandArgs = this.stringTextboxAddAccessPointIPAddress.Text;
					return;
				}
			}

			// Otherwise cancel the command
			e.Cancel = true;

			InteractionManager.ShowFdtMessageBoxSure(
				new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "AddAccessPoint.InvalidOrEmptyIpAddress.Title", "725990b1-af74-4f59-9eae-b956ca421bda", @"IP address invalid/empty", "Title of the messagebox which is shown when the add access point button is clicked while the IP address input is empty/invalid"),
				new LocalizedString("AlvatecForPrm.OfflineGui.Strings", "AddAccessPoint.InvalidOrEmptyIpAddress.Msg", "446395fc-742b-4da2-b89e-9db7540ed5c8", "The IP Address for the Diagnostic Gateway is invalid. Please enter an IP address in the format: 255.255.255.255!", "Content of the messagebox which is shown when the add access point button is clicked while the IP address input is empty/invalid"));
		}


		#region Error overriden callback methods

		protected override void OnRearrangeDialogClosed(System.Windows.Forms.TreeNode node)
		{
			// After a rearrange, the node it worked on becomes the selection again.
			this.treeView.SelectedNode = node;
		}

		protected override void OnAlvatecTagChanged()
		{
			// Keeps the root node caption in step with the model title.
			this.treeView.Nodes[0].Text = this.alvatec.Title;
		}

		protected override void OnAlvatecSystemChanged()
		{
			// Every model change reruns the port checks, which refresh the icons, the warnings and
			// the toolbar.
			this.CheckPortData();
		}

		#endregion

		private void richTextBox1_SizeChanged(object sender, EventArgs e)
		{
			//Set correct size if RTB size changed
			this.SetRichTextBoxHeigth(sender as RichTextBox);
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer's component container is disposed here, before the base cleanup.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		/// <summary>
		/// Designer-built layout. The main tree and warning area fill the upper left, the filter
		/// tree sits below splitter1, and the right panel holds the first-steps help and the
		/// diagnostic gateway list with its command buttons. It also wires the tree's drag, mouse
		/// and key handlers, the context menu, the access point argument check and the back color
		/// handler. Both trees are sorted.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Knoten0");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PRMControl));
			this.contextMenuTree = new System.Windows.Forms.ContextMenu();
			this.ctMenuItemChangeAddress = new System.Windows.Forms.MenuItem();
			this.ctMenuItemChangeTag = new System.Windows.Forms.MenuItem();
			this.ctMenuItemRearrange = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.ctMenuItemDelete = new System.Windows.Forms.MenuItem();
			this.ctMenuItemAddPort = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.ctmenuItemMoveUp = new System.Windows.Forms.MenuItem();
			this.ctmenuItemMoveDown = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.ctMenuItemDeleteDevicePath = new System.Windows.Forms.MenuItem();
			this.imagesTree = new System.Windows.Forms.ImageList(this.components);
			this.parameterSectionTree = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.treeView = new Briririx.Shared.Gui.ProjectBuilder.Controls.TreeViewEx();
			this.messageAreaWarning = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
			this.treeViewFilter = new Briririx.Shared.Gui.ProjectBuilder.Controls.TreeViewEx();
			this.imagesWelbetor = new System.Windows.Forms.ImageList(this.components);
			this.panelClientArea = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.groupingSectionFirstSteps = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.groupingSectionScannedDiagnosticGateways = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.diagnosticGatewaysListControl1 = new Briririx.Alvatec.Controls.DiagnosticGatewaysListControl();
			this.panelActionsDiagGateway = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.commandButton1 = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.commandButtonUpdateDiagnosticGateways = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.commandButtonAddAccessPoint = new PrireLin.Frameworks.GUIBase.StandardControls.CommandButton();
			this.splitter2 = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
			this.panelTrees = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.splitter1 = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
			this.parameterSectionFilter = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
			this.openFileDialogDevicePath = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialogDeviceTags = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowseDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.templateAddAccessPoint = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplateManaged();
			this.panelAddAccessPoint = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.stringTextboxAddAccessPointIPAddress = new PrireLin.Components.GUI.NativeControls.AdvancedTextBox();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionTree)).BeginInit();
			this.parameterSectionTree.SuspendLayout();
			this.panelClientArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupingSectionFirstSteps)).BeginInit();
			this.groupingSectionFirstSteps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupingSectionScannedDiagnosticGateways)).BeginInit();
			this.groupingSectionScannedDiagnosticGateways.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.diagnosticGatewaysListControl1)).BeginInit();
			this.panelActionsDiagGateway.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButton1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonUpdateDiagnosticGateways)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonAddAccessPoint)).BeginInit();
			this.panelTrees.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionFilter)).BeginInit();
			this.parameterSectionFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.templateAddAccessPoint)).BeginInit();
			this.templateAddAccessPoint.SuspendLayout();
			this.panelAddAccessPoint.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			//
			// contextMenuTree
			//
			this.contextMenuTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.ctMenuItemChangeAddress,
			this.ctMenuItemChangeTag,
			this.ctMenuItemRearrange,
			this.menuItem4,
			this.ctMenuItemDelete,
			this.ctMenuItemAddPort,
			this.menuItem1,
			this.ctmenuItemMoveUp,
			this.ctmenuItemMoveDown,
			this.menuItem2,
			this.ctMenuItemDeleteDevicePath});
			this.contextMenuTree.Popup += new System.EventHandler(this.contextMenuTree_Popup);
			//
			// ctMenuItemChangeAddress
			//
			this.ctMenuItemChangeAddress.Index = 0;
			this.ctMenuItemChangeAddress.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.ctMenuItemChangeAddress.Text = "Change Address...";
			this.ctMenuItemChangeAddress.Click += new System.EventHandler(this.ctMenuItemChangeAddress_Click);
			//
			// ctMenuItemChangeTag
			//
			this.ctMenuItemChangeTag.Index = 1;
			this.ctMenuItemChangeTag.Text = "Change Tag...";
			this.ctMenuItemChangeTag.Click += new System.EventHandler(this.ctMenuItemChangeTag_Click);
			//
			// ctMenuItemRearrange
			//
			this.ctMenuItemRearrange.Index = 2;
			this.ctMenuItemRearrange.Text = "Rearrange";
			this.ctMenuItemRearrange.Click += new System.EventHandler(this.ctMenuItemRearrange_Click);
			//
			// menuItem4
			//
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "-";
			//
			// ctMenuItemDelete
			//
			this.ctMenuItemDelete.Index = 4;
			this.ctMenuItemDelete.Text = "Delete";
			this.ctMenuItemDelete.Click += new System.EventHandler(this.ctMenuItemDelete_Click);
			//
			// ctMenuItemAddPort
			//
			this.ctMenuItemAddPort.Index = 5;
			this.ctMenuItemAddPort.Text = "Add Port";
			this.ctMenuItemAddPort.Click += new System.EventHandler(this.ctMenuItemAddPort_Click);
			//
			// menuItem1
			//
			this.menuItem1.Index = 6;
			this.menuItem1.Text = "-";
			//
			// ctmenuItemMoveUp
			//
			this.ctmenuItemMoveUp.Index = 7;
			this.ctmenuItemMoveUp.Text = "Move ADM to &prev. Port";
			this.ctmenuItemMoveUp.Click += new System.EventHandler(this.ctmenuItemMoveUp_Click);
			//
			// ctmenuItemMoveDown
			//
			this.ctmenuItemMoveDown.Index = 8;
			this.ctmenuItemMoveDown.Text = "Move ADM to &next Port";
			this.ctmenuItemMoveDown.Click += new System.EventHandler(this.ctmenuItemMoveDown_Click);
			//
			// menuItem2
			//
			this.menuItem2.Index = 9;
			this.menuItem2.Text = "-";
			//
			// ctMenuItemDeleteDevicePath
			//
			this.ctMenuItemDeleteDevicePath.Index = 10;
			this.ctMenuItemDeleteDevicePath.Text = "Delete device paths and reset packing";
			this.ctMenuItemDeleteDevicePath.Click += new System.EventHandler(this.ctMenuItemDeleteDevicePath_Click);
			//
			// imagesTree
			//
			this.imagesTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imagesTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imagesTree.TransparentColor = System.Drawing.Color.Magenta;
			//
			// parameterSectionTree
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.parameterSectionTree, true);
			this.parameterSectionTree.Controls.Add(this.treeView);
			this.parameterSectionTree.Controls.Add(this.messageAreaWarning);
			this.parameterSectionTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.parameterSectionTree.HeaderCaption.Text = "Proposed ADM topology";
			this.parameterSectionTree.HeaderMinimumHeight = 18;
			this.parameterSectionTree.HeaderType = PrireLin.Components.GUI.NativeControls.GroupingSectionHeaderType.WindowCaption;
			this.parameterSectionTree.Location = new System.Drawing.Point(0, 0);
			this.parameterSectionTree.Name = "parameterSectionTree";
			this.parameterSectionTree.PaddingInner = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.parameterSectionTree.Size = new System.Drawing.Size(589, 535);
			this.parameterSectionTree.TabIndex = 0;
			//
			// treeView
			//
			this.treeView.AllowDrop = true;
			this.treeView.ContextMenu = this.contextMenuTree;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.ImageIndex = 0;
			this.treeView.ImageList = this.imagesTree;
			this.treeView.Location = new System.Drawing.Point(0, 19);
			this.treeView.Name = "treeView";
			this.treeView.SelectedImageIndex = 0;
			this.treeView.Size = new System.Drawing.Size(589, 516);
			this.treeView.Sorted = true;
			this.treeView.TabIndex = 0;
			this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
			this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
			this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
			this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
			this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
			this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
			//
			// messageAreaWarning
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(
			this.messageAreaWarning, true);
			this.messageAreaWarning.AutoSize = true;
			this.messageAreaWarning.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertically;
			this.messageAreaWarning.Dock = System.Windows.Forms.DockStyle.Top;
			this.messageAreaWarning.Location = new System.Drawing.Point(0, 19);
			this.messageAreaWarning.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
			this.messageAreaWarning.Name = "messageAreaWarning";
			this.messageAreaWarning.Size = new System.Drawing.Size(589, 0);
			this.messageAreaWarning.TabIndex = 11;
			//
			// treeViewFilter
			//
			this.treeViewFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewFilter.HideSelection = false;
			this.treeViewFilter.ImageIndex = 0;
			this.treeViewFilter.ImageList = this.imagesWelbetor;
			this.treeViewFilter.Location = new System.Drawing.Point(0, 19);
			this.treeViewFilter.Name = "treeViewFilter";
			treeNode2.Name = "";
			treeNode2.Text = "Knoten0";
			this.treeViewFilter.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			treeNode2});
			this.treeViewFilter.SelectedImageIndex = 0;
			this.treeViewFilter.Size = new System.Drawing.Size(589, 133);
			this.treeViewFilter.Sorted = true;
			this.treeViewFilter.TabIndex = 0;
			this.treeViewFilter.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFilter_AfterSelect);
			//
			// imagesWelbetor
			//
			this.imagesWelbetor.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagesWelbetor.ImageStream")));
			this.imagesWelbetor.TransparentColor = System.Drawing.Color.Magenta;
			this.imagesWelbetor.Images.SetKeyName(0, "");
			this.imagesWelbetor.Images.SetKeyName(1, "");
			this.imagesWelbetor.Images.SetKeyName(2, "");
			this.imagesWelbetor.Images.SetKeyName(3, "");
			this.imagesWelbetor.Images.SetKeyName(4, "");
			this.imagesWelbetor.Images.SetKeyName(5, "");
			this.imagesWelbetor.Images.SetKeyName(6, "");
			this.imagesWelbetor.Images.SetKeyName(7, "");
			this.imagesWelbetor.Images.SetKeyName(8, "");
			this.imagesWelbetor.Images.SetKeyName(9, "");
			//
			// panelClientArea
			//
			this.panelClientArea.AutoScroll = true;
			this.panelClientArea.Controls.Add(this.groupingSectionFirstSteps);
			this.panelClientArea.Controls.Add(this.groupingSectionScannedDiagnosticGateways);
			this.panelClientArea.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelClientArea.Location = new System.Drawing.Point(596, 0);
			this.panelClientArea.Name = "panelClientArea";
			this.panelClientArea.Padding = new System.Windows.Forms.Padding(4);
			this.panelClientArea.Size = new System.Drawing.Size(500, 696);
			this.panelClientArea.TabIndex = 2;
			//
			// groupingSectionFirstSteps
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(
			this.groupingSectionFirstSteps, true);
			this.groupingSectionFirstSteps.AutoSize = true;
			this.groupingSectionFirstSteps.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertically;
			this.groupingSectionFirstSteps.Collapsed = true;
			this.groupingSectionFirstSteps.CollapseType = PrireLin.Components.GUI.NativeControls.GroupingSectionCollapseType.InnerAreaOnly;
			this.groupingSectionFirstSteps.Controls.Add(this.richTextBox1);
			this.groupingSectionFirstSteps.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupingSectionFirstSteps.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.groupingSectionFirstSteps.HeaderCaption.Text = "I18N First steps";
			this.groupingSectionFirstSteps.Location = new System.Drawing.Point(4, 436);
			this.groupingSectionFirstSteps.Name = "groupingSectionFirstSteps";
			this.groupingSectionFirstSteps.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 0);
			this.groupingSectionFirstSteps.Size = new System.Drawing.Size(492, 129);
			this.groupingSectionFirstSteps.TabIndex = 1;
			//
			// richTextBox1
			//
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Cursor = System.Windows.Forms.Cursors.Default;
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.richTextBox1.Location = new System.Drawing.Point(19, 25);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.richTextBox1.Size = new System.Drawing.Size(454, 101);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.TabStop = false;
			this.richTextBox1.Text = "richTextBox1";
			//
			// groupingSectionScannedDiagnosticGateways
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.groupingSectionScannedDiagnosticGateways, true);
			this.groupingSectionScannedDiagnosticGateways.AutoSize = true;
			this.groupingSectionScannedDiagnosticGateways.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertically;
			this.groupingSectionScannedDiagnosticGateways.CollapseType = PrireLin.Components.GUI.NativeControls.GroupingSectionCollapseType.InnerAreaOnly;
			this.groupingSectionScannedDiagnosticGateways.Controls.Add(this.diagnosticGatewaysListControl1);
			this.groupingSectionScannedDiagnosticGateways.Controls.Add(this.panelActionsDiagGateway);
			this.groupingSectionScannedDiagnosticGateways.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupingSectionScannedDiagnosticGateways.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.groupingSectionScannedDiagnosticGateways.HeaderCaption.Text = "I18N Scanned Diagnostic Gateways";
			this.groupingSectionScannedDiagnosticGateways.Location = new System.Drawing.Point(4, 4);
			this.groupingSectionScannedDiagnosticGateways.Name = "groupingSectionScannedDiagnosticGateways";
			this.groupingSectionScannedDiagnosticGateways.PaddingInner = new System.Windows.Forms.Padding(16, 8, 16, 16);
			this.groupingSectionScannedDiagnosticGateways.Size = new System.Drawing.Size(492, 432);
			this.groupingSectionScannedDiagnosticGateways.TabIndex = 0;
			//
			// diagnosticGatewaysListControl1
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(
			this.diagnosticGatewaysListControl1, true);
			this.diagnosticGatewaysListControl1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.DiagnosticGatewayList");
			this.diagnosticGatewaysListControl1.DataPathRemoveAccessPoint = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.RemoveAccessPointCommand");
			this.diagnosticGatewaysListControl1.DataPathValid = true;
			this.diagnosticGatewaysListControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.diagnosticGatewaysListControl1.LabelSettings.Visible = false;
			this.diagnosticGatewaysListControl1.LabelSettings.Width = 100;
			this.diagnosticGatewaysListControl1.LocateGatewayList = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.LocateGatewayList");
			this.diagnosticGatewaysListControl1.Location = new System.Drawing.Point(16, 115);
			this.diagnosticGatewaysListControl1.Name = "diagnosticGatewaysListControl1";
			this.diagnosticGatewaysListControl1.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Invisible;
			this.diagnosticGatewaysListControl1.ShowPortIconForUsedDevices = true;
			this.diagnosticGatewaysListControl1.ShowSelection = false;
			this.diagnosticGatewaysListControl1.Size = new System.Drawing.Size(460, 301);
			this.diagnosticGatewaysListControl1.TabIndex = 0;
			//
			// panelActionsDiagGateway
			//
			this.panelActionsDiagGateway.AutoSize = true;
			this.panelActionsDiagGateway.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertically;
			this.panelActionsDiagGateway.Controls.Add(this.commandButton1);
			this.panelActionsDiagGateway.Controls.Add(this.commandButtonUpdateDiagnosticGateways);
			this.panelActionsDiagGateway.Controls.Add(this.templateAddAccessPoint);
			this.panelActionsDiagGateway.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelActionsDiagGateway.Location = new System.Drawing.Point(16, 22);
			this.panelActionsDiagGateway.Name = "panelActionsDiagGateway";
			this.panelActionsDiagGateway.Size = new System.Drawing.Size(460, 93);
			this.panelActionsDiagGateway.TabIndex = 1;
			//
			// commandButton1
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(
			this.commandButton1, true);
			this.commandButton1.AutoSize = true;
			this.commandButton1.ButtonOptions.Size = new System.Drawing.Size(228, 23);
			this.commandButton1.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.LocateGatewayCommand");
			this.commandButton1.DataPathValid = true;
			this.commandButton1.Dock = System.Windows.Forms.DockStyle.Top;
			this.commandButton1.LabelSettings.Width = 200;
			this.commandButton1.Location = new System.Drawing.Point(0, 62);
			this.commandButton1.Name = "commandButton1";
			this.commandButton1.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.commandButton1.Size = new System.Drawing.Size(460, 31);
			this.commandButton1.TabIndex = 2;
			//
			// commandButtonUpdateDiagnosticGateways
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(
			this.commandButtonUpdateDiagnosticGateways, true);
			this.commandButtonUpdateDiagnosticGateways.AutoSize = true;
			this.commandButtonUpdateDiagnosticGateways.ButtonOptions.Size = new System.Drawing.Size(228, 23);
			this.commandButtonUpdateDiagnosticGateways.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties.UpdateGatewayListCommand");
			this.commandButtonUpdateDiagnosticGateways.DataPathValid = true;
			this.commandButtonUpdateDiagnosticGateways.Dock = System.Windows.Forms.DockStyle.Top;
			this.commandButtonUpdateDiagnosticGateways.LabelSettings.Width = 200;
			this.commandButtonUpdateDiagnosticGateways.Location = new System.Drawing.Point(0, 31);
			this.commandButtonUpdateDiagnosticGateways.Name = "commandButtonUpdateDiagnosticGateways";
			this.commandButtonUpdateDiagnosticGateways.Padding = new PrireLin.Components.GUI.NativeControls.Boundary(0, 0, 0, 8);
			this.commandButtonUpdateDiagnosticGateways.Size = new System.Drawing.Size(460, 31);
			this.commandButtonUpdateDiagnosticGateways.TabIndex = 1;
			//
			// commandButtonAddAccessPoint
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(
			this.commandButtonAddAccessPoint, true);
			this.commandButtonAddAccessPoint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.commandButtonAddAccessPoint.AutoSize = true;
			this.commandButtonAddAccessPoint.ButtonOptions.Size = new System.Drawing.Size(72, 23);
			this.commandButtonAddAccessPoint.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("AddAccessPointCommand");
			this.commandButtonAddAccessPoint.DataPathValid = true;
			this.commandButtonAddAccessPoint.LabelSettings.Visible = false;
			this.commandButtonAddAccessPoint.LabelSettings.Width = 200;
			this.commandButtonAddAccessPoint.Location = new System.Drawing.Point(156, 0);
			this.commandButtonAddAccessPoint.Name = "commandButtonAddAccessPoint";
			this.commandButtonAddAccessPoint.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Invisible;
			this.commandButtonAddAccessPoint.RootPathProvider = this.templateAddAccessPoint;
			this.commandButtonAddAccessPoint.Size = new System.Drawing.Size(72, 23);
			this.commandButtonAddAccessPoint.TabIndex = 1;
			this.commandButtonAddAccessPoint.QueryCommandArgs += new PrireLin.Frameworks.GUIBase.StandardControls.QueryCommandArgsEventHandler(this.commandButtonAddAccessPoint_QueryCommandArgs);
			//
			// splitter2
			//
			this.splitter2.BackgroundStyle = PrireLin.Components.GUI.NativeControls.CollapsibleSplitterBackground.System;
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter2.Location = new System.Drawing.Point(591, 0);
			this.splitter2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.ShowArrows = true;
			this.splitter2.Size = new System.Drawing.Size(3, 696);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			//
			// panelTrees
			//
			this.panelTrees.Controls.Add(this.parameterSectionTree);
			this.panelTrees.Controls.Add(this.splitter1);
			this.panelTrees.Controls.Add(this.parameterSectionFilter);
			this.panelTrees.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTrees.Location = new System.Drawing.Point(0, 0);
			this.panelTrees.Name = "panelTrees";
			this.panelTrees.Size = new System.Drawing.Size(589, 696);
			this.panelTrees.TabIndex = 0;
			//
			// splitter1
			//
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 537);
			this.splitter1.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.splitter1.MinExtra = 100;
			this.splitter1.MinSize = 200;
			this.splitter1.Name = "splitter1";
			this.splitter1.ShowArrows = true;
			this.splitter1.Size = new System.Drawing.Size(589, 5);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			//
			// parameterSectionFilter
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(
			this.parameterSectionFilter, true);
			this.parameterSectionFilter.CollapseType = PrireLin.Components.GUI.NativeControls.GroupingSectionCollapseType.HeaderAndAreaWithSeparator;
			this.parameterSectionFilter.Controls.Add(this.treeViewFilter);
			this.parameterSectionFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.parameterSectionFilter.HeaderCaption.Text = "Filter view";
			this.parameterSectionFilter.HeaderMinimumHeight = 18;
			this.parameterSectionFilter.HeaderType = PrireLin.Components.GUI.NativeControls.GroupingSectionHeaderType.WindowCaption;
			this.parameterSectionFilter.Location = new System.Drawing.Point(0, 544);
			this.parameterSectionFilter.Name = "parameterSectionFilter";
			this.parameterSectionFilter.PaddingInner = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.parameterSectionFilter.Size = new System.Drawing.Size(589, 152);
			this.parameterSectionFilter.TabIndex = 2;
			//
			// openFileDialogDevicePath
			//
			this.openFileDialogDevicePath.DefaultExt = "*.txt";
			this.openFileDialogDevicePath.Filter = "Textfile (*.txt)|*.txt|All Files (*.*)|*.*";
			//
			// openFileDialogDeviceTags
			//
			this.openFileDialogDeviceTags.DefaultExt = "*.xml";
			this.openFileDialogDeviceTags.Filter = "PRM Maintenance Info  (*.xml)|*.xml|All Files (*.*)|*.*";
			//
			// folderBrowseDialog
			//
			this.folderBrowseDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
			this.folderBrowseDialog.ShowNewFolderButton = false;
			//
			// templateAddAccessPoint
			//
			this.tooltipProxy.SetAdvancedTooltipProxyDetected(
			this.templateAddAccessPoint, true);
			this.templateAddAccessPoint.AutoSize = true;
			this.templateAddAccessPoint.Controls.Add(this.panelAddAccessPoint);
			this.templateAddAccessPoint.DataPath = new PrireLin.Frameworks.GUIBase.DataPath("DiagnosticGatewayProperties");
			this.templateAddAccessPoint.DataPathValid = true;
			this.templateAddAccessPoint.Dock = System.Windows.Forms.DockStyle.Top;
			this.templateAddAccessPoint.LabelDataPath = new PrireLin.Frameworks.GUIBase.DataPath("AddAccessPoint.Label");
			this.templateAddAccessPoint.LabelSettings.Width = 200;
			this.templateAddAccessPoint.Location = new System.Drawing.Point(0, 0);
			this.templateAddAccessPoint.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.templateAddAccessPoint.Name = "templateAddAccessPoint";
			this.templateAddAccessPoint.Size = new System.Drawing.Size(460, 23);
			this.templateAddAccessPoint.TabIndex = 3;
			//
			// panelAddAccessPoint
			//
			this.panelAddAccessPoint.AutoSize = true;
			this.panelAddAccessPoint.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertically;
			this.panelAddAccessPoint.Controls.Add(this.stringTextboxAddAccessPointIPAddress);
			this.panelAddAccessPoint.Controls.Add(this.commandButtonAddAccessPoint);
			this.panelAddAccessPoint.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAddAccessPoint.Location = new System.Drawing.Point(232, 0);
			this.panelAddAccessPoint.Name = "panelAddAccessPoint";
			this.panelAddAccessPoint.Size = new System.Drawing.Size(228, 23);
			this.panelAddAccessPoint.TabIndex = 0;
			//
			// stringTextboxAddAccessPointIPAddress
			//
			this.stringTextboxAddAccessPointIPAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.stringTextboxAddAccessPointIPAddress.Location = new System.Drawing.Point(0, 0);
			this.stringTextboxAddAccessPointIPAddress.Name = "stringTextboxAddAccessPointIPAddress";
			this.stringTextboxAddAccessPointIPAddress.Size = new System.Drawing.Size(148, 20);
			this.stringTextboxAddAccessPointIPAddress.TabIndex = 2;
			//
			// PRMControl
			//
			this.Controls.Add(this.panelTrees);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.panelClientArea);
			this.Name = "PRMControl";
			this.Size = new System.Drawing.Size(1096, 696);
			this.BackColorChanged += new System.EventHandler(this.PRMControl_BackColorChanged);
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionTree)).EndInit();
			this.parameterSectionTree.ResumeLayout(false);
			this.parameterSectionTree.PerformLayout();
			this.panelClientArea.ResumeLayout(false);
			this.panelClientArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupingSectionFirstSteps)).EndInit();
			this.groupingSectionFirstSteps.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupingSectionScannedDiagnosticGateways)).EndInit();
			this.groupingSectionScannedDiagnosticGateways.ResumeLayout(false);
			this.groupingSectionScannedDiagnosticGateways.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.diagnosticGatewaysListControl1)).EndInit();
			this.panelActionsDiagGateway.ResumeLayout(false);
			this.panelActionsDiagGateway.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.commandButton1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonUpdateDiagnosticGateways)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandButtonAddAccessPoint)).EndInit();
			this.panelTrees.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.parameterSectionFilter)).EndInit();
			this.parameterSectionFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.templateAddAccessPoint)).EndInit();
			this.templateAddAccessPoint.ResumeLayout(false);
			this.templateAddAccessPoint.PerformLayout();
			this.panelAddAccessPoint.ResumeLayout(false);
			this.panelAddAccessPoint.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Set on each DragOver, read by DragDrop, and cleared after a successful node move.
		/// </summary>
		private System.Windows.Forms.TreeNode dragOverNode;
		/// <summary>
		/// Temporary report template written by Initialize; passed to the export dialog and to each
		/// ReportBuilder.
		/// </summary>
		private System.IO.FileInfo reportFileName;
		/// <summary>
		/// Warning shown while any port address check fails; its visibility also blocks export.
		/// </summary>
		private MessageTemplate messagePortAddressInvalid;
		/// <summary>
		/// Warning shown while any port fails the node count check; its visibility also blocks
		/// export.
		/// </summary>
		private MessageTemplate messagePortChildCountInvalid;

		private System.Windows.Forms.ContextMenu contextMenuTree;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem ctMenuItemChangeAddress;
		private System.Windows.Forms.MenuItem ctMenuItemRearrange;
		private System.Windows.Forms.MenuItem ctMenuItemDelete;
		private System.Windows.Forms.MenuItem ctMenuItemAddPort;
		/// <summary>
		/// Device filter tree whose selection marks nodes in the main tree through
		/// UpdateFilterView.
		/// </summary>
		private TreeViewEx treeViewFilter;
		/// <summary>
		/// Parser of the last device path file; kept so MultipleProjectsMessageBox_DialogClosed can
		/// read all of its devices later.
		/// </summary>
		private DevicePathParser parser;
		/// <summary>
		/// New and removed devices from the last comparison, shared between OpenDevicePathDialog,
		/// the different-project callback and ShowCompareProjectDialog.
		/// </summary>
		private IDevice[] newDevices;
		private IDevice[] deletedDevices;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelClientArea;
		private System.Windows.Forms.MenuItem ctMenuItemChangeTag;
		private System.Windows.Forms.OpenFileDialog openFileDialogDevicePath;
		private System.Windows.Forms.FolderBrowserDialog folderBrowseDialog;
		private Briririx.Alvatec.Controls.DiagnosticGatewaysListControl diagnosticGatewaysListControl1;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelTrees;
		private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitter1;
		private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter splitter2;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem ctmenuItemMoveUp;
		private System.Windows.Forms.MenuItem ctmenuItemMoveDown;
		/// <summary>
		/// Main topology tree; its single root node, tagged with the model, is recreated by
		/// OnPrepareNewDocument.
		/// </summary>
		private TreeViewEx treeView;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionTree;
		private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection parameterSectionFilter;
		private System.Windows.Forms.ImageList imagesTree;
		/// <summary>
		/// Device icons used by the filter tree and by the selection and comparison dialogs.
		/// </summary>
		private System.Windows.Forms.ImageList imagesWelbetor;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelAddAccessPoint;
		private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplateManaged templateAddAccessPoint;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem ctMenuItemDeleteDevicePath;
		private System.Windows.Forms.OpenFileDialog openFileDialogDeviceTags;
		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageAreaWarning;
		private PrireLin.Components.GUI.NativeControls.GroupingSection groupingSectionScannedDiagnosticGateways;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelActionsDiagGateway;
		private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButton1;
		private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonUpdateDiagnosticGateways;
		private PrireLin.Components.GUI.NativeControls.AdvancedTextBox stringTextboxAddAccessPointIPAddress;
		private PrireLin.Frameworks.GUIBase.StandardControls.CommandButton commandButtonAddAccessPoint;
		private PrireLin.Components.GUI.NativeControls.GroupingSection groupingSectionFirstSteps;
		private System.Windows.Forms.RichTextBox richTextBox1;
	}
}
