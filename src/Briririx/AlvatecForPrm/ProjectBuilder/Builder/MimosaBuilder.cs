/*
 * Builds an XML device file from an embedded template and saves it as Filename in the output
 * folder. Execute calls BuildDeviceFile, which loads the template, finds the elements marked
 * '$template$' and clones them. It creates one segment for the ALVATEC, one for each port that
 * some segment uses and one for each ADM that some segment uses, and links them with segment_child
 * rows. It then removes the templates and appends, for every segment from GetSegments(true), an
 * asset row, seven asset_chr_data rows and an asset_on_segment row, all sharing asset id 2000 +
 * index. _nsManager is set during loading and every later XPath query uses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Globalization;
using Briririx.Shared.Gui.ProjectBuilder.Builder;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using BrinoLin.Infrastructure.DesignByContract;

using Briririx.Shared.Gui.ProjectBuilder.Builder.PF;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Builder
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;
	/// <summary>
	/// Generates the mimosa device file for a ALVATEC.
	/// </summary>
	public class MimosaBuilder : Briririx.Shared.Gui.ProjectBuilder.Builder.BuilderBase
	{
		#region constants

		//Create the file in folder ebsprojects with given name
		private const string MIMOSA_FILENAME = "ADM_devices_mimosa.xml";
		/// <summary>
		/// Id for first HD2-DM-A asset
		/// </summary>
		private const int START_ASSET_ID = 2000;
		/// <summary>
		/// ID of project to which the device belongs.
		/// </summary>
		private const string FDT_PROJECT_ID = "{0FC29FB6-696D-4d5f-BB24-98AFF5FED215}";
		private const string ALVATEC_TAG = "ALVATEC {0}";
		private const string ALVATEC_USER_IDENT = "ALVATEC_{0}";
		private const string PORT_TAG = "ALVATEC PORT {0}";
		private const string PORT_USER_IDENT = "ALVATEC_PORT_{0}";
		private const string DMA_TAG = "HD2-DM-A {0}";
		private const string DMA_USER_IDENT = "ADM_{0}";
		private const string  SEGMENT_USER_IDENT = "{0}";
		#endregion

		#region Fields
		/// <summary>
		/// Binds the prefix "ns" to the template root's namespace. BuildDeviceFile rebuilds it on
		/// each call and uses it for every query, including the ADM segment lookup at the end.
		/// </summary>
		private XmlNamespaceManager _nsManager;
		#endregion


		#region Constructors

		public MimosaBuilder(ALVATEC alvatec, IResourceManager resourceManager)
			: base(alvatec, resourceManager, MIMOSA_FILENAME)
		{
		}
		#endregion


		#region Public methods
		public  override void Execute(string outputFolder)
		{
			XmlDocument doc = BuildDeviceFile();
			// Filename can be edited in the export dialog's property grid, so the saved name may
			// differ from MIMOSA_FILENAME.
			doc.Save(Path.Combine(outputFolder, Filename));
		}
		#endregion
		#region Public properties

		[
		Description("Filename of the Mimosa file"),
		Browsable(true),
		Category("Output"),
		DefaultValue(MIMOSA_FILENAME)
		]
		public override string Filename
		{
			get {return base.filename;}
			set {base.filename = value;}
		}

		#endregion

		#region Private methods
		private XmlDocument BuildDeviceFile()
		{
			const string NODE_ASSET = "Node_asset";

			XmlDocument workingCopy = new XmlDocument();
			// The template is embedded in the assembly of this builder (the one library).
			Stream stream = BrinoLin.Infrastructure.Localization.ResourceManager.GetEmbeddedResourceFromAssembly(typeof(MimosaBuilder), "Briririx.AlvatecForPrm.OfflineGui.Resources.mimosa_template.xml");
			workingCopy.Load(stream);
			_nsManager = new XmlNamespaceManager(workingCopy.NameTable);
			// XPath 1.0 cannot match elements in a default namespace without a prefix, so the
			// template's namespace is bound to "ns" here.
			_nsManager.AddNamespace("ns", workingCopy.DocumentElement.NamespaceURI);

			XmlNode root = workingCopy.DocumentElement;
			XmlNode segmentTemplate = root.SelectSingleNode("ns:segment[@user_tag_ident='$template$']",_nsManager);
			XmlNode segmentChildTemplate = root.SelectSingleNode("ns:segment_child[@child_sg_id='$template$']", _nsManager);
			XmlNode assetTemplate = root.SelectSingleNode("ns:asset[@asset_id='$template$']", _nsManager);
			XmlNode asOnTemplate = root.SelectSingleNode("ns:asset_on_segment[@asset_id='$template$']", _nsManager);
			XmlNode assetcharTemplate = root.SelectSingleNode("ns:asset_chr_data[@asset_id='$template$']", _nsManager);

			// The timestamps are written on the templates before any cloning, so every generated
			// row carries the same value in the sortable "s" pattern (local time, no offset).
			string dt = DateTime.Now.ToString("s");
			segmentTemplate.Attributes["gmt_last_updated"].Value = dt;
			segmentChildTemplate.Attributes["gmt_last_updated"].Value = dt;
			assetTemplate.Attributes["gmt_last_updated"].Value = dt;
			asOnTemplate.Attributes["gmt_last_updated"].Value = dt;
			asOnTemplate.Attributes["gmt_installed"].Value = dt;
			assetcharTemplate.Attributes["gmt_last_updated"].Value = dt;


			XmlNode currentNode;

			// The order of this array fixes each segment's asset id, and all three asset loops
			// below walk it in the same order.
			Segment[] segments =  base.ALVATEC.GetSegments(true);

			// Each new node is inserted after the previous one, so the generated segments and
			// children keep their creation order directly after their templates.
			XmlNode previousNode = segmentTemplate;
			XmlNode previousChildNode = segmentChildTemplate;
			// Segment ids continue from the template's own segment_id. The ALVATEC node takes no id of
			// its own, and ports and ADMs number upward from template id + 1.
			int segmentId = int.Parse(segmentTemplate.Attributes["segment_id"].Value);
			bool bALVATECIsNeeded;

			//Generate segment for ALVATEC
			XmlNode alvatec = segmentTemplate.Clone();
			alvatec.Attributes["name"].Value = string.Format(ALVATEC_TAG, ALVATEC.TagName);
			alvatec.Attributes["user_tag_ident"].Value = string.Format(ALVATEC_USER_IDENT, ALVATEC.TagName);
			// Trace with template segment_id 1: the ALVATEC clone keeps id 1, segmentId becomes 2,
			// the first used port gets 2 and its ADMs get 3, 4 and so on. The next port then
			// continues from the next free number.
			segmentId++;
			//Insert the new segment after templte
			root.InsertAfter(alvatec, previousNode);
			previousNode = alvatec;

			//Generate a segment for each port
			foreach (Port port in ALVATEC.Ports)
			{
				bALVATECIsNeeded = false;
				// A port gets a segment only if at least one segment references it. The same test
				// is applied to each ADM below, so unused branches produce no rows.
				foreach (Segment seg in segments)
				{
					//match port
					if (port.Equals(seg.Port))
					{
						bALVATECIsNeeded = true;
						break;
					}
				}
				if (bALVATECIsNeeded)   // Add Port Node
				{
					//Create the port segment
					XmlNode newNode = segmentTemplate.Clone();
					XmlNode childNode = segmentChildTemplate.Clone();
					// The port's id is captured before segmentId advances, so each ADM's
					// segment_child row names this port as its parent.
					int parentSegmentId = segmentId;

					newNode.Attributes["name"].Value = string.Format(PORT_TAG, port.TagName);
					newNode.Attributes["user_tag_ident"].Value = string.Format(PORT_USER_IDENT, port.TagName);
					newNode.Attributes["segment_id"].Value = segmentId.ToString(NumberFormatInfo.InvariantInfo);
					// The port's child row keeps the template's segment_id, which is the ALVATEC
					// clone's id, so the port hangs under the ALVATEC.
					childNode.Attributes["child_sg_id"].Value = segmentId.ToString(NumberFormatInfo.InvariantInfo);
					segmentId++;

					//should't happen
					DbC.Assert(this, segmentId < START_ASSET_ID, "SEGMENT_ID collides with ASSET_ID - project is too large");
					//Insert the new nodes
					root.InsertAfter(childNode,previousChildNode);
					root.InsertAfter(newNode, previousNode);
					previousNode = newNode;
					previousChildNode = childNode;


					//Create the Adm segment
					foreach (Adm adm in port.DMAs)
					{
						bALVATECIsNeeded = false;
						foreach (Segment seg in segments)
						{
							//match adm
							if (adm.Equals(seg.ADM))
							{
								bALVATECIsNeeded = true;
								break;
							}
						}
						if (bALVATECIsNeeded)   // Add ADM Node
						{
							newNode = segmentTemplate.Clone();
							childNode = segmentChildTemplate.Clone();

							newNode.Attributes["name"].Value = string.Format(DMA_TAG, adm.TagName);
							newNode.Attributes["user_tag_ident"].Value = string.Format(DMA_USER_IDENT, adm.TagName);
							newNode.Attributes["segment_id"].Value = segmentId.ToString(NumberFormatInfo.InvariantInfo);
							childNode.Attributes["segment_id"].Value = parentSegmentId.ToString(NumberFormatInfo.InvariantInfo);
							childNode.Attributes["child_sg_id"].Value = segmentId.ToString(NumberFormatInfo.InvariantInfo);
							segmentId++;

							//Insert the new nodes
							root.InsertAfter(childNode, previousChildNode);
							root.InsertAfter(newNode, previousNode);
							previousNode = newNode;
							previousChildNode = childNode;
						}
					}
				}
			}
			// Removing the templates keeps them out of the saved file. They can still be cloned
			// afterwards, because detached nodes still belong to workingCopy.
			root.RemoveChild(assetTemplate);
			root.RemoveChild(asOnTemplate);
			root.RemoveChild(assetcharTemplate);
			root.RemoveChild(segmentTemplate);
			root.RemoveChild(segmentChildTemplate);


			root.AppendChild(workingCopy.CreateComment(NODE_ASSET));
			//Generate assets for segments
			for (int i = 0; i < segments.Length; i++)
			{
				Segment seg = segments[i];
				root.AppendChild(workingCopy.CreateComment("DeviceID: " + GetSegmentDeviceId(seg)));
				currentNode = assetTemplate.Clone();
				currentNode.Attributes["user_tag_ident"].Value = string.Format(SEGMENT_USER_IDENT, seg.TagName);
				currentNode.Attributes["name"].Value = string.Format(SEGMENT_USER_IDENT, seg.TagName);
				// Asset ids start at 2000 and follow the array index, for example the third
				// segment gets 2002. The asset_chr_data and asset_on_segment loops use the same
				// formula.
				currentNode.Attributes["asset_id"].Value = (i + START_ASSET_ID).ToString(NumberFormatInfo.InvariantInfo);
				root.AppendChild(currentNode);
			}
			root.AppendChild(workingCopy.CreateComment("Node_asset_chr_data"));
			//Generate asset characterics for segments
			string id;
			string count;
			int index;
			// Each segment gets seven asset_chr_data rows with ac_type_code 1 to 7, and each row
			// is preceded by an XML comment naming it.
			for (int i = 0; i < segments.Length; i++)
			{
				Segment seg = segments[i];
				 index = i+ START_ASSET_ID;
				id = (index).ToString(NumberFormatInfo.InvariantInfo);
				root.AppendChild(workingCopy.CreateComment("DeviceID: " + GetSegmentDeviceId(seg)));
				root.AppendChild(workingCopy.CreateComment("DEVICEID"));

				currentNode = assetcharTemplate.Clone();
				currentNode.Attributes["data_value"].Value = GetSegmentDeviceId(seg);
				currentNode.Attributes["asset_id"].Value = id;
				currentNode.Attributes["ac_type_code"].Value = "1";
				root.AppendChild(currentNode);

				root.AppendChild(workingCopy.CreateComment("OPCITEMID"));
				currentNode = assetcharTemplate.Clone();
				currentNode.Attributes["data_value"].Value = seg.OpcPath;
				currentNode.Attributes["asset_id"].Value = id;
				currentNode.Attributes["ac_type_code"].Value = "2";
				root.AppendChild(currentNode);

				root.AppendChild(workingCopy.CreateComment("OPCAEID"));
				currentNode = assetcharTemplate.Clone();
				currentNode.Attributes["data_value"].Value = seg.OpcPath;
				currentNode.Attributes["asset_id"].Value = id;
				currentNode.Attributes["ac_type_code"].Value = "3";
				root.AppendChild(currentNode);

				root.AppendChild(workingCopy.CreateComment("DEVPATH"));
				currentNode = assetcharTemplate.Clone();
				currentNode.Attributes["data_value"].Value = seg.Device.DevicePath;
				currentNode.Attributes["asset_id"].Value = id;
				currentNode.Attributes["ac_type_code"].Value = "4";
				root.AppendChild(currentNode);

				root.AppendChild(workingCopy.CreateComment("ADM_DII"));
				currentNode = assetcharTemplate.Clone();
				currentNode.Attributes["data_value"].Value = seg.ADM.TagName;
				currentNode.Attributes["asset_id"].Value = id;
				currentNode.Attributes["ac_type_code"].Value = "5";
				root.AppendChild(currentNode);

				root.AppendChild(workingCopy.CreateComment("ADDRESS"));
				currentNode = assetcharTemplate.Clone();
				// This cast expects every segment to be a SegmentPrm. PrmId combines the segment
				// address with its ADM's id.
				currentNode.Attributes["data_value"].Value = (seg as SegmentPrm).PrmId.ToString(NumberFormatInfo.InvariantInfo);
				currentNode.Attributes["asset_id"].Value = id;
				currentNode.Attributes["ac_type_code"].Value = "6";
				root.AppendChild(currentNode);

				root.AppendChild(workingCopy.CreateComment("FDTPROJECTID"));
				currentNode = assetcharTemplate.Clone();
				currentNode.Attributes["data_value"].Value = FDT_PROJECT_ID;
				currentNode.Attributes["asset_id"].Value = id;
				currentNode.Attributes["ac_type_code"].Value = "7";
				root.AppendChild(currentNode);
			}
			root.AppendChild(workingCopy.CreateComment("Node_asset_on_segment"));
			//Generate asset_on_segment for segments
			for (int i = 0; i < segments.Length; i++)
			{
				Segment seg = segments[i];
				id = (i + START_ASSET_ID).ToString(NumberFormatInfo.InvariantInfo);
				root.AppendChild(workingCopy.CreateComment("DeviceID: " + GetSegmentDeviceId(seg)));
				// Finds the ADM segment created earlier by its user_tag_ident "ADM_" + tag. The
				// tag is passed through ToXPathLiteral so that quotes inside it do not break the
				// query.
				XmlNode XNsegNode = root.SelectSingleNode(string.Format("ns:segment[@user_tag_ident={0}]", ToXPathLiteral(string.Format(DMA_USER_IDENT, seg.ADM.TagName))), _nsManager);
				string segId = XNsegNode.Attributes["segment_id"].Value;

				currentNode = asOnTemplate.Clone();
				currentNode.Attributes["asset_id"].Value = id;
				currentNode.Attributes["segment_id"].Value = segId;
				root.AppendChild(currentNode);
			}

			return workingCopy;
		}


		/// <summary>
		/// An active segment must have a tag starting with "Z_", and that prefix is dropped:
		/// "Z_ABC" becomes "HD2-DM-A_ABC". An inactive tag "ABC" is used whole and also becomes
		/// "HD2-DM-A_ABC".
		/// </summary>
		private string GetSegmentDeviceId(Segment seg)
		{
			if (seg.Active)
			{
				DbC.Require(this, seg.TagName.StartsWith("Z_"), "TagName shall start with 'Z_'");
				string prefix = seg.TagName.Remove(0, 2);
				return "HD2-DM-A_" + prefix;
			}
			else
			{
				return "HD2-DM-A_" + seg.TagName;
			}
		}

		/// <summary>
		/// XPath 1.0 literals have no escape character, so the value is wrapped in whichever quote
		/// it lacks. If it contains both kinds, it is split at single quotes: a'b"c becomes
		/// concat('a',"'",'b"c').
		/// </summary>
		private static string ToXPathLiteral(string value)
		{
			if (value.IndexOf('\'') < 0)
			{
				return "'" + value + "'";
			}
			if (value.IndexOf('"') < 0)
			{
				return "\"" + value + "\"";
			}
			return "concat('" + value.Replace("'", "',\"'\",'") + "')";
		}
		#endregion



	}
}
