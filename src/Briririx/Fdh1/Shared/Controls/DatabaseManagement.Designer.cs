using System;
using System.Collections.Generic;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Fdh1.Shared.Database;
using static Briririx.Fdh1.Shared.Database.SqlDatabaseDef;
using Briririx.Fdh1.Shared.Documents;
using Briririx.Fdh1.Shared.Interfaces;
using Briririx.DataTypes.Fdh1;
using Briririx.Services;
using Briririx.Services.Snapshot;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.BaseControls;
using PrireLin.Infrastructure.Helper;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using PrireLin.Frameworks.GUIBase;
using Briririx.Adm.Controls;
using System.Drawing;
using PrireLin.Components.GUI.NativeControls.MessageArea;

namespace Briririx.Fdh1.Shared.Controls
{
	[ToolboxItem(true)]
	public class DataBaseManagement : ContainerUserControl, IDatabase
	{
		#region Fields

		private IResourceManager resourceManager;
		private IHostFormCallbacks hostFormCallbacks;
		private DocumentManager documentManager;
		private Fdh1Root dataBaseRoot;
		private Fdh1DataBaseItem selectedElement;
		private Segment activeSegment;
		private bool isConnected;
		private bool isLicensed = true;
		private readonly Dictionary<string, int> imagelistExtensionMapping = new Dictionary<string, int>();

		#endregion

		#region Main

		public DataBaseManagement()
		{
			InitializeComponent();
		}

		public void Initialize(IResourceManager resourceManager, DocumentManager documentManager, IHostFormCallbacks hostFormCallbacks)
		{
			this.hostFormCallbacks = hostFormCallbacks;
			this.documentManager = documentManager;
			this.resourceManager = resourceManager;
			LocalizeUI();
			treeviewMain.Initialize(null, null, resourceManager);
			CreateContextMenus();
		}

		public void Initialize(Fdh1Root root)
		{
			DbC.RequireParameterNotNull(this, root);
			dataBaseRoot = root;
			treeviewMain.SetDatabaseRoot(dataBaseRoot, documentManager);
			ActiveSegment = dataBaseRoot.GetSegment(Fdh1Const.UnspecificSegmentUuid);
			dataBaseRoot.Database.SegmentDataChanged += DatabaseSegmentDataChanged;
		}

		public void Reset()
		{
			dataBaseRoot.Database.SegmentDataChanged -= DatabaseSegmentDataChanged;
			dataBaseRoot = null;
			treeviewMain.SetDatabaseRoot(null, null);
			selectedElement = null;
			activeSegment = null;
		}

		#endregion

		#region Properties

		#region Browsable properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Fdh1DataBaseItem SelectedElement
		{
			get
			{
				return selectedElement;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Segment ActiveSegment
		{
			get
			{
				return activeSegment;
			}
			set
			{
				if (!object.ReferenceEquals(value, activeSegment))
				{
					activeSegment = value;
					if (isConnected)
						treeviewMain.HighlightedItem = activeSegment;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsConnected
		{
			get
			{
				return isConnected;
			}
			set
			{
				if (value != isConnected)
				{
					isConnected = value;
					treeviewMain.HighlightedItem = (isConnected ? activeSegment : null);
					buttonActivateSegment.Enabled = (isConnected && isLicensed);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsLicensed
		{
			get
			{
				return isLicensed;
			}
			set
			{
				if (value != isLicensed)
				{
					isLicensed = value;
					buttonActivateSegment.Enabled = (isConnected && isLicensed);
					buttonActivateSegment.Text = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.ConfigurationSection.ActivateSegment.Text", "234bbf23-e600-4f37-aea0-c9b37a2c3d8a", "Use Segment Configuration for live measurements in device", ".");
					if (!isLicensed)
						buttonActivateSegment.Text += " " + resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.ConfigurationSection.ActivateSegment.PremiumNagHint", "ec1ff138-b329-4068-a095-c395d78a6f7c", "(Premium only)", ".");
				}
			}
		}

		#endregion

		#endregion

		#region Events

		private void ToolbuttonAddSegmentClick(object sender, EventArgs e)
		{
			if (treeviewMain.SelectedNode != null)
			{
				Fdh1DataBaseItem parentElement = treeviewMain.SelectedNode.Tag as Fdh1DataBaseItem;
				if (parentElement != null)
					CreateSegment(parentElement, treeviewMain.SelectedNode);
			}
		}

		private void ToolbuttonAddFolderClick(object sender, EventArgs e)
		{
			if (treeviewMain.SelectedNode != null)
			{
				Fdh1DataBaseItem parentElement = treeviewMain.SelectedNode.Tag as Fdh1DataBaseItem;
				if (parentElement != null)
					CreateFolder(parentElement, treeviewMain.SelectedNode);
			}
		}

		private void ToolbuttonRenameElementClick(object sender, EventArgs e)
		{
			if (treeviewMain.SelectedNode != null)
				treeviewMain.SelectedNode.BeginEdit();
		}

		private void ToolbuttonMoveElementClick(object sender, EventArgs e)
		{
			if (treeviewMain.SelectedNode != null)
			{
				Fdh1DataBaseItem dataBaseItem = treeviewMain.SelectedNode.Tag as Fdh1DataBaseItem;
				if (dataBaseItem != null)
				{
					SelectTargetDialog dlg = new SelectTargetDialog();
					dlg.Initialize(null, null, resourceManager);
					dlg.SetDatabaseRoot(dataBaseRoot, documentManager);
					dlg.VisibleTreeElements = Fdh1Treeview.TreeElements.OnlyFolders;
					dlg.ValidateSelection =
						delegate(Fdh1DataBaseItem targetItem)
						{
							return CanMoveElement(dataBaseItem, targetItem);
						};
					dlg.AdviceText = resourceManager.GetString(
						"Briririx.Fdh1.Shared.Strings",
						"DatabaseManagement.MoveElement.SelectTargetDialog.AdviceText",
						"e9038e82-0918-4e45-b8d5-061564b2fd25",
						"Select target folder to which the selected item '{0}' is moved to.",
						"Text of advice label in SelectTargetDialog which is shown to select a folder to which the segment or folder is moved to.",
						dataBaseItem.Label);

					ModalDialogManager dialogManager = new ModalDialogManager(this, true);
					dialogManager.ShowCustomDialog(dlg, false);

					if (dlg.DialogResult == DialogResult.OK)
						MoveElement(dataBaseItem, dlg.SelectedItem, treeviewMain.Find(dlg.SelectedItem));
				}
			}
		}

		private void ToolbuttonDeleteElementClick(object sender, EventArgs e)
		{
			if (treeviewMain.SelectedNode != null)
			{
				Fdh1DataBaseItem dataBaseItem = treeviewMain.SelectedNode.Tag as Fdh1DataBaseItem;
				if (dataBaseItem != null)
					DeleteElement(dataBaseItem, treeviewMain.SelectedNode);
			}
		}

		private void TreeviewMainKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.F2)
			{
				toolbuttonRenameElement.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyData == Keys.Delete)
			{
				toolbuttonDeleteElement.PerformClick();
				e.Handled = true;
			}
		}

		private void TreeviewMainAfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node != null)
				SelectElementInternal(e.Node.Tag as Fdh1DataBaseItem);
			else
				SelectElementInternal(null);
		}

		// CancelEdit is set once, to its answer: Mono's setter ends the edit as soon as it is set to true
		private void TreeviewMainBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			Fdh1DataBaseItem dataBaseItem = e.Node.Tag as Fdh1DataBaseItem;
			e.CancelEdit = dataBaseItem == null || !CanRenameElement(dataBaseItem);
		}

		private void TreeviewMainAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			Fdh1DataBaseItem dataBaseItem = e.Node.Tag as Fdh1DataBaseItem;
			e.CancelEdit = dataBaseItem == null || !RenameElement(dataBaseItem, e.Label, e.Node);
		}

		private void TreeviewMainItemDrag(object sender, ItemDragEventArgs e)
		{
			TreeNode sourceNode = e.Item as TreeNode;
			if (sourceNode != null)
			{
				Fdh1DataBaseItem sourceElement = sourceNode.Tag as Fdh1DataBaseItem;
				if (sourceElement != null && CanMoveElement(sourceElement))
					treeviewMain.DoDragDrop(new DragDropData(sourceElement, sourceNode), DragDropEffects.Move);
			}
		}

		private void TreeviewMainDragEnter(object sender, DragEventArgs e)
		{
			TreeviewMainDragOver(sender, e);
		}

		private void TreeviewMainDragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;

			Point dragPosition = treeviewMain.PointToClient(new Point(e.X, e.Y));
			TreeNode targetNode = treeviewMain.GetNodeAt(dragPosition);
			if (targetNode != null)
			{
				Fdh1DataBaseItem targetElement = targetNode.Tag as Fdh1DataBaseItem;
				if (targetElement != null)
				{
					DragDropData dragDropData = e.Data.GetData(typeof(DragDropData)) as DragDropData;
					if (dragDropData != null)
					{
						if (CanMoveElement(dragDropData.DataBaseItem, targetElement))
							e.Effect = DragDropEffects.Move;
					}
					else if (e.Data.GetDataPresent(DataFormats.FileDrop))
					{
						if (CanAddExternalDocument(targetElement))
							e.Effect = DragDropEffects.Copy;
					}
				}
			}
		}

		private void TreeviewMainDragDrop(object sender, DragEventArgs e)
		{
			Point dragPosition = treeviewMain.PointToClient(new Point(e.X, e.Y));
			TreeNode targetNode = treeviewMain.GetNodeAt(dragPosition);
			if (targetNode != null)
			{
				Fdh1DataBaseItem targetElement = targetNode.Tag as Fdh1DataBaseItem;
				if (targetElement != null)
				{
					DragDropData dragDropData = e.Data.GetData(typeof(DragDropData)) as DragDropData;
					if (dragDropData != null)
					{
						if (CanMoveElement(dragDropData.DataBaseItem, targetElement))
							MoveElement(dragDropData.DataBaseItem, targetElement, targetNode);
					}
					else
					{
						string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
						if (files != null && CanAddExternalDocument(targetElement))
						{
							AddExternalDocument(targetElement, files, listviewDocuments);
							treeviewMain.SelectedNode = targetNode;
						}
					}
				}
			}
		}

		private void ToolbuttonDocumentOpenClick(object sender, EventArgs e)
		{
			if (listviewDocuments.SelectedItems.Count == 1)
			{
				Document document = listviewDocuments.SelectedItems[0].Tag as Document;
				if (document != null)
					OpenDocument(document);
			}
		}

		private void ToolbuttonAddNoteClick(object sender, EventArgs e)
		{
			CreateNote(selectedElement, listviewDocuments);
		}

		private void ToolbuttonAddDocumentClick(object sender, EventArgs e)
		{
			AddExternalDocument(selectedElement, null, listviewDocuments);
		}

		private void ToolbuttonDocumentRenameClick(object sender, EventArgs e)
		{
			if (listviewDocuments.SelectedItems.Count == 1)
				listviewDocuments.SelectedItems[0].BeginEdit();
		}

		private void ToolbuttonDocumentMoveClick(object sender, EventArgs e)
		{
			if (listviewDocuments.SelectedItems.Count == 1)
			{
				Fdh1DataBaseItem dataBaseItem = listviewDocuments.SelectedItems[0].Tag as Fdh1DataBaseItem;
				if (dataBaseItem != null)
				{
					SelectTargetDialog dlg = new SelectTargetDialog();
					dlg.Initialize(null, null, resourceManager);
					dlg.SetDatabaseRoot(dataBaseRoot, documentManager);
					dlg.VisibleTreeElements = Fdh1Treeview.TreeElements.OnlySegmentsAndFolders;
					dlg.ShowUnspecificSegment = true;
					dlg.ShowCustomizedSegment = true;
                    dlg.ValidateSelection =
						delegate(Fdh1DataBaseItem targetItem)
						{
							return CanMoveElement(dataBaseItem, targetItem);
						};
					dlg.AdviceText = resourceManager.GetString(
						"Briririx.Fdh1.Shared.Strings",
						"DatabaseManagement.MoveDocument.SelectTargetDialog.AdviceText",
						"92874d3c-e63d-4856-85e4-3f83d8b9ced6",
						"Select target segment to which document '{0}' is moved to.",
						"Text of the label in the SelectTargetDialog which advice the user to select a segment.",
						dataBaseItem.Label);

					ModalDialogManager dialogManager = new ModalDialogManager(this, true);
					dialogManager.ShowCustomDialog(dlg, false);

					if (dlg.DialogResult == DialogResult.OK)
						MoveElement(dataBaseItem, dlg.SelectedItem, treeviewMain.Find(dlg.SelectedItem));
				}
			}
		}

		private void ToolbuttonDocumentDeleteClick(object sender, EventArgs e)
		{
			if (listviewDocuments.SelectedItems.Count == 1)
			{
				Fdh1DataBaseItem dataBaseItem = listviewDocuments.SelectedItems[0].Tag as Fdh1DataBaseItem;
				if (dataBaseItem != null)
					DeleteElement(dataBaseItem, listviewDocuments.SelectedItems[0]);
			}
		}

		private void ListviewDocumentsSelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateDocumentToolbar();
		}

