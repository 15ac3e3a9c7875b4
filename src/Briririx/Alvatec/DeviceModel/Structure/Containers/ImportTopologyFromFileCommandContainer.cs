/*
 * Imports a topology from an XML config file when the Start command executes. Loading and
 * conversion run in two separate try blocks, so the wizard result page can tell an unreadable file
 * apart from readable content in the wrong format. Each failure logs a warning, writes a
 * description and error image to the session container and finishes the command with error. On
 * success the topology goes into the topology container, which is marked as modified. The Set
 * methods must be called before Start runs.
 */
using System;
using System.Collections;
using System.Xml;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using AlleLix;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.DeviceModel.TopologyHandling;
using Briririx.Shared.DataObjects;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
	/// <summary>
	///  Loads a topology from a given config file
	/// </summary>
	public class ImportTopologyFromFileCommandContainer : DataObjectContainerBase
	{
		private AlvatecTopologyObject _topologyContainer;
		/// <summary>
		/// Its Value is the path handed to XmlDocument.Load.
		/// </summary>
		private StringDataObject _topologyFilename;
		private AlvatecTopologyObject _deviceModelTopology;
		private TopologySession _sessionContainer;

		[NoConstraints]
		[DAWritable]
		public SessionFreezingCommandDataObject Start;

		[DynamicAttribute(new object[] { "Max" })]
		[NoConstraints]
		[DynamicAttribute(new object[] { "Min" })]
		public ProgressDataObject Progress;

		[NoConstraints]
		public LocalizedStringDataObject Status;

		public override void  Initialize(IDictionary initData)
		{
			base.Initialize (initData);
			// Template topology that the importer combines with the parsed file; Initialize
			// rejects a missing or mistyped entry.
			_deviceModelTopology = initData ["DeviceModelTopology"] as AlvatecTopologyObject;
			
			#region initialization tests:
			DbC.RequireMemberNotNull(this, _deviceModelTopology);
			#endregion
		}
		
		public void SetTopologyObject(AlvatecTopologyObject topologyContainer)
		{
			_topologyContainer = topologyContainer;
		}	
		
		public void SetTopologyFilename(StringDataObject topologyFilename)
		{
			_topologyFilename = topologyFilename;
		}
		
		public void SetTopologySessionContainer(TopologySession sessionContainer)
		{
			_sessionContainer = sessionContainer;
		}
		
		public override void Decorate(string name, bool forceInternal, PrireLin.Frameworks.DataObjects.DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			// Start is wired only here, so executing it before Decorate has no effect in this
			// class.
			Start.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(Start_ExecuteCommandEvent);
		}
		
		/// <summary>
		/// Reads the file, converts it and stores the result; the session container is used only on
		/// the failure paths.
		/// </summary>
		private void Start_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
			#region Precondition:
			DbC.RequireMemberNotNull(this, _topologyContainer);
			DbC.RequireMemberNotNull(this, _topologyFilename);
			#endregion

			XmlDocument configDocument = default(XmlDocument);
			ALVATECConfig alvatecConfig = default(ALVATECConfig);
			TEAlvatec topology = default(TEAlvatec);
			try
			{
				configDocument = new XmlDocument();
				// With no resolver, Load does not fetch external resources such as DTDs referenced
				// by the file.
				configDocument.XmlResolver = null;
				// A missing or inaccessible file or malformed XML throws here and is reported as
				// an unreadable file.
				configDocument.Load (_topologyFilename.Value);
			}
			catch (Exception exc)
			{
				Log.Warn (this, "Import from File throws exception: " + exc.Message, exc);
				// The exception message fills the {0} placeholder of the localized text.
				_sessionContainer.WizardResultDescription.Value = new LocalizedStringValue("Alvatec.Strings", "TopologyGui.ImportError.InvalidFile.Text", "97c1173d-a509-4663-82b8-ea56da165b89", "The given config file could not be imported or read.\r\nPlease select a valid config file or check if file is accessible.\r\n\r\nThe inner error message is:\r\n{0}", "Status text of the wizards result page if the given config file could not be read or imported", exc.Message);
				_sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");
				e.Command.ExecutionFinishedWithError();
				return;
			}
			try
			{
				// Both the conversion to ALVATECConfig and the model import count as format errors,
				// because either can fail on content that is readable but wrong.
				alvatecConfig = TopologyConverter.CreateALVATECConfigFromFile(configDocument);
				topology = TopologyImporter.CreateFromAlvatecConfig(_deviceModelTopology.Value, alvatecConfig);
			}
			catch (Exception exc)
			{
				Log.Warn (this, "Create config from File throws exception: " + exc.Message, exc);
				_sessionContainer.WizardResultDescription.Value = new LocalizedStringValue("Alvatec.Strings", "TopologyGui.ImportError.InvalidFileFormat.Text", "8b7c90c2-d0bd-4808-af9e-2e707ca4e0cb", "The given config file could not be imported.\r\nThe file format is wrong and cannot be read. Please select a valid config file.", "Status text of the wizards result page if no config could be created from the given config file.");
				_sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");
				e.Command.ExecutionFinishedWithError();
				return;
			}
			// Assigned only after both stages succeed, so a failed import leaves the previous
			// topology in place.
			_topologyContainer.Value = topology;
			_topologyContainer.IsSessionModified = true;
			e.Command.ExecutionFinishedWithSuccess();
		}
	}
}
