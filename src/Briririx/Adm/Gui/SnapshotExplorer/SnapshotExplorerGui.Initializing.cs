using System;
using System.DotNetClassExtensions;
using System.Xml;
using System.Xml.Serialization;
using Briririx.DataTypes;
using Briririx.DataTypes.RelayOutputReport;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.Gui.SnapshotExplorer
{
	/// <summary>
	/// The Initializing handler that the constructor attaches, and the handlers of the observers it
	/// creates (not in the first commit's file).
	/// </summary>
	public partial class SnapshotExplorerGui
	{
		/// <summary>
		/// Set once the first report lists have arrived and the most current report was selected.
		/// </summary>
		private bool _mostCurrentReportSelected;

		/// <summary>
		/// The fixed data are read by now: a fixed segment (General.FixedSegment, 8194, zero or more)
		/// is the only segment shown. Each shown segment's task item counts its snapshot reports and
		/// names its tag; the reports observer (the snapshot store's report lists and relay output
		/// reports, by the Segments value as client reference) waits for the Select command
		/// (SelectCommandStateChanged), the tag observer starts at once.
		/// </summary>
		private void GuiManager_Initializing(object sender, EventArgs e)
		{
			guiManager.Initializing -= new EventHandler(GuiManager_Initializing);

			I8Value fixedSegment = guiManager.ObservedAttributes.GetValueOrDefault(8194, null) as I8Value;
			if (fixedSegment != null && fixedSegment.Value >= 0)
			{
				_fixedSegment = (Segments)(fixedSegment.Value + 1);
				_selectedSegmentNr = _fixedSegment;
			}

			IResourceManager resourceManager = resourceManagerProvider.ResourceManager;
			_reportsObserver = new Observer(this);
			_reportsObserver.Update += new ObserverUpdateEventHandler(ReportsObserver_Update);
			_tagObserver = new Observer(this);
			_tagObserver.Update += new ObserverUpdateEventHandler(TagObserver_Update);

			TaskItem[] taskItems = new TaskItem[] { taskItemSegment1, taskItemSegment2, taskItemSegment3, taskItemSegment4 };
			for (int index = 0; index < taskItems.Length; index++)
			{
				Segments segment = (Segments)(index + 1);
				taskItems[index].Visible = _fixedSegment == Segments.None || _fixedSegment == segment;
				if (!taskItems[index].Visible)
				{
					continue;
				}
				SegmentData segmentData = new SegmentData(taskItems[index], index + 1);
				segmentData.TaskItemTextTemplate = resourceManager.GetString("SnapshotExplorerGui.Strings", "TaskItemSegment.Text",
					"e82324e3-45e8-4c98-b724-464b5d4a85f1", "{2} (Segment {1}) ({0})",
					"Segment link in the Device Navigation of the Snapshot Explorer: {0} number of snapshots, {1} segment number, {2} segment tag");
				segmentData.TaskItemTextTemplateWithoutTag = resourceManager.GetString("SnapshotExplorerGui.Strings", "TaskItemSegmentWithoutTag.Text",
					"b97d01c0-c75d-4d11-8a82-b02c22d3e605", "Segment {1} ({0})",
					"Segment link in the Device Navigation of the Snapshot Explorer for a segment without tag: {0} number of snapshots, {1} segment number");
				segmentData.UpdateTaskItemText();
				_segments.Add(segment, segmentData);

				_reportsObserver.AddSubscription((int)segment, new DataPath("SnapshotStore.Segment[" + index + "].SnapshotReportList"));
				_tagObserver.AddSubscription((int)segment, new DataPath("Segment[" + index + "].General.Tag"));
			}

			SegmentData relayOutput = new SegmentData(taskItemROReports, 0);
			string relayOutputTemplate = resourceManager.GetString("SnapshotExplorerGui.Strings", "TaskItemRelayOutputReports.Text",
				"6d9929cd-8f2f-4aa9-92fb-41ce6b62665d", "HD2-DM-A.RO Reports ({0})",
				"Relay output reports link in the Snapshot Explorer: {0} number of reports");
			relayOutput.TaskItemTextTemplate = relayOutputTemplate;
			relayOutput.TaskItemTextTemplateWithoutTag = relayOutputTemplate;
			relayOutput.UpdateTaskItemText();
			_segments.Add(Segments.RO, relayOutput);
			_reportsObserver.AddSubscription((int)Segments.RO, new DataPath("SnapshotStore.RelayOutputReports"));

			_tagObserver.Enabled = true;
			dataAccessManager.AddObserver(_reportsObserver);
			dataAccessManager.AddObserver(_tagObserver);
		}

		/// <summary>
		/// Takes each segment's snapshot report list and the relay output reports (the store's XML
		/// document), counts them on the task items and shows the selected segment's list; at the
		/// first lists, the most current report (of the fixed segment, if any) is selected.
		/// </summary>
		private void ReportsObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (DataContainer data in e.Updates)
			{
				Segments segment = (Segments)data.ClientReference;
				int count;
				if (segment == Segments.RO)
				{
					snapshotExplorer.RoReports = ReadRelayOutputReports(data.Value as XmlDocumentValue);
					count = snapshotExplorer.RoReports.Length;
				}
				else
				{
					SnapshotListArrayValue list = data.Value as SnapshotListArrayValue;
					_snapshotList[(int)segment - 1] = list != null ? list.Value : null;
					count = _snapshotList[(int)segment - 1] != null ? _snapshotList[(int)segment - 1].Length : 0;
				}
				if (_segments.ContainsKey(segment))
				{
					_segments[segment].SnapshotCount = count;
					_segments[segment].UpdateTaskItemText();
				}
			}

			Guid mostCurrent = _mostCurrentReportSelected ? Guid.Empty : FindMostCurrentReport(_fixedSegment);
			_mostCurrentReportSelected = true;
			Segments reportSegment = FindReport(mostCurrent);
			if (reportSegment != Segments.None)
			{
				SelectReport(reportSegment, mostCurrent);
			}
			else
			{
				SelectSegment(_selectedSegmentNr);
			}
		}

		/// <summary>
		/// Takes each segment's tag (client reference: the Segments value) into its task item's text.
		/// </summary>
		private void TagObserver_Update(object sender, ObserverUpdateEventArgs e)
		{
			foreach (DataContainer data in e.Updates)
			{
				Segments segment = (Segments)data.ClientReference;
				if (_segments.ContainsKey(segment))
				{
					StringValue tag = data.Value as StringValue;
					_segments[segment].Tag = tag != null ? tag.Value : null;
					_segments[segment].UpdateTaskItemText();
				}
			}
		}

		/// <summary>
		/// The relay output reports of the snapshot store's document (root RelayOutputContainer);
		/// none for an empty document.
		/// </summary>
		private static ROReport[] ReadRelayOutputReports(XmlDocumentValue document)
		{
			if (document == null || document.Value == null || document.Value.DocumentElement == null)
			{
				return new ROReport[0];
			}
			XmlSerializer serializer = PrecompiledXmlSerializer.CreateSerializer(typeof(RelayOutputContainer));
			using (XmlNodeReader reader = new XmlNodeReader(document.Value))
			{
				RelayOutputContainer container = (RelayOutputContainer)serializer.Deserialize(reader);
				return container.RelayOutputReport ?? new ROReport[0];
			}
		}
	}
}