		private void ListviewDocumentsDoubleClick(object sender, EventArgs e)
		{
			toolbuttonDocumentOpen.PerformClick();
		}

		private void ListviewDocumentsKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.F2)
			{
				toolbuttonDocumentRename.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyData == Keys.Delete)
			{
				toolbuttonDocumentDelete.PerformClick();
				e.Handled = true;
			}
		}

		private void ListviewDocumentsBeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			e.CancelEdit = true;
			Fdh1DataBaseItem dataBaseItem = listviewDocuments.Items[e.Item].Tag as Fdh1DataBaseItem;
			if (dataBaseItem != null)
				e.CancelEdit = !CanRenameElement(dataBaseItem);
		}

		private void ListviewDocumentsAfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			e.CancelEdit = true;
			Fdh1DataBaseItem dataBaseItem = listviewDocuments.Items[e.Item].Tag as Fdh1DataBaseItem;
			if (dataBaseItem != null)
				e.CancelEdit = !RenameElement(dataBaseItem, e.Label);
		}

		private void ListviewDocumentsItemDrag(object sender, ItemDragEventArgs e)
		{
			ListViewItem sourceItem = e.Item as ListViewItem;
			if (sourceItem != null)
			{
				Fdh1DataBaseItem sourceElement = sourceItem.Tag as Fdh1DataBaseItem;
				if (sourceElement != null && CanMoveElement(sourceElement))
					listviewDocuments.DoDragDrop(new DragDropData(sourceElement, sourceItem), DragDropEffects.Move);
			}
		}

		private void ListviewDocumentsDragEnter(object sender, DragEventArgs e)
		{
			ListviewDocumentsDragOver(sender, e);
		}

		private void ListviewDocumentsDragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;

			if (e.Data.GetDataPresent(DataFormats.FileDrop) && selectedElement != null)
			{
				if (CanAddExternalDocument(selectedElement))
					e.Effect = DragDropEffects.Copy;
			}
		}

		private void ListviewDocumentsDragDrop(object sender, DragEventArgs e)
		{
			string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
			if (files != null && CanAddExternalDocument(selectedElement))
				AddExternalDocument(selectedElement, files, listviewDocuments);
		}

		private void ButtonChangeDescriptionClick(object sender, EventArgs e)
		{
			TextInputDialog dlg = new TextInputDialog();
			dlg.Initialize(null, null, resourceManager);
			dlg.Title = resourceManager.GetString(
				"Briririx.Fdh1.Shared.Strings",
				"DatabaseManagement.DialogChangeDescription.Title",
				"6816d8a1-e164-4cee-8d49-615bae18c2f0",
				"Edit Description",
				"Title of dialog where the user changes the descriptions of segments and folders.");
			if (selectedElement is Folder)
			{
				dlg.Content = (selectedElement as Folder).Description;
				dlg.MaxLength = 222;
			}
			else if (selectedElement is Segment)
			{
				dlg.Content = (selectedElement as Segment).Description;
				dlg.MaxLength = 222;
			}
			else
				DbC.Fail(this, "Changing description is not allowed for the selected element!");

			ModalDialogManager dialogManager = new ModalDialogManager(this, true);
			dialogManager.ShowCustomDialog(dlg, false);

			if (dlg.DialogResult == DialogResult.OK)
				SetDescription(selectedElement, dlg.Content);
		}

		private void ButtonActivateSegmentClick(object sender, EventArgs e)
		{
			hostFormCallbacks.ActivateSegment((selectedElement as Segment).Uuid, true);
		}

		private void ButtonEditSegmentConfigClick(object sender, EventArgs e)
		{
			hostFormCallbacks.EditSegment((selectedElement as Segment).Uuid);
		}

		private void DatabaseSegmentDataChanged(object sender, SqlDatabaseItemModifedEventArgs e)
		{
			Segment segment = e.Item as Segment;
			if (e.Property == "Label")	// HARDCODED
			{
				string baseSnapshot;
				uint version;
				segment.GetBaseSnapshot(out baseSnapshot, out version);
				DbC.Assert(this, !string.IsNullOrEmpty(baseSnapshot), "BaseSnapshot must not be empty!");

				var snapshotDataStore = Fdh1SnapshotHelper.DeserializeSnapshotStore(baseSnapshot);
				snapshotDataStore.Segment.TAG = segment.Label;
				segment.SetBaseSnapshot(Fdh1SnapshotHelper.SerializeSnapshotStore(snapshotDataStore), (version + 1));
			}
			else if (e.Property == "Status")	// HARDCODED
			{
				treeviewMain.RefreshSegment(segment.Uuid);
				if (segment.Equals(selectedElement))
					SelectElementInternal(selectedElement, true);
			}
			else if (e.Property == "BaseSnapshot" && isConnected && activeSegment != null && activeSegment.Uuid == (e.Item as Segment).Uuid)	// HARDCODED
				hostFormCallbacks.ActivateSegment(activeSegment.Uuid, false);
		}

		#endregion
		
		#region UI related

		private void LocalizeUI()
		{
			var localizer = resourceManager;

			#region Images
	
			toolbuttonAddSegment.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.CreateSegment", "a77074c7-c1af-41d1-95f2-981b087d2bb6");
			toolbuttonAddFolder.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.CreateFolder", "0a0fbf89-7f1f-4446-9992-99a94a5a80e5");
			toolbuttonRenameElement.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.RenameElement", "702663bf-5009-406e-babd-2bad0bf6a8d5");
			toolbuttonMoveElement.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.MoveElement", "fd23be50-f8c7-4471-ba23-0756fa0e4ba6");
			toolbuttonDeleteElement.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.DeleteElement", "025a05aa-0be0-4403-b0c2-bd1785c879de");

			toolbuttonAddSegment.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonCreateSegment.Text", "20796ded-3244-4a49-a59f-75262aeb7584", "Create Segment", ".");
			toolbuttonAddFolder.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonCreateFolder.Text", "bf0c3599-6932-4754-b716-bd74db52129e", "Create Folder", ".");
			toolbuttonRenameElement.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonRenameElement.Text", "ab4ba57c-4391-4ad3-9039-8458db763cea", "Rename Element", ".");
			toolbuttonMoveElement.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonMoveElement.Text", "eba50a96-37c4-4e0c-8f37-1aaa23a0e7f8", "Move Element", ".");
			toolbuttonDeleteElement.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonDeleteElement.Text", "d64d0088-ef96-471c-b5a2-0bffe2785521", "Delete Element", ".");

			toolbuttonAddSegment.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonCreateSegment.ToolTipText", "755f8a03-0139-40e9-a47e-282863b71acd", "Create a new Segment", ".");
			toolbuttonAddFolder.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonCreateFolder.ToolTipText", "75d5619c-d502-447b-b28a-1532611aa077", "Create a new Folder", ".");
			toolbuttonRenameElement.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonRenameElement.ToolTipText", "6f6ae824-fe6d-472b-813c-8e667d300d3f", "Rename selected Element", ".");
			toolbuttonMoveElement.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonMoveElement.ToolTipText", "7461de35-ba5f-45f3-b548-500209f94816", "Move selected Element to another Folder", ".");
			toolbuttonDeleteElement.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.TreeToolbar.ToolbuttonDeleteElement.ToolTipText", "ca7f56ef-e662-435d-baa1-8dd2bc68d952", "Delete selected Element from Database", ".");

			toolbuttonAddNote.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.AddNewNote", "cdc3fcf3-9065-4c4e-9168-7318661431e3");
			toolbuttonAddDocument.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.AddExternalDocument", "06b0ad8d-e686-4384-95fb-e3baa9361f1c");
			toolbuttonDocumentOpen.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.OpenDocument", "002bef9e-69f0-4744-a744-b5226ae7edb6");
			toolbuttonDocumentRename.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.RenameDocument", "b587379a-8bbe-496e-a02c-6ec83e36c131");
			toolbuttonDocumentMove.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.MoveDocument", "f71a6d02-7f8b-49e9-a76a-82133ee24fbe");
			toolbuttonDocumentDelete.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.DeleteDocument", "78eb9311-bf1c-4151-a59a-4b71037a42de");

			toolbuttonAddNote.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonAddNote.Text", "764d73f7-d857-4bf4-afd7-65983134c3e0", "Add Note", ".");
			toolbuttonAddDocument.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonAddDocument.Text", "5545997a-d07f-430c-b0f4-5040a9315683", "Add Document", ".");
			toolbuttonDocumentOpen.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonDocumentOpen.Text", "efd1e1b1-5874-4f38-ae33-e8142295595b", "Open Document", ".");
			toolbuttonDocumentRename.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonDocumentRename.Text", "a8bb012b-ad2a-4791-af49-23aa36b5709a", "Rename Document", ".");
			toolbuttonDocumentMove.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonDocumentMove.Text", "c2cd7bb8-595f-40ac-9746-90a89255adb5", "Move Document", ".");
			toolbuttonDocumentDelete.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonDocumentDelete.Text", "04b43b4c-9bac-4ea2-ac11-e319187156f1", "Delete Document", ".");

			toolbuttonAddNote.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonAddNote.ToolTipText", "3c5dd99e-c038-431f-bded-9cd3a5aa11ca", "Add a new Note", ".");
			toolbuttonAddDocument.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonAddDocument.ToolTipText", "0699aad1-81b1-4485-97fc-86e13efd6dc4", "Add an arbitrary external Document", ".");
			toolbuttonDocumentOpen.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonDocumentOpen.ToolTipText", "c75ced9b-b1d0-4c79-9067-7dc436cdfa22", "Open selected Document", ".");
			toolbuttonDocumentRename.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonDocumentRename.ToolTipText", "706f9e1d-bd5b-4286-85d7-89b70942cde5", "Rename selected Document", ".");
			toolbuttonDocumentMove.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonDocumentMove.ToolTipText", "1f28327f-a060-4405-bf2d-30f4185fc4ca", "Move selected document to another Segment", ".");
			toolbuttonDocumentDelete.ToolTipText = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentToolbar.ToolbuttonDocumentDelete.ToolTipText", "49ebbf31-1e05-4471-8052-c4b61d5d8940", "Delete selected Document from database", ".");
	
			#endregion

			#region Element Info

			sectionElementInfo.HeaderCaption.Text 	= localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.InfoSection.SectionHeader.Text", "4cf95578-ccc0-4db2-890f-e6ff6e10948d", "General", ".");
			labelElementLabelLabel.Text 			= localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.InfoSection.Label.Label", "acaf35ef-b15c-44d8-a897-15a88f82a952", "Label", ".") + ":";
			labelElementDescriptionLabel.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.InfoSection.Description.Label", "62cd51d7-fd3c-4bfc-a4b6-267bc4586797", "Description", ".") + ":";
			buttonChangeDescription.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.InfoSection.Description.EditButton.Text", "f4d9abc2-a545-40a0-b475-f194ee720286", "Edit", ".") + "...";
			buttonChangeDescription.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.ButtonEditSymbol", "f8c61592-4e11-42d6-a60e-deeef266fb1a");

			#endregion

			#region Segment Config

			sectionElementConfiguration.HeaderCaption.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.ConfigurationSection.SectionHeader.Text", "11b68ab5-3082-45c9-8736-f1698d19f426", "Configuration", ".");
			labelSegmentModeLabel.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.ConfigurationSection.CurrentMode.Label", "3b7d9cd6-ea8e-4f7e-9671-db14859fef37", "Mode", ".") + ":";
			buttonEditSegmentConfig.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.ConfigurationSection.ButtonEditSegmentConfig.Text", "bdf55f52-236b-4e90-a010-bb499a6e5eea", "Edit Segment Configuration", ".") + "...";
			buttonEditSegmentConfig.Image = localizer.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.ButtonEditSymbol", "d4bb4883-3338-4b4d-9729-eef2e5f9d012");
			buttonActivateSegment.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.ConfigurationSection.ActivateSegment.Text", "a4a4e1c3-e973-4ccf-867f-cd74dc51e0cc", "Use Segment Configuration for live measurements in device", ".");

			#endregion

			#region Documents

			sectionElementDocuments.HeaderCaption.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentsSection.SectionHeader.Text", "1cb4f4e6-68d6-48e2-b883-d1369865f07f", "Documents", ".");
			columnDocumentCaption.Text =	localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentsSection.ColumnDocumentName.Text", "fe0fec35-2bfc-4983-9da6-574180be348d", "Name", ".");
			columnDocumentDescription.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentsSection.ColumnDocumentDescription.Text", "bd9bbbdf-3bcb-44c6-9649-89096c191816", "Description", ".");
			columnDocumentAddedDate.Text = localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.DocumentsSection.ColumnDocumentAddedDate.Text", "25cb767e-ab3c-4676-8185-df9430b34861", "Date added", ".");

			#endregion
	
			#region MessageArea's
				
			messageareaConfigurationHints.Messages.Add(new MessageTemplate(null,
				localizer.GetString("Briririx.Fdh1.Shared.Strings", "DatabaseManagement.ConfigurationSection.UnspecificSegment.Hint", "ee03cd69-7b36-43e7-9b05-8394d678b1a9", "This configuration uses the common fieldbus limits for evaluation of segment measurements.", "Hint shown in Configuration section of unspecific segment to inform why no 'edit config' button is available"),
				localizer.GetImage("Resources.PrireLin.CommonImages", "IconStyle.Information")));

			#endregion
		}

		private void CreateContextMenus()
		{
			var toolstripSetVsContextSheetMapping = new[] 
			{
	            new KeyValuePair< ToolStrip, ContextMenuStrip>(toolstripTreeview,contextmenuTree),
				new KeyValuePair< ToolStrip, ContextMenuStrip>(toolstripDocuments, contextmenuDocuments)
			};

			foreach (var toolstripToContextSheet in toolstripSetVsContextSheetMapping)
			{
				foreach (var item in toolstripToContextSheet.Key.Items)
				{
					if (item is ToolStripSeparator)
					{
						toolstripToContextSheet.Value.Items.Add(new ToolStripSeparator());
					}
					else if (item is ToolStripButton)
					{
						var localToolStripItem = item as ToolStripItem;
						var contextMenuItem = new ToolStripMenuItem(localToolStripItem.Text, localToolStripItem.Image);
						contextMenuItem.ToolTipText = localToolStripItem.ToolTipText;

						contextMenuItem.Click += (sender, args) => localToolStripItem.PerformClick();
						localToolStripItem.EnabledChanged += (sender, args) => contextMenuItem.Enabled = localToolStripItem.Enabled;

						toolstripToContextSheet.Value.Items.Add(contextMenuItem);
					}
					else
		                throw new NotSupportedException("Unknown toolstrip item!");
				}
			}
		}

		#endregion

		#region Control logic

		public void SelectElement(Fdh1DataBaseItem element)
		{
			if (element is Segment || element is Folder)
				treeviewMain.SelectedNode = treeviewMain.Find(element);
		}

		private void SelectElementInternal(Fdh1DataBaseItem element, bool forceSelect = false)
		{
			if (forceSelect || !object.ReferenceEquals(element, selectedElement))
			{
				selectedElement = element;
				if (forceSelect)
					element.Refresh();

				if (selectedElement is Segment)
				{
					Segment segment = selectedElement as Segment;
					labelElementLabelValue.Text = segment.Label;
					labelElementDescriptionValue.Text = segment.Description;
					if (segment.Uuid == Fdh1Const.UnspecificSegmentUuid)
					{
						panelSegmentMode.Visible = false;
						buttonEditSegmentConfig.Visible = false;
						messageareaConfigurationHints.Visible = true;
					}
					else
					{
						panelSegmentMode.Visible = (segment.Uuid != Fdh1Const.CustomizedSegmentUuid);
						buttonEditSegmentConfig.Visible = true;
						messageareaConfigurationHints.Visible = false;
					}

					CommissioningTypeEnum commissioningType = DatabaseHelper.ConvertSegmentState_DB2DM(segment.Status);
					if (commissioningType == CommissioningTypeEnum.TypicalSegment)
					{
						Document commissioningReport = segment.GetMostCurrentDocument(Briririx.Fdh1.Shared.Database.SqlDatabaseDef.Documents.Type_Values.CommissioningWizardReport);
						string reportLabel = (commissioningReport != null ? commissioningReport.Label : "?");

						labelSegmentModeValue.Text = resourceManager.GetString(
							new LocalizedString(
								EnumAttributeExtractor.GetEnumEntryLabel(commissioningType),
								reportLabel
							));
					}
					else
						labelSegmentModeValue.Text = resourceManager.GetString(EnumAttributeExtractor.GetEnumEntryLabel(commissioningType));

					UpdateDocumentListview(segment);
					
					sectionElementInfo.Visible = true;
					sectionElementConfiguration.Visible = true;
					sectionElementDocuments.Visible = true;
				}
				else if (selectedElement is Folder)
				{
					Folder folder = selectedElement as Folder;
					labelElementLabelValue.Text = folder.Label;
					labelElementDescriptionValue.Text = folder.Description;
					UpdateDocumentListview(null);

					sectionElementInfo.Visible = true;
					sectionElementConfiguration.Visible = false;
					sectionElementDocuments.Visible = false;
				}
				else
				{
					UpdateDocumentListview(null);
					sectionElementInfo.Visible = false;
					sectionElementConfiguration.Visible = false;
					sectionElementDocuments.Visible = false;
				}

				buttonChangeDescription.Visible = CanSetDescription(selectedElement);

				toolbuttonAddSegment.Enabled = CanCreateSegment(selectedElement);
				toolbuttonAddFolder.Enabled = CanCreateFolder(selectedElement);
				toolbuttonRenameElement.Enabled = CanRenameElement(selectedElement);
				toolbuttonMoveElement.Enabled = CanMoveElement(selectedElement);
				toolbuttonDeleteElement.Enabled = CanDeleteElement(selectedElement);
			}
		}

		private void UpdateDocumentListview(Segment segmentToShow)
		{
			listviewDocuments.Items.Clear();
			if (segmentToShow != null)
			{
				foreach (Document document in segmentToShow.GetDocuments())
				{
					DocumentManager.FileTypeInfo fileTypeInfo = documentManager.GetFileTypeInfo(document);
					ListViewItem item = new ListViewItem(new string[] { document.Label, fileTypeInfo.Description, document.DateAdded.ToString("g", System.Globalization.CultureInfo.CurrentUICulture) });
					item.Tag = document;
					if (imagelistExtensionMapping.ContainsKey(fileTypeInfo.Extension))
						item.ImageIndex = imagelistExtensionMapping[fileTypeInfo.Extension];
					else
					{
						item.ImageIndex = imagelistListViewIcons.Images.Count;
						imagelistListViewIcons.Images.Add(fileTypeInfo.Icon);
						imagelistExtensionMapping.Add(fileTypeInfo.Extension, item.ImageIndex);
					}
					listviewDocuments.Items.Add(item);
				}

				listviewDocuments.Enabled = true;
				UpdateDocumentToolbar();
				toolstripDocuments.Enabled = true;

			}
			else
			{
				listviewDocuments.Enabled = false;
				toolstripDocuments.Enabled = false;
			}
		}

		private void UpdateDocumentToolbar()
		{
			toolbuttonAddDocument.Enabled = true;
			toolbuttonAddNote.Enabled = true;
			if (listviewDocuments.SelectedItems.Count > 0)
			{
				Fdh1DataBaseItem dataBaseItem = listviewDocuments.SelectedItems[0].Tag as Fdh1DataBaseItem;
				if (dataBaseItem != null)
				{
					toolbuttonDocumentOpen.Enabled = true;
					toolbuttonDocumentRename.Enabled = CanRenameElement(dataBaseItem);
					toolbuttonDocumentMove.Enabled = CanMoveElement(dataBaseItem);
					toolbuttonDocumentDelete.Enabled = CanDeleteElement(dataBaseItem);
					return;
				}
			}

			toolbuttonDocumentOpen.Enabled = false;
			toolbuttonDocumentRename.Enabled = false;
			toolbuttonDocumentMove.Enabled = false;
			toolbuttonDocumentDelete.Enabled = false;
		}

		private bool CanCreateSegment(Fdh1DataBaseItem parentElement)
		{
			if (parentElement != null)
				return parentElement.CanParent(typeof(Segment));
			return false;
		}

		private void CreateSegment(Fdh1DataBaseItem parentElement, TreeNode parentNode = null)
		{
			Folder folder = parentElement as Folder;
			DbC.RequireParameterNotNull(this, folder);

			try
			{
				Segment newSegment = UserSegment.Create(folder);

				string settingFieldbusType = dataBaseRoot.Database.GetSettings("FieldbusType");
				Briririx.DataTypes.FieldbusTypeEnum fieldbusType = (Briririx.DataTypes.FieldbusTypeEnum)Int32.Parse(settingFieldbusType);
				newSegment.SetBaseSnapshot(Fdh1SnapshotHelper.SerializeSnapshotStore(Fdh1SnapshotHelper.CreateEmptyDatastore(fieldbusType, newSegment.Label, newSegment.Uuid)), 1);

				if (parentNode != null)
				{
					TreeNode addedNode = treeviewMain.AddSegmentNode(newSegment, parentNode.Nodes);
					parentNode.Expand();
					treeviewMain.Sort(addedNode);
					addedNode.BeginEdit();
				}
			}
			catch(Exception ex)
			{
				HandleDatabaseException(
					new LocalizedString("Briririx.Fdh1.Shared.Strings", "Database.CreateSegmentFailed.BaseMessage", "e502b474-1219-450c-ab77-2d4f39a549b8", "The segment could not be created for the following reason:", "Base message for the Create Segment action"),
					ex);
			}
			
		}

		private bool CanCreateFolder(Fdh1DataBaseItem parentElement)
		{
			if (parentElement != null)
				return parentElement.CanParent(typeof(Folder));
			return false;
		}

		private void CreateFolder(Fdh1DataBaseItem parentElement, TreeNode parentNode = null)
		{
			Folder folder = parentElement as Folder;
			DbC.RequireParameterNotNull(this, folder);

			try
			{
				Folder newFolder = UserFolder.Create(folder);
				if (parentNode != null)
				{
					TreeNode addedNode = treeviewMain.AddFolderNode(newFolder, parentNode.Nodes);
					parentNode.Expand();
					treeviewMain.Sort(addedNode);
					addedNode.BeginEdit();
				}
			}
			catch (Exception ex)
			{
				HandleDatabaseException(
					new LocalizedString("Briririx.Fdh1.Shared.Strings", "Database.CreateFolderFailed.BaseMessage", "b15947f8-6a91-4bf2-ba66-9ee8046473c8", "The folder could not be created for the following reason:", "Base message for the Create Folder action"),
					ex);
			}
		}

		private bool CanCreateNote(Fdh1DataBaseItem parentElement)
		{
			if (parentElement != null)
				return parentElement.CanParent(typeof(Note));
			return false;
		}

		private void CreateNote(Fdh1DataBaseItem parentElement, object uiContainer = null)
		{
			Segment segment = parentElement as Segment;
			DbC.RequireParameterNotNull(this, segment);

			try
			{
				Note.Create(segment);
				if (object.ReferenceEquals(uiContainer, listviewDocuments))
					UpdateDocumentListview(selectedElement as Segment);
			}
			catch (Exception ex)
			{
				HandleDatabaseException(
					new LocalizedString("Briririx.Fdh1.Shared.Strings", "Database.CreateNoteFailed.BaseMessage", "9af9652e-2379-4bfe-b392-545291e88b94", "The note could not be created for the following reason:", "Base message for the Create Note action"),
					ex);
			}
		}

		private bool CanSetDescription(Fdh1DataBaseItem element)
		{
			if (element is Folder)
				return (element as Folder).CanSetDescription();
			else if (element is Segment)
				return (element as Segment).CanSetDescription();
			else
				return false;
		}

		private void SetDescription(Fdh1DataBaseItem element, string newDescription)
		{
			DbC.RequireParameterNotNull(this, element);
			try
			{
				if (element is Folder)
					(element as Folder).SetDescription(newDescription);
				else if (element is Segment)
					(element as Segment).SetDescription(newDescription);
				if (element.Equals(selectedElement))
					labelElementDescriptionValue.Text = newDescription;
			}
			catch (Exception ex)
			{
				HandleDatabaseException(
					new LocalizedString("Briririx.Fdh1.Shared.Strings", "Database.SetDescriptionFailed.BaseMessage", "ed31b7b1-c807-4298-918f-77eb5a903865", "The description of item '{0}' could not be changed for the following reason:", "Base message for the set description action", element.Label),
					ex);
			}
		}

		private bool CanAddExternalDocument(Fdh1DataBaseItem parentElement)
		{
			if (parentElement != null)
				return parentElement.CanParent(typeof(ExternalDocument));
			return false;
		}

		private void AddExternalDocument(Fdh1DataBaseItem parentElement, string[] files = null, object uiContainer = null)
		{
			Segment parentSegment = parentElement as Segment;
			DbC.RequireParameterNotNull(this, parentSegment);

			if (files == null || files.Length == 0)
			{
				dialogAddExternalFile.Filter = FileDialogFilterGenerator.Generate(resourceManager, new FilterItem(FileFormat.All));
				if (dialogAddExternalFile.ShowDialog() != DialogResult.OK)
					return;

				files = dialogAddExternalFile.FileNames;
			}

			for (int i=0; i<files.Length; i++)
			{
				try
				{
					FileInfo fileInfo = new FileInfo(files[i]);
					Document addedDocument = Document.CreateFromFile(fileInfo, parentSegment);

					OnDocumentAdded(new SqlDatabaseDocumentEventArgs(addedDocument));
				}
				catch (Exception ex)
				{
					HandleDatabaseException(
						new LocalizedString("Briririx.Fdh1.Shared.Strings", "Database.AddExternalFileFailed.BaseMessage", "b2c1f7d5-fedb-454a-9cd0-cb6ebe6443f3", "The file '{0}' could not be added for the following reason:", "Base message for the add external file action", Path.GetFileName(files[i])),
						ex);
				}
			}

			if (object.ReferenceEquals(uiContainer, listviewDocuments))
				UpdateDocumentListview(selectedElement as Segment);
		}

		private void OpenDocument(Document document)
		{
			documentManager.Open(document);
		}

		private bool CanRenameElement(Fdh1DataBaseItem element)
		{
			if (element != null)
				return element.CanBeRenamed();
			return false;
		}

		private bool RenameElement(Fdh1DataBaseItem element, string newName, object uiElement = null)
		{
			DbC.RequireParameterNotNull(this, element);

			if (string.IsNullOrEmpty(newName))
				return false;

			if (element.Equals(activeSegment))
			{
				MessageBox.Show(this,
					resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Database.Renaming.RenameActiveSegment.Message", "54c6cfa3-d36b-4708-9a3c-9d55c53911c4", "The currently active segment cannot be renamed!", "Message shown in Messagebox when the user tries to rename the currently active segment"),
					resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "0336f820-f3b8-47fd-9378-d542f15b4de1", "FDH1", "."),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return false;
			}

			try
			{
				element.Rename(newName);
			}
			catch (Exception ex)
			{
				HandleDatabaseException(
					new LocalizedString("Briririx.Fdh1.Shared.Strings", "Database.RenamingFailed.BaseMessage", "f6a9c71f-5626-44c8-a2bf-af7303831aad", "The item '{0}' could not be renamed for the following reason:", "Base message for the rename action", element.Label),
					ex);
				return false;
			}

			if (uiElement != null)
			{
				if (uiElement is TreeNode)
					treeviewMain.BeginInvoke(new MethodInvoker(delegate {	treeviewMain.Sort(uiElement as TreeNode); }));
				if (element.Equals(selectedElement))
					labelElementLabelValue.Text = newName;
			}

			return true;
		}

		private bool CanMoveElement(Fdh1DataBaseItem element)
		{
			if (element != null)
				return element.CanBeMoved();
			return false;
		}

		private bool CanMoveElement(Fdh1DataBaseItem element, Fdh1DataBaseItem targetElement)
		{
			if ((element != null) && (targetElement != null))
				return targetElement.CanParent(element);
			return false;
		}

		private bool MoveElement(Fdh1DataBaseItem element, Fdh1DataBaseItem targetElement, object targetUiElement = null)
		{
			DbC.RequireParameterNotNull(this, element, targetElement);

			if (element.Equals(activeSegment))
			{
				MessageBox.Show(this,
					resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Database.Move.MoveActiveSegment.Message", "6e0d575d-299f-418a-8df8-f5b4af19ed7d", "The currently active segment cannot be moved!", "Message shown in Messagebox when the user tries to move the currently active segment"),
					resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "b306e293-63a6-4451-b28e-ea5b36f391db", "FDH1", "."),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return false;
			}

			var report = element as ComWizReport;
			if (report != null && IsReportUsedInSegmentConfig(report))
			{
				MessageBox.Show(this,
					resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Database.Move.MoveBaseSnapshotReport.Message", "e7d69359-12f3-494f-8159-69168c82bc5c", "The report is currently used as base report for the related segment and therfore cannot be moved!", "Message shown in Messagebox when the user tries to move the report which is currently the baseline report of related segment"),
					resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "d3916cbc-5dfd-4d09-998f-2d2280b55aa7", "FDH1", "."),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return false;
			}

			Document document = element as Document;
			Segment sourceSegment = null;
			if (document != null)
				sourceSegment = document.GetParent();

			try
			{
				targetElement.Add(element);
			}
			catch (Exception ex)
			{
				HandleDatabaseException(
					new LocalizedString("Briririx.Fdh1.Shared.Strings", "Database.MovingFailed.BaseMessage", "b4b3d674-35aa-4c6e-a92b-277bf1842541", "The item '{0}' could not be moved for the following reason:", "Base message for the move action", element.Label),
					ex);
				return false;
			}

			if (document != null)
			{
				DocumentMovedEventArgs eventArgs = new DocumentMovedEventArgs(sourceSegment, document);
				OnDocumentMoved(eventArgs);
				if (!eventArgs.Successful)
					return false;
			}

			if (targetUiElement != null)
			{
				if (targetUiElement is TreeNode)
				{
					TreeNode targetNode = targetUiElement as TreeNode;
					treeviewMain.Populate();
					targetNode.Expand();
					treeviewMain.Sort(targetNode);
				}
			}

			return true;
		}

		private bool CanDeleteElement(Fdh1DataBaseItem element)
		{
			if (element != null)
				return element.CanBeDeleted();
			return false;
		}

		private void DeleteElement(Fdh1DataBaseItem element, object uiElement = null)
		{
			DbC.RequireParameterNotNull(this, element);
			DbC.Require(this, CanDeleteElement(element));

			if (activeSegment != null)
			{
				if (element.Equals(activeSegment))
				{
					MessageBox.Show(this,
						resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Database.Delete.DeleteActiveSegment.Message", "04300063-c83b-41c8-9379-a592a3efd234", "The currently active segment cannot be deleted!", "Message shown in Messagebox when the user tries to delete the currently active segment"),
						resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "f61dff81-56b8-44a5-8b1b-44495ac09fe0", "FDH1", "."),
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return;
				}
				else
				{
					Folder activeSegmentParentFolder = element as Folder;
					if (activeSegmentParentFolder != null && activeSegmentParentFolder.IsAncestorOf(activeSegment))
					{
						MessageBox.Show(this,
							resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Database.Delete.DeleteActiveSegmentParent.Message", "b266a295-c25b-486f-8ff0-9936bd0601af", "Any parent Folder of currently active segment cannot be deleted!", "Message shown in Messagebox when the user tries to a parent folder of the currently active segment"),
							resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "83a63e7e-626b-4d04-82f0-762c7ad73a95", "FDH1", "."),
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
						return;
					}
					
				}
			}

			if (element is ComWizReport && IsReportUsedInSegmentConfig(element as ComWizReport))
			{
				MessageBox.Show(this,
					resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Database.Delete.DeleteBaseSnapshotReport.Message", "d992be41-1cbd-4769-b2d1-393de7a2b99d", "The report is currently used as base report for the related segment and therfore cannot be deleted!", "Message shown in Messagebox when the user tries to delete the report which is currently the baseline report of related segment"),
					resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "e7c24631-01da-408a-aa96-e522fe44bdda", "FDH1", "."),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return;
			}

			DialogResult dlgResult = MessageBox.Show(this,
				resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Database.Delete.SafetyRequest.Message", "5d1f593d-203b-4559-8907-02c734dbed4c", "Do you really want to delete '{0}'?", "Message shown in Messagebox when the user wants to delete an item (buttons Yes+No).", element.Label),
				resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "02b727ba-8e6a-4539-bd2c-5fd398afe28c", "FDH1", "."),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
			if (dlgResult == DialogResult.Yes)
			{
				// As the document might be contained as blob within a file, the corresponding snapshot data store must be updated after the deletion of the item.
				// Thereby its tag and identifier as well as an the document will be deleted. Because of this, the document as well as some additional attributes
				// will be cached before the deletion. After deleting the item, parameters of this cache will be used to update the snapshot data store.

				Document document = element as Document;
				DocumentDeletedEventArgs documentDeletedEventArgs = null;
				if (document != null)
					documentDeletedEventArgs = new DocumentDeletedEventArgs(document.GetParent(), document.Id, document.Label, document.Type, document.Tag);

				try
				{
					element.Delete();
				}
				catch (Exception ex)
				{
					HandleDatabaseException(
						new LocalizedString("Briririx.Fdh1.Shared.Strings", "Database.DeleteFailed.BaseMessage", "af3f7ed5-605a-44e8-b2a4-5f4b60cc027a", "The item '{0}' could not be deleted for the following reason:", "Base message for the rename action", element.Label),
						ex);
					return;
				}

				if (documentDeletedEventArgs != null)
					OnDocumentDeleted(documentDeletedEventArgs);

				if (uiElement != null)
				{
					if (uiElement is TreeNode)
					{
						TreeNode deleteNode = uiElement as TreeNode;
						deleteNode.Remove();
					}
					else if (uiElement is ListViewItem)
					{
						ListViewItem deleteItem = uiElement as ListViewItem;

                        int removeIndex = deleteItem.Index;
                        deleteItem.Remove();

                        if (listviewDocuments.Items.Count > 0)
                            listviewDocuments.Items[Math.Min(removeIndex, listviewDocuments.Items.Count - 1)].Selected = true;
					}
				}
			}
		}

		private void HandleDatabaseException(LocalizedString baseMessage, Exception ex)
		{
			HandleDatabaseException(this, resourceManager, baseMessage, ex);
		}
		public static void HandleDatabaseException(IWin32Window owner, IResourceManager resourceManager, LocalizedString baseMessage, Exception ex)
		{
			DbC.RequireParameterNotNull(owner, resourceManager, baseMessage, ex);

			LocalizedString message;
			if (ex is Fdh1DataBaseException)
				message = (ex as Fdh1DataBaseException).GetLocalizedString();
			else
				message = new UnlocalizedString(ex.Message);

			MessageBox.Show(owner,
				resourceManager.GetString(new UnlocalizedString("{0}{1}{2}", baseMessage, Environment.NewLine, message)),
				resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "Fdh1MessageboxTitle", "02df5257-a607-4902-8725-13a52f28ff7f", "FDH1", "."),
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		#endregion

		#region Interface IDatabase

		public Fdh1Root GetRoot()
		{
			return dataBaseRoot;
		}

		public Segment GetSegment(Guid segmentUuid)
		{
			return dataBaseRoot.GetSegment(segmentUuid);
		}

		public Document AddDocument(Guid segmentUuid, string label, Briririx.Fdh1.Shared.Database.SqlDatabaseDef.Documents.Type_Values documentType, byte[] data, DateTime? dateAdded = null, string tag = null, bool open = false)
		{
			Document newDocument = null;

			Segment segment = dataBaseRoot.GetSegment(segmentUuid);
			if (segment != null)
			{
				try
				{
					newDocument = Document.Create(documentType, label, segment, data, dateAdded, tag);
					OnDocumentAdded(new SqlDatabaseDocumentEventArgs(newDocument));
				}
				catch (Exception ex)
				{
					HandleDatabaseException(
						new LocalizedString("Briririx.Fdh1.Shared.Strings", "Database.CreateDocumentFailed.BaseMessage", "41d51f2d-3139-41d4-b59b-ebead95ad9bc", "The document could not be created for the following reason:", "Base message for the Create Document action"),
						ex);
				}

				if (newDocument != null)
				{
					if (segment.Equals(selectedElement))
						UpdateDocumentListview(segment);
					if (open == true)
						documentManager.Open(newDocument);

					return newDocument;
				}
			}

			return null;
		}

		public uint SetSegmentBaseSnapshot(Guid segmentUuid, string data)
		{
			Segment segment = dataBaseRoot.GetSegment(segmentUuid);
			if (segment != null)
			{
				string currentBaseSnapshot;
				uint version;
				segment.GetBaseSnapshot(out currentBaseSnapshot, out version);
				++version;
				segment.SetBaseSnapshot(data, version);
				segment.SetCommissionedStatus(Briririx.Fdh1.Shared.Database.SqlDatabaseDef.Segments.Status_Values.Commissioned);
				return version;
			}

			return UInt32.MaxValue;
		}

		#endregion

		#region Database Events

		public event EventHandler<SqlDatabaseItemModifedEventArgs> SegmentDataChanged
		{
			add
			{
				dataBaseRoot.Database.SegmentDataChanged += value;
			}
			remove
			{
				dataBaseRoot.Database.SegmentDataChanged -= value;
			}
		}

		public event EventHandler<EventArgs> DeviceDataChanged
		{
			add
			{
				dataBaseRoot.Database.DeviceDataChanged += value;
			}
			remove
			{
				dataBaseRoot.Database.DeviceDataChanged -= value;
			}
		}

		public event EventHandler<SqlDatabaseDocumentEventArgs> DocumentAdded;
		public event EventHandler<DocumentMovedEventArgs> DocumentMoved;
		public event EventHandler<DocumentDeletedEventArgs> DocumentDeleted;

		protected virtual void OnDocumentAdded(SqlDatabaseDocumentEventArgs e)
		{
			if (DocumentAdded != null)
				DocumentAdded(this, e);
		}
		protected virtual void OnDocumentMoved(DocumentMovedEventArgs e)
		{
			if (DocumentMoved != null)
				DocumentMoved(this, e);
		}
		protected virtual void OnDocumentDeleted(DocumentDeletedEventArgs e)
		{
			if (DocumentDeleted != null)
				DocumentDeleted(this, e);
		}

		#endregion

		#region Public static methods

		/// <summary>
		/// Returns 'true' if the ComWizReport in the Argument 'document' is currently used as the
		/// BaseSnapshot report of the segment in the database.
		/// </summary>
		/// <param name="document">The report of which to check the state.</param>
		public static bool IsReportUsedInSegmentConfig(ComWizReport document)
		{
			Segment segment = document.GetParent();
			if (segment != null)
			{
				string baseSnapshot;
				uint version;
				segment.GetBaseSnapshot(out baseSnapshot, out version);
				if (!string.IsNullOrEmpty(baseSnapshot))
				{
					Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore snapshotDataStore = Fdh1SnapshotHelper.DeserializeSnapshotStore(baseSnapshot);

					byte[] file = document.GetData();
					if (file != null && file.Length > 0)
					{
						string baselineReport = System.Text.Encoding.UTF8.GetString(file);
						Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore reportSnapshotStore = Fdh1SnapshotHelper.DeserializeSnapshotStore(baselineReport);
						return reportSnapshotStore.Id == snapshotDataStore.Id;
					}
				}
			}

			return false;
		}

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelNavigation;
		private Fdh1Treeview treeviewMain;
		private System.Windows.Forms.ToolStrip toolstripTreeview;
		private PrireLin.Components.GUI.NativeControls.CollapsibleSplitter collapsibleSplitter1;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelContent;
		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionElementDocuments;
		private PrireLin.Components.GUI.NativeControls.AdvancedListView listviewDocuments;
		private System.Windows.Forms.ToolStrip toolstripDocuments;
		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionElementConfiguration;
		private PrireLin.Components.GUI.NativeControls.GroupingSection sectionElementInfo;
		private System.Windows.Forms.ToolStripButton toolbuttonDocumentOpen;
		private System.Windows.Forms.ToolStripButton toolbuttonAddDocument;
		private System.Windows.Forms.ToolStripButton toolbuttonDocumentRename;
		private System.Windows.Forms.ToolStripButton toolbuttonDocumentDelete;
		private System.Windows.Forms.ToolStripButton toolbuttonAddSegment;
		private System.Windows.Forms.ToolStripButton toolbuttonAddFolder;
		private System.Windows.Forms.ToolStripButton toolbuttonRenameElement;
		private System.Windows.Forms.ToolStripButton toolbuttonDeleteElement;
		private System.Windows.Forms.ToolStripButton toolbuttonAddNote;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolbuttonMoveElement;
		private System.Windows.Forms.ToolStripButton toolbuttonDocumentMove;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelElementLabel;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelElementLabelLabel;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelElementLabelValue;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelElementDescription;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelElementDescriptionValue;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelElementDescriptionLabel;
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonChangeDescription;
		private PrireLin.Components.GUI.NativeControls.AdvancedPanel panelSegmentMode;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelSegmentModeValue;
		private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelSegmentModeLabel;
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonEditSegmentConfig;
		private System.Windows.Forms.ColumnHeader columnDocumentCaption;
		private System.Windows.Forms.ColumnHeader columnDocumentDescription;
		private System.Windows.Forms.ColumnHeader columnDocumentAddedDate;
		private System.Windows.Forms.ImageList imagelistListViewIcons;
		private System.Windows.Forms.OpenFileDialog dialogAddExternalFile;
		private PrireLin.Components.GUI.NativeControls.AdvancedButton buttonActivateSegment;
		private System.Windows.Forms.ContextMenuStrip contextmenuTree;
		private System.Windows.Forms.ContextMenuStrip contextmenuDocuments;
		private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageareaConfigurationHints;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelNavigation = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.treeviewMain = new Fdh1Treeview();
			this.contextmenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolstripTreeview = new System.Windows.Forms.ToolStrip();
			this.toolbuttonAddSegment = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonAddFolder = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbuttonRenameElement = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonMoveElement = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonDeleteElement = new System.Windows.Forms.ToolStripButton();
			this.collapsibleSplitter1 = new PrireLin.Components.GUI.NativeControls.CollapsibleSplitter();
			this.panelContent = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.sectionElementDocuments = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.listviewDocuments = new PrireLin.Components.GUI.NativeControls.AdvancedListView();
			this.columnDocumentCaption = new System.Windows.Forms.ColumnHeader();
			this.columnDocumentDescription = new System.Windows.Forms.ColumnHeader();
			this.columnDocumentAddedDate = new System.Windows.Forms.ColumnHeader();
			this.contextmenuDocuments = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.imagelistListViewIcons = new System.Windows.Forms.ImageList(this.components);
			this.toolstripDocuments = new System.Windows.Forms.ToolStrip();
			this.toolbuttonAddNote = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonAddDocument = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolbuttonDocumentOpen = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonDocumentRename = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonDocumentMove = new System.Windows.Forms.ToolStripButton();
			this.toolbuttonDocumentDelete = new System.Windows.Forms.ToolStripButton();
			this.sectionElementConfiguration = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.buttonActivateSegment = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.buttonEditSegmentConfig = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.panelSegmentMode = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.labelSegmentModeValue = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.labelSegmentModeLabel = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.messageareaConfigurationHints = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
			this.sectionElementInfo = new PrireLin.Components.GUI.NativeControls.GroupingSection();
			this.panelElementDescription = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.labelElementDescriptionLabel = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.buttonChangeDescription = new PrireLin.Components.GUI.NativeControls.AdvancedButton();
			this.labelElementDescriptionValue = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.panelElementLabel = new PrireLin.Components.GUI.NativeControls.AdvancedPanel();
			this.labelElementLabelValue = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.labelElementLabelLabel = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
			this.dialogAddExternalFile = new System.Windows.Forms.OpenFileDialog();
			this.panelNavigation.SuspendLayout();
			this.toolstripTreeview.SuspendLayout();
			this.panelContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionElementDocuments)).BeginInit();
			this.sectionElementDocuments.SuspendLayout();
			this.toolstripDocuments.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionElementConfiguration)).BeginInit();
			this.sectionElementConfiguration.SuspendLayout();
			this.panelSegmentMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionElementInfo)).BeginInit();
			this.sectionElementInfo.SuspendLayout();
			this.panelElementDescription.SuspendLayout();
			this.panelElementLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelNavigation
			// 
			this.panelNavigation.Controls.Add(this.treeviewMain);
			this.panelNavigation.Controls.Add(this.toolstripTreeview);
			this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelNavigation.Location = new System.Drawing.Point(0, 0);
			this.panelNavigation.Name = "panelNavigation";
			this.panelNavigation.Size = new System.Drawing.Size(292, 578);
			this.panelNavigation.TabIndex = 0;
			// 
			// treeviewMain
			// 
			this.treeviewMain.ContextMenuStrip = this.contextmenuTree;
			this.treeviewMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeviewMain.LabelEdit = true;
			this.treeviewMain.Location = new System.Drawing.Point(0, 25);
			this.treeviewMain.Name = "treeviewMain";
			this.treeviewMain.Size = new System.Drawing.Size(292, 553);
			this.treeviewMain.TabIndex = 1;
			this.treeviewMain.VisibleTreeElements = Fdh1Treeview.TreeElements.OnlySegmentsAndFolders;
			this.treeviewMain.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeviewMainBeforeLabelEdit);
			this.treeviewMain.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeviewMainAfterLabelEdit);
			this.treeviewMain.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TreeviewMainItemDrag);
			this.treeviewMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeviewMainAfterSelect);
			this.treeviewMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeviewMainDragDrop);
			this.treeviewMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.TreeviewMainDragEnter);
			this.treeviewMain.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeviewMainDragOver);
			this.treeviewMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeviewMainKeyDown);
			// 
			// contextmenuTree
			// 
			this.contextmenuTree.Name = "contextmenuTree";
			this.contextmenuTree.Size = new System.Drawing.Size(61, 4);
			// 
			// toolstripTreeview
			// 
			this.toolstripTreeview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolbuttonAddSegment,
			this.toolbuttonAddFolder,
			this.toolStripSeparator3,
			this.toolbuttonRenameElement,
			this.toolbuttonMoveElement,
			this.toolbuttonDeleteElement});
			this.toolstripTreeview.Location = new System.Drawing.Point(0, 0);
			this.toolstripTreeview.Name = "toolstripTreeview";
			this.toolstripTreeview.Size = new System.Drawing.Size(292, 25);
			this.toolstripTreeview.TabIndex = 0;
			// 
			// toolbuttonAddSegment
			// 
			this.toolbuttonAddSegment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonAddSegment.Enabled = false;
			this.toolbuttonAddSegment.Name = "toolbuttonAddSegment";
			this.toolbuttonAddSegment.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonAddSegment.Click += new System.EventHandler(this.ToolbuttonAddSegmentClick);
			// 
			// toolbuttonAddFolder
			// 
			this.toolbuttonAddFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonAddFolder.Enabled = false;
			this.toolbuttonAddFolder.Name = "toolbuttonAddFolder";
			this.toolbuttonAddFolder.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonAddFolder.Click += new System.EventHandler(this.ToolbuttonAddFolderClick);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolbuttonRenameElement
			// 
			this.toolbuttonRenameElement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonRenameElement.Enabled = false;
			this.toolbuttonRenameElement.Name = "toolbuttonRenameElement";
			this.toolbuttonRenameElement.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonRenameElement.Click += new System.EventHandler(this.ToolbuttonRenameElementClick);
			// 
			// toolbuttonMoveElement
			// 
			this.toolbuttonMoveElement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonMoveElement.Enabled = false;
			this.toolbuttonMoveElement.Name = "toolbuttonMoveElement";
			this.toolbuttonMoveElement.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonMoveElement.Click += new System.EventHandler(this.ToolbuttonMoveElementClick);
			// 
			// toolbuttonDeleteElement
			// 
			this.toolbuttonDeleteElement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonDeleteElement.Enabled = false;
			this.toolbuttonDeleteElement.Name = "toolbuttonDeleteElement";
			this.toolbuttonDeleteElement.Size = new System.Drawing.Size(23, 22);
			this.toolbuttonDeleteElement.Click += new System.EventHandler(this.ToolbuttonDeleteElementClick);
			// 
			// collapsibleSplitter1
			// 
			this.collapsibleSplitter1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.collapsibleSplitter1.Dock = System.Windows.Forms.DockStyle.Left;
			this.collapsibleSplitter1.Location = new System.Drawing.Point(292, 0);
			this.collapsibleSplitter1.Name = "collapsibleSplitter1";
			this.collapsibleSplitter1.Size = new System.Drawing.Size(5, 578);
			this.collapsibleSplitter1.TabIndex = 1;
			this.collapsibleSplitter1.TabStop = false;
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.sectionElementDocuments);
			this.panelContent.Controls.Add(this.sectionElementConfiguration);
			this.panelContent.Controls.Add(this.sectionElementInfo);
			this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContent.Location = new System.Drawing.Point(297, 0);
			this.panelContent.Name = "panelContent";
			this.panelContent.Size = new System.Drawing.Size(428, 578);
			this.panelContent.TabIndex = 2;
			// 
			// sectionElementDocuments
			// 
			this.sectionElementDocuments.Controls.Add(this.listviewDocuments);
			this.sectionElementDocuments.Controls.Add(this.toolstripDocuments);
			this.sectionElementDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sectionElementDocuments.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionElementDocuments.Location = new System.Drawing.Point(0, 166);
			this.sectionElementDocuments.Name = "sectionElementDocuments";
			this.sectionElementDocuments.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 16);
			this.sectionElementDocuments.Size = new System.Drawing.Size(428, 412);
			this.sectionElementDocuments.TabIndex = 1;
			this.sectionElementDocuments.Visible = false;
			// 
			// listviewDocuments
			// 
			this.listviewDocuments.AllowDrop = true;
			this.listviewDocuments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnDocumentCaption,
			this.columnDocumentDescription,
			this.columnDocumentAddedDate});
			this.listviewDocuments.ContextMenuStrip = this.contextmenuDocuments;
			this.listviewDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listviewDocuments.HideSelection = false;
			this.listviewDocuments.LabelEdit = true;
			this.listviewDocuments.Location = new System.Drawing.Point(24, 10);
			this.listviewDocuments.MultiSelect = false;
			this.listviewDocuments.Name = "listviewDocuments";
			this.listviewDocuments.Size = new System.Drawing.Size(363, 386);
			this.listviewDocuments.SmallImageList = this.imagelistListViewIcons;
			this.listviewDocuments.TabIndex = 4;
			this.listviewDocuments.UseCompatibleStateImageBehavior = false;
			this.listviewDocuments.View = System.Windows.Forms.View.Details;
			this.listviewDocuments.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.ListviewDocumentsAfterLabelEdit);
			this.listviewDocuments.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.ListviewDocumentsBeforeLabelEdit);
			this.listviewDocuments.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ListviewDocumentsItemDrag);
			this.listviewDocuments.SelectedIndexChanged += new System.EventHandler(this.ListviewDocumentsSelectedIndexChanged);
			this.listviewDocuments.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListviewDocumentsDragDrop);
			this.listviewDocuments.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListviewDocumentsDragEnter);
			this.listviewDocuments.DragOver += new System.Windows.Forms.DragEventHandler(this.ListviewDocumentsDragOver);
			this.listviewDocuments.DoubleClick += new System.EventHandler(this.ListviewDocumentsDoubleClick);
			this.listviewDocuments.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListviewDocumentsKeyDown);
			// 
			// columnDocumentCaption
			// 
			this.columnDocumentCaption.Text = "";
			this.columnDocumentCaption.Width = 300;
			// 
			// columnDocumentDescription
			// 
			this.columnDocumentDescription.Text = "";
			this.columnDocumentDescription.Width = 200;
			// 
			// columnDocumentAddedDate
			// 
			this.columnDocumentAddedDate.Text = "";
			this.columnDocumentAddedDate.Width = 100;
			// 
			// contextmenuDocuments
			// 
			this.contextmenuDocuments.Name = "contextmenuDocuments";
			this.contextmenuDocuments.Size = new System.Drawing.Size(61, 4);
			// 
			// imagelistListViewIcons
			// 
			this.imagelistListViewIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imagelistListViewIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imagelistListViewIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolstripDocuments
			// 
			this.toolstripDocuments.Dock = System.Windows.Forms.DockStyle.Right;
			this.toolstripDocuments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolbuttonAddNote,
			this.toolbuttonAddDocument,
			this.toolStripSeparator2,
			this.toolbuttonDocumentOpen,
			this.toolbuttonDocumentRename,
			this.toolbuttonDocumentMove,
			this.toolbuttonDocumentDelete});
			this.toolstripDocuments.Location = new System.Drawing.Point(387, 10);
			this.toolstripDocuments.Name = "toolstripDocuments";
			this.toolstripDocuments.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.toolstripDocuments.Size = new System.Drawing.Size(25, 386);
			this.toolstripDocuments.TabIndex = 3;
			// 
			// toolbuttonAddNote
			// 
			this.toolbuttonAddNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonAddNote.Enabled = false;
			this.toolbuttonAddNote.Name = "toolbuttonAddNote";
			this.toolbuttonAddNote.Size = new System.Drawing.Size(20, 4);
			this.toolbuttonAddNote.Click += new System.EventHandler(this.ToolbuttonAddNoteClick);
			// 
			// toolbuttonAddDocument
			// 
			this.toolbuttonAddDocument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonAddDocument.Enabled = false;
			this.toolbuttonAddDocument.Name = "toolbuttonAddDocument";
			this.toolbuttonAddDocument.Size = new System.Drawing.Size(20, 4);
			this.toolbuttonAddDocument.Click += new System.EventHandler(this.ToolbuttonAddDocumentClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(20, 6);
			// 
			// toolbuttonDocumentOpen
			// 
			this.toolbuttonDocumentOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonDocumentOpen.Enabled = false;
			this.toolbuttonDocumentOpen.Name = "toolbuttonDocumentOpen";
			this.toolbuttonDocumentOpen.Size = new System.Drawing.Size(20, 4);
			this.toolbuttonDocumentOpen.Click += new System.EventHandler(this.ToolbuttonDocumentOpenClick);
			// 
			// toolbuttonDocumentRename
			// 
			this.toolbuttonDocumentRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonDocumentRename.Enabled = false;
			this.toolbuttonDocumentRename.Name = "toolbuttonDocumentRename";
			this.toolbuttonDocumentRename.Size = new System.Drawing.Size(20, 4);
			this.toolbuttonDocumentRename.Click += new System.EventHandler(this.ToolbuttonDocumentRenameClick);
			// 
			// toolbuttonDocumentMove
			// 
			this.toolbuttonDocumentMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonDocumentMove.Enabled = false;
			this.toolbuttonDocumentMove.Name = "toolbuttonDocumentMove";
			this.toolbuttonDocumentMove.Size = new System.Drawing.Size(20, 4);
			this.toolbuttonDocumentMove.Click += new System.EventHandler(this.ToolbuttonDocumentMoveClick);
			// 
			// toolbuttonDocumentDelete
			// 
			this.toolbuttonDocumentDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolbuttonDocumentDelete.Enabled = false;
			this.toolbuttonDocumentDelete.Name = "toolbuttonDocumentDelete";
			this.toolbuttonDocumentDelete.Size = new System.Drawing.Size(20, 4);
			this.toolbuttonDocumentDelete.Click += new System.EventHandler(this.ToolbuttonDocumentDeleteClick);
			// 
			// sectionElementConfiguration
			// 
			this.sectionElementConfiguration.AutoSize = true;
			this.sectionElementConfiguration.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionElementConfiguration.Controls.Add(this.buttonActivateSegment);
			this.sectionElementConfiguration.Controls.Add(this.buttonEditSegmentConfig);
			this.sectionElementConfiguration.Controls.Add(this.panelSegmentMode);
			this.sectionElementConfiguration.Controls.Add(this.messageareaConfigurationHints);
			this.sectionElementConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionElementConfiguration.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionElementConfiguration.Location = new System.Drawing.Point(0, 80);
			this.sectionElementConfiguration.Name = "sectionElementConfiguration";
			this.sectionElementConfiguration.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 16);
			this.sectionElementConfiguration.Size = new System.Drawing.Size(428, 86);
			this.sectionElementConfiguration.TabIndex = 2;
			this.sectionElementConfiguration.Visible = false;
			// 
			// buttonActivateSegment
			// 
			this.buttonActivateSegment.AutoSize = true;
			this.buttonActivateSegment.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonActivateSegment.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonActivateSegment.Enabled = false;
			this.buttonActivateSegment.Location = new System.Drawing.Point(24, 56);
			this.buttonActivateSegment.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.buttonActivateSegment.Name = "buttonActivateSegment";
			this.buttonActivateSegment.Size = new System.Drawing.Size(388, 6);
			this.buttonActivateSegment.TabIndex = 3;
			this.buttonActivateSegment.UseVisualStyleBackColor = true;
			this.buttonActivateSegment.Click += new System.EventHandler(this.ButtonActivateSegmentClick);
			// 
			// buttonEditSegmentConfig
			// 
			this.buttonEditSegmentConfig.AutoSize = true;
			this.buttonEditSegmentConfig.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonEditSegmentConfig.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonEditSegmentConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonEditSegmentConfig.Location = new System.Drawing.Point(24, 42);
			this.buttonEditSegmentConfig.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.buttonEditSegmentConfig.Name = "buttonEditSegmentConfig";
			this.buttonEditSegmentConfig.Size = new System.Drawing.Size(388, 6);
			this.buttonEditSegmentConfig.TabIndex = 0;
			this.buttonEditSegmentConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonEditSegmentConfig.UseVisualStyleBackColor = true;
			this.buttonEditSegmentConfig.Click += new System.EventHandler(this.ButtonEditSegmentConfigClick);
			// 
			// panelSegmentMode
			// 
			this.panelSegmentMode.AutoSize = true;
			this.panelSegmentMode.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelSegmentMode.Controls.Add(this.labelSegmentModeValue);
			this.panelSegmentMode.Controls.Add(this.labelSegmentModeLabel);
			this.panelSegmentMode.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSegmentMode.Location = new System.Drawing.Point(24, 18);
			this.panelSegmentMode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.panelSegmentMode.Name = "panelSegmentMode";
			this.panelSegmentMode.Size = new System.Drawing.Size(388, 16);
			this.panelSegmentMode.TabIndex = 4;
			// 
			// labelSegmentModeValue
			// 
			this.labelSegmentModeValue.AutoSize = true;
			this.labelSegmentModeValue.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.labelSegmentModeValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSegmentModeValue.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.EndEllipsis;
			this.labelSegmentModeValue.ForceSingleLine = true;
			this.labelSegmentModeValue.KeepOneLineOnAutoSize = true;
			this.labelSegmentModeValue.Location = new System.Drawing.Point(140, 0);
			this.labelSegmentModeValue.Margin = new System.Windows.Forms.Padding(140, 0, 0, 0);
			this.labelSegmentModeValue.Name = "labelSegmentModeValue";
			this.labelSegmentModeValue.Size = new System.Drawing.Size(248, 16);
			this.labelSegmentModeValue.TabIndex = 1;
			// 
			// labelSegmentModeLabel
			// 
			this.labelSegmentModeLabel.AutoSize = true;
			this.labelSegmentModeLabel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.labelSegmentModeLabel.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.EndEllipsis;
			this.labelSegmentModeLabel.ForceSingleLine = true;
			this.labelSegmentModeLabel.Location = new System.Drawing.Point(0, 0);
			this.labelSegmentModeLabel.Name = "labelSegmentModeLabel";
			this.labelSegmentModeLabel.Size = new System.Drawing.Size(132, 3);
			this.labelSegmentModeLabel.TabIndex = 0;
			// 
			// messageareaConfigurationHints
			// 
			this.messageareaConfigurationHints.AutoSize = true;
			this.messageareaConfigurationHints.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.messageareaConfigurationHints.Dock = System.Windows.Forms.DockStyle.Top;
			this.messageareaConfigurationHints.Location = new System.Drawing.Point(24, 10);
			this.messageareaConfigurationHints.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.messageareaConfigurationHints.Name = "messageareaConfigurationHints";
			this.messageareaConfigurationHints.Size = new System.Drawing.Size(388, 0);
			this.messageareaConfigurationHints.TabIndex = 7;
			this.messageareaConfigurationHints.Visible = false;
			// 
			// sectionElementInfo
			// 
			this.sectionElementInfo.AutoSize = true;
			this.sectionElementInfo.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.sectionElementInfo.Controls.Add(this.panelElementDescription);
			this.sectionElementInfo.Controls.Add(this.panelElementLabel);
			this.sectionElementInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.sectionElementInfo.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
			this.sectionElementInfo.Location = new System.Drawing.Point(0, 0);
			this.sectionElementInfo.Name = "sectionElementInfo";
			this.sectionElementInfo.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 16);
			this.sectionElementInfo.Size = new System.Drawing.Size(428, 80);
			this.sectionElementInfo.TabIndex = 0;
			this.sectionElementInfo.Visible = false;
			// 
			// panelElementDescription
			// 
			this.panelElementDescription.AutoSize = true;
			this.panelElementDescription.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelElementDescription.Controls.Add(this.labelElementDescriptionLabel);
			this.panelElementDescription.Controls.Add(this.buttonChangeDescription);
			this.panelElementDescription.Controls.Add(this.labelElementDescriptionValue);
			this.panelElementDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelElementDescription.Location = new System.Drawing.Point(24, 34);
			this.panelElementDescription.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.panelElementDescription.Name = "panelElementDescription";
			this.panelElementDescription.Size = new System.Drawing.Size(388, 22);
			this.panelElementDescription.TabIndex = 4;
			// 
			// labelElementDescriptionLabel
			// 
			this.labelElementDescriptionLabel.AutoSize = true;
			this.labelElementDescriptionLabel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.labelElementDescriptionLabel.ForceSingleLine = true;
			this.labelElementDescriptionLabel.Location = new System.Drawing.Point(0, 0);
			this.labelElementDescriptionLabel.Name = "labelElementDescriptionLabel";
			this.labelElementDescriptionLabel.Size = new System.Drawing.Size(132, 3);
			this.labelElementDescriptionLabel.TabIndex = 1;
			// 
			// buttonChangeDescription
			// 
			this.buttonChangeDescription.AutoSize = true;
			this.buttonChangeDescription.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.buttonChangeDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonChangeDescription.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonChangeDescription.Location = new System.Drawing.Point(140, 16);
			this.buttonChangeDescription.Margin = new System.Windows.Forms.Padding(140, 0, 0, 0);
			this.buttonChangeDescription.MaximumSize = new System.Drawing.Size(100, 1000);
			this.buttonChangeDescription.Name = "buttonChangeDescription";
			this.buttonChangeDescription.Size = new System.Drawing.Size(100, 6);
			this.buttonChangeDescription.TabIndex = 0;
			this.buttonChangeDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonChangeDescription.UseVisualStyleBackColor = true;
			this.buttonChangeDescription.Click += new System.EventHandler(this.ButtonChangeDescriptionClick);
			// 
			// labelElementDescriptionValue
			// 
			this.labelElementDescriptionValue.AutoSize = true;
			this.labelElementDescriptionValue.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.labelElementDescriptionValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelElementDescriptionValue.KeepOneLineOnAutoSize = true;
			this.labelElementDescriptionValue.Location = new System.Drawing.Point(140, 0);
			this.labelElementDescriptionValue.Margin = new System.Windows.Forms.Padding(140, 0, 0, 0);
			this.labelElementDescriptionValue.Name = "labelElementDescriptionValue";
			this.labelElementDescriptionValue.Size = new System.Drawing.Size(248, 16);
			this.labelElementDescriptionValue.TabIndex = 2;
			// 
			// panelElementLabel
			// 
			this.panelElementLabel.AutoSize = true;
			this.panelElementLabel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.panelElementLabel.Controls.Add(this.labelElementLabelValue);
			this.panelElementLabel.Controls.Add(this.labelElementLabelLabel);
			this.panelElementLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelElementLabel.Location = new System.Drawing.Point(24, 10);
			this.panelElementLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.panelElementLabel.Name = "panelElementLabel";
			this.panelElementLabel.Size = new System.Drawing.Size(388, 16);
			this.panelElementLabel.TabIndex = 3;
			// 
			// labelElementLabelValue
			// 
			this.labelElementLabelValue.AutoSize = true;
			this.labelElementLabelValue.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.labelElementLabelValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelElementLabelValue.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.EndEllipsis;
			this.labelElementLabelValue.ForceSingleLine = true;
			this.labelElementLabelValue.KeepOneLineOnAutoSize = true;
			this.labelElementLabelValue.Location = new System.Drawing.Point(140, 0);
			this.labelElementLabelValue.Margin = new System.Windows.Forms.Padding(140, 0, 0, 0);
			this.labelElementLabelValue.Name = "labelElementLabelValue";
			this.labelElementLabelValue.Size = new System.Drawing.Size(248, 16);
			this.labelElementLabelValue.TabIndex = 1;
			// 
			// labelElementLabelLabel
			// 
			this.labelElementLabelLabel.AutoSize = true;
			this.labelElementLabelLabel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
			this.labelElementLabelLabel.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.EndEllipsis;
			this.labelElementLabelLabel.ForceSingleLine = true;
			this.labelElementLabelLabel.Location = new System.Drawing.Point(0, 0);
			this.labelElementLabelLabel.Name = "labelElementLabelLabel";
			this.labelElementLabelLabel.Size = new System.Drawing.Size(132, 3);
			this.labelElementLabelLabel.TabIndex = 0;
			// 
			// dialogAddExternalFile
			// 
			this.dialogAddExternalFile.Multiselect = true;
			// 
			// DataBaseManagement
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelContent);
			this.Controls.Add(this.collapsibleSplitter1);
			this.Controls.Add(this.panelNavigation);
			this.Name = "DataBaseManagement";
			this.Size = new System.Drawing.Size(725, 578);
			this.panelNavigation.ResumeLayout(false);
			this.panelNavigation.PerformLayout();
			this.toolstripTreeview.ResumeLayout(false);
			this.toolstripTreeview.PerformLayout();
			this.panelContent.ResumeLayout(false);
			this.panelContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionElementDocuments)).EndInit();
			this.sectionElementDocuments.ResumeLayout(false);
			this.sectionElementDocuments.PerformLayout();
			this.toolstripDocuments.ResumeLayout(false);
			this.toolstripDocuments.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionElementConfiguration)).EndInit();
			this.sectionElementConfiguration.ResumeLayout(false);
			this.sectionElementConfiguration.PerformLayout();
			this.panelSegmentMode.ResumeLayout(false);
			this.panelSegmentMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sectionElementInfo)).EndInit();
			this.sectionElementInfo.ResumeLayout(false);
			this.sectionElementInfo.PerformLayout();
			this.panelElementDescription.ResumeLayout(false);
			this.panelElementDescription.PerformLayout();
			this.panelElementLabel.ResumeLayout(false);
			this.panelElementLabel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Nested types

		public class DocumentMovedEventArgs : SqlDatabaseDocumentEventArgs
		{
			#region Properties

			public Segment SourceSegment
			{
				get;
				private set;
			}

			public bool Successful
			{
				get;
				set;
			}

			#endregion
			
			#region Main

			public DocumentMovedEventArgs(Segment sourceSegment, Document document)
				:
				base(document)
			{
				SourceSegment = sourceSegment;
				Successful = true;
			}

			#endregion
		}

		public class DocumentDeletedEventArgs : EventArgs
		{
			#region Properties

			/// <summary>The segment which contained the deleted document.</summary>
			public Segment Segment
			{
				get;
				private set;
			}

			/// <summary>The persistent identifier (primary key) of the deleted document.</summary>
			public int Id
			{
				get;
				private set;
			}

			/// <summary>The label of the deleted document.</summary>
			public string Label
			{
				get;
				private set;
			}

			/// <summary>The type of the deleted document.</summary>
			public Briririx.Fdh1.Shared.Database.SqlDatabaseDef.Documents.Type_Values Type
			{
				get;
				private set;
			}

			/// <summary>The tag of the deleted document.</summary>
			public string Tag
			{
				get;
				private set;
			}

			#endregion

			#region Main

			public DocumentDeletedEventArgs(Segment segment, int id, string label, Briririx.Fdh1.Shared.Database.SqlDatabaseDef.Documents.Type_Values type, string tag)
			{
				Segment = segment;
				Id = id;
				Label = label;
				Type = type;
				Tag = tag;
			}

			#endregion
		}

		public class DragDropData
		{
			#region Properties

			public Fdh1DataBaseItem DataBaseItem
			{
				get;
				private set;
			}

			public object SourceElement
			{
				get;
				private set;
			}

			#endregion

			#region Main

			public DragDropData(Fdh1DataBaseItem dataBaseItem, object sourceElement)
			{
				DataBaseItem = dataBaseItem;
				SourceElement = sourceElement;
			}

			#endregion
		}
		
		#endregion
    }
}
