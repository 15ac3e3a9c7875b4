/*
 * Answers topology requests for a tree of ports and the ADMs under them, held in an
 * AlvatecTopologyContainer. SetClient must be called before any request, because every handler
 * except GetDeviceStatusRequest ends by calling RaiseTransactionFinished and then sending its
 * result to that client. CanAddChildRequest only checks limits against Tree.UnclonedValue and
 * stores nothing. The add, remove, change and clear handlers take Tree.Value, modify it and assign
 * it back to Tree.Value. The flag set by SetMultipleAdmsLicensed decides whether a project may
 * hold up to 1000 ADMs or only one.
 */
using System;
using Briririx.Services.Application.Topology;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.Shared.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Implementation;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Alvatec.DeviceModel.ProvidedServices
{
	public class AlvatecDMTopologyServer: ServiceBase, IFcdTopologyServer
	{
		/// <summary>
		/// Receives every response; it stays null until SetClient, so a request that arrives
		/// earlier fails when its response is sent.
		/// </summary>
		private IFcdTopologyClient _client = null;
		/// <summary>
		/// False until SetMultipleAdmsLicensed(true); while false, CanAddChildRequest allows only
		/// one ADM in the whole project.
		/// </summary>
		private bool _fullLicense = false;
		private readonly AlvatecTopologyContainer _topologyContainer = null;
		/// <summary>
		/// May be null, in which case RaiseTransactionFinished does nothing.
		/// </summary>
		private readonly IDataObjectToplevelTreenode _topLevelTreenode = null;

		public AlvatecDMTopologyServer(AlvatecTopologyContainer topologyContainer
			, IDataObjectToplevelTreenode topLevelTreenode)
		{
			DbC.RequireParameterNotNull(this, topologyContainer);
			DbC.Require(this, _topologyContainer == null
				, "TopologyContainer is already set: double activate?");

			_topologyContainer = topologyContainer;
			_topLevelTreenode = topLevelTreenode;
		}

		#region Properties
		/// <summary>
		/// The tree that the modifying handlers edit and then store back through Tree.Value.
		/// </summary>
		private TEAlvatec Topology { get { return _topologyContainer.Tree.Value; } }
		/// <summary>
		/// Read only by CanAddChildRequest, which changes nothing and stores nothing back.
		/// </summary>
		private TEAlvatec UnclonedTopology { get { return _topologyContainer.Tree.UnclonedValue; } }
		#endregion

		/// <summary>
		/// Only later CanAddChildRequest calls consult this flag; ADMs already in the tree are not
		/// rechecked.
		/// </summary>
		public void SetMultipleAdmsLicensed(bool licensed)
		{
			_fullLicense = licensed;
		}

		public void SetClient(IFcdTopologyClient client)
		{
			DbC.RequireParameterNotNull(this, client);
			// A second call breaks this contract, so the client cannot be swapped once it is set.
			DbC.Require(this, _client == null, "Cannot set client twice");
			_client = client;
		}

		#region Private Helpers

		/// <summary>
		/// Each responding handler calls this just before its client response, so the tree node is
		/// told first.
		/// </summary>
		private void RaiseTransactionFinished()
		{
			if(_topLevelTreenode != null)
				_topLevelTreenode.TransactionFinished();
		}

		#endregion

		#region Interface Implementation

		/// <summary>
		/// When the first entry is a port, a new port is being added and the remaining entries are
		/// ADMs for that port. Otherwise every entry must be an ADM for the port given by
		/// parentUuid.
		/// </summary>
		void IFcdTopologyServer.CanAddChildRequest(int requestId, EnumFcdChildDescription[] childTypes
			, Guid parentUuid)
		{
			DbC.RequireParameterNotNull(this, childTypes);
			DbC.Require(this, childTypes.Length > 0, "No children given");

			// Stays Success unless a check fails. exceptionText stays null for failures that have
			// no localized message, such as an unknown parent UUID.
			CoDIAException result = CoDIAException.Success;
			LocalizedString exceptionText = null;

			TEPort port = null;
			bool addingPort = false;
			// A request holding only a Port entry skips the ADM loop, so only the port-count limit
			// applies to it.
			if(childTypes[0] == EnumFcdChildDescription.Port)
			{
				DbC.Assert(this, parentUuid == Guid.Empty
					, "when adding a port, parentUuid must not be given");
				result = CoDIAException.Success;

				// Existing ports are counted: with 255 already present the check fails, and with
				// 254 one more port is allowed.
				if(UnclonedTopology.Ports.Length >= 255)
				{
					result = new CoDIAException("Only " + 255 + " ports supported max.");
					exceptionText = new LocalizedString("Briririx.Services.Strings"
						, "CannotAddPortMaxPortCount"
						, "00000000-0003-0000-0019-000000000005"
						, "Only {0} ports are supported"
						, "Error message shown when a port cannot be added because of maximum port count"
						, 255);
				}
				// Built even when the port limit has failed, but the ADM loop is then skipped. Its
				// serial type makes ADMs listed after the port count against the 32-per-port
				// limit, not the gateway limit.
				port = new TEPort(new PortAddress("1", PortAddress.EnumPortType.SerialPort), "Port");

				addingPort = true;
			}
			else if(parentUuid != Guid.Empty)
			{
				// A missing port fails the request without localized text.
				port = UnclonedTopology.FindPort(parentUuid);
				if(port == null)
					result = new CoDIAException("Parent UUID given but not found");
			}

			if(result.IsSuccess())
			{
				// Counts the ADMs already in the project; each ADM accepted by this request is
				// added to it for the total limit.
				int admCountTotal = UnclonedTopology.TotalAdmCount;
				int addChildCount = 0;

				int childCount = 0;
				// Index 0 held the port itself, so ADM checking starts at index 1.
				if(addingPort)
					childCount = 1;
				for(int childIdx = childCount; childIdx < childTypes.Length; childIdx++)
				{
					EnumFcdChildDescription childType = childTypes[childIdx];
					// With an empty parentUuid and no leading port, the port stays null and only
					// an unsupported child type stops the assert below.
					if(childType != EnumFcdChildDescription.Adm)
					{
						// A second Port entry also ends up here, because only the first entry may
						// be a port. The break makes the first failing entry the answer for the
						// whole request.
						result = new CoDIAException("unsupported child type: " + childType);
						exceptionText = new LocalizedString("Briririx.Services.Strings"
							, "CannotAddChildWrongChildType"
							, "00000000-0003-0000-0019-000000000006"
							, "This DTM is not supported as child DTM"
							, "Error message shown when a child cannot be added because of wrong child type");
						break;
					}

					DbC.Assert(this, port != null, "Port not given");

					// Counts this request's ADMs up to and including the current one, so each
					// limit below checks the tree as it would be after the additions. Example: a
					// serial port holding 30 ADMs with a request for three passes at 31 and 32,
					// then fails on the third at 33 > 32.
					++addChildCount;

					// Diagnostic Gateway ports allow 64 ADMs; every other port type allows 32.
					if(port.Address.PortType == PortAddress.EnumPortType.DiagnosticGateway)
					{
						if(port.ADMs.Length + addChildCount > 64)
						{
							result = new CoDIAException("Only " + 64
								+ " ADMs supported per Diagnostic Gateway port");
							exceptionText = new LocalizedString("Briririx.Services.Strings"
								, "CannotAddChildAdmMaxAdmPerDiagnosticGatewayPortCount"
								, "00000000-0003-0000-0019-00000000000A"
								, "Only {0} child DTMs are supported"
								, "Error message shown when a child cannot be added because of max ADM per Diagnostic Gateway port count"
								, 64);
							break;
						}
					}
					else
					{
						if(port.ADMs.Length + addChildCount > 32)
						{
							result = new CoDIAException("Only " + 32
								+ " ADMs supported per port");
							exceptionText = new LocalizedString("Briririx.Services.Strings"
								, "CannotAddChildAdmMaxAdmPerPortCount"
								, "00000000-0003-0000-0019-000000000007"
								, "Only {0} child DTMs are supported"
								, "Error message shown when a child cannot be added because of max ADM per port count"
								, 32);
							break;
						}
					}

					// Example without a full license: a project with no ADMs accepts one (0 + 1 =
					// 1). A request for two fails on the second (0 + 2 > 1), and so does any
					// request once one ADM exists.
					if(_fullLicense)
					{
						if(admCountTotal + addChildCount > 1000)
						{
							result = new CoDIAException("Only " + 1000
								+ " ADMs supported total");
							exceptionText = new LocalizedString("Briririx.Services.Strings"
								, "CannotAddAdmMaxTotalAdmCount"
								, "00000000-0003-0000-0019-000000000008"
								, "Only {0} HD2-DM-A DTMs are supported per project"
								, "Error message shown when a child cannot be added because of max ADM per project count"
								, 1000);
							break;
						}
					}
					else
					{
						if(admCountTotal + addChildCount > 1)
						{
							result = new CoDIAException("Only one ADM DTM is supported without full license");
							exceptionText = new LocalizedString("Briririx.Services.Strings"
								, "CannotAddAdmNoFullLicense"
								, "00000000-0003-0000-0019-000000000009"
								, "A full license is required to add the child. Please contact the DTM manufaturer."
								, "Error message shown when a child cannot be added because of missing full license");
							break;
						}
					}
				}
			}

			// Success and failure both reach the client through this single response.
			RaiseTransactionFinished();
			_client.CanAddChildResponse(requestId, result, exceptionText);
		}

		void IFcdTopologyServer.ChildAddedRequest(int requestId
			, EnumFcdChildDescription childType, Guid parentUuid, FcdDtmParameters oldParameters)
		{
			// Edited in place and written back at the end of the method.
			TEAlvatec topology = Topology;

			CoDIAException exception = CoDIAException.Success;
			FcdDtmParameters newParameters = null;

			switch(childType)
			{
			case EnumFcdChildDescription.Adm:
				// An ADM can only be created under an existing port named by parentUuid.
				if(parentUuid == Guid.Empty)
					exception = new CoDIAException("no parentUuid for Adm");
				else
				{
					TEPort port = topology.FindPort(parentUuid);
					if(port == null)
						exception = new CoDIAException("port not found for parentUuid " + parentUuid);
					else
					{
						string admTag = null;
						// Zero means no address was supplied, so the TEAdm default is kept.
						byte admAddress = 0;
						// Null when no old parameters were passed or when they belong to another
						// kind of child; tag, address and segment tags are then not reused.
						FcdAdmParameters oldAdmParameters = oldParameters as FcdAdmParameters;
						if(oldAdmParameters != null)
						{
							admTag = oldAdmParameters.Tag;
							admAddress = oldAdmParameters.Address;
						}

						TEAdm child = new TEAdm(port);
						// Old tag and address are each reused when given and unique on the port
						// (a file's ADM without segment tags comes with its address alone).
						// Otherwise the TEAdm defaults stay.
						if(admAddress != 0 && port.IsUniqueAdmAddress(admAddress))
							child.Address = admAddress;
						if(!String.IsNullOrEmpty(admTag) && port.IsUniqueAdmTag(admTag))
							child.Tag = admTag;
						// The old UUID is kept only if no element anywhere in the tree already has
						// it. Otherwise the new ADM keeps its own Id.
						if(oldParameters != null && oldParameters.Uuid != Guid.Empty
							&& topology.FindItem(oldParameters.Uuid, TopologyWalker.WalkingDepth.Full) == null)
							child.Id = oldParameters.Uuid;
						if(oldAdmParameters != null)
						{
							// Stops at whichever is shorter, the ADM's segments or the given tags.
							// Extra tags are ignored and segments without a tag keep their
							// defaults.
							for(int segmentIdx = 0; segmentIdx < child.Segments.Length
								&& segmentIdx < oldAdmParameters.SegmentTags.Length; segmentIdx++)
							{
								child.Segments[segmentIdx].Tag = oldAdmParameters.SegmentTags[segmentIdx];
								child.Segments[segmentIdx].UpdateConstraintsFlags();
							}
						}

						port.AddAdm(child);

						// The ADM's flags are refreshed only after AddAdm, so they are computed
						// with the ADM already on the port.
						child.UpdateConstraintsFlags();

						// Reports the values actually assigned. These differ from oldParameters
						// when a tag, address or UUID was already taken.
						newParameters = new FcdAdmParameters(child.Id, child.Tag, child.Address
							, child.SegmentTags);
					}
				}

				break;

			case EnumFcdChildDescription.Port:
				// Ports can only be added at the top level, so any parentUuid is an error.
				if(parentUuid != Guid.Empty)
					exception = new CoDIAException("parentUuid not valid for Port");
				else
				{
					string portTag = null;
					PortAddress portAddress = null;
					FcdPortParameters oldPortParameters = oldParameters as FcdPortParameters;
					if(oldPortParameters != null)
					{
						portTag = oldPortParameters.Tag;
						portAddress = new PortAddress(oldPortParameters.Address);
					}

					// An empty tag, or one already used by another port, is replaced with the next
					// free tag.
					if(String.IsNullOrEmpty(portTag) || topology.FindPortByTag(portTag) != null)
						portTag = topology.GetNextFreePortTag();
					// Without old parameters, the port gets an address built from an empty string.
					// Only serial addresses are made unique; a duplicate address of any other port
					// type is kept as given.
					if(portAddress == null)
						portAddress = new PortAddress(String.Empty);
					else if(portAddress.PortType == PortAddress.EnumPortType.SerialPort
						&& topology.FindPortByAddress(portAddress) != null)
						portAddress.Address = topology.GetNextFreePortAddress();

					TEPort newPort = new TEPort(portAddress, portTag);
					if(oldParameters != null && oldParameters.Uuid != Guid.Empty
						&& topology.FindItem(oldParameters.Uuid, TopologyWalker.WalkingDepth.Full) == null)
						newPort.Id = oldParameters.Uuid;

					topology.AddPort(newPort);
					newPort.UpdateConstraintsFlags();
					// Reports the final Id, tag and combined address, since any of them may differ
					// from the old parameters.
					newParameters = new FcdPortParameters(newPort.Id, newPort.Tag
						, newPort.Address.CombinedAddress);
				}
				break;

			default:
				exception = new CoDIAException("Invalid child type: " + childType);
				break;
			}

			// Also runs on the error branches, where the tree was not changed.
			_topologyContainer.Tree.Value = topology;

			RaiseTransactionFinished();
			_client.ChildAddedResponse(requestId, exception, newParameters);
		}

		void IFcdTopologyServer.ChildRemovedRequest(int requestId, Guid uuid)
		{
			TEAlvatec topology = Topology;

			// The full-depth search finds ports and ADMs alike.
			TopologyElement item = topology.FindItem(uuid, TopologyWalker.WalkingDepth.Full);
			// Taken before removal. A missing item counts as satisfied, and only a removed item
			// with unsatisfied constraints triggers the sibling update below.
			bool originallySatisfied = item == null || item.AllConstraintsSatisfied();
			// Saved before removal so the remaining siblings can still be reached afterwards.
			TopologyElement parent = item == null ? null : item.Parent;
			CoDIAException exception;

			// A RemoveItem that returns false is reported with the same not-found error as a
			// missing UUID.
			if(item != null && topology.RemoveItem(item))
			{
				// Siblings are re-evaluated only when the removed item had unsatisfied
				// constraints; removing a satisfied item leaves their flags unchanged.
				if(!originallySatisfied)
				{
					foreach(TopologyElement peerItem in parent.ChildElements)
						peerItem.UpdateConstraintsFlags();
				}

				_topologyContainer.Tree.Value = topology;
				exception = CoDIAException.Success;
			}
			else
				exception = new CoDIAException("UUID not found: " + uuid);

			RaiseTransactionFinished();
			_client.ChildRemovedResponse(requestId, exception);
		}

		void IFcdTopologyServer.PrivateParametersChangedRequest(int requestId
			, Guid oldUuid, FcdDtmParameters parameters)
		{
			DbC.RequireParameterNotNull(this, parameters);
			DbC.RequireParameterNotNull(this, parameters.Uuid);
			// Only the new UUID must be set; oldUuid is the one used to find the element.
			DbC.Require(this, parameters.Uuid != Guid.Empty, "UUID shall not be empty!");

			CoDIAException exception;

			TEAlvatec topology = Topology;

			// Looked up by the old UUID, because the parameters may carry a new one.
			TopologyElement item = topology.FindItem(oldUuid, TopologyWalker.WalkingDepth.Full);
			if(item != null)
			{
				if(item is TEPort)
				{
					DbC.Assert(this, parameters is FcdPortParameters
						, "UUID is port but parameters have wrong type: " + parameters.GetType());
					TEPort port = item as TEPort;
					FcdPortParameters newPortParameters = parameters as FcdPortParameters;
					// Address and tag are written as given, without the uniqueness checks that
					// ChildAddedRequest applies.
					port.Address = new PortAddress(newPortParameters.Address);
					port.Tag = newPortParameters.Tag;
					if(oldUuid != parameters.Uuid)
						port.Id = parameters.Uuid;
				}
				else if(item is TEAdm)
				{
					DbC.Assert(this, parameters is FcdAdmParameters
						, "UUID is adm but parameters have wrong type: " + parameters.GetType());
					TEAdm adm = item as TEAdm;
					FcdAdmParameters newAdmParameters = parameters as FcdAdmParameters;
					adm.Address = newAdmParameters.Address;
					adm.Tag = newAdmParameters.Tag;
					if(oldUuid != parameters.Uuid)
						adm.Id = parameters.Uuid;
					// Bounded by whichever is shorter, the ADM's segments or the given tags, as in
					// ChildAddedRequest.
					for(int segmentIdx = 0; segmentIdx < adm.Segments.Length
						&& segmentIdx < newAdmParameters.SegmentTags.Length; segmentIdx++)
					{
						adm.Segments[segmentIdx].Tag = newAdmParameters.SegmentTags[segmentIdx];
						adm.Segments[segmentIdx].UpdateConstraintsFlags();
					}
				}
				else
				{
					DbC.Fail(this, "Invalid item: " + item + "; parameters: " + parameters);
				}

				// The item is refreshed, and then every child of its parent, which includes the
				// item itself, so all its peers get fresh flags after the change.
				item.UpdateConstraintsFlags();
				if(item.Parent != null)
				{
					foreach(TopologyElement child in item.Parent.ChildElements)
						child.UpdateConstraintsFlags();
				}
				exception = CoDIAException.Success;

				_topologyContainer.Tree.Value = topology;
			}
			else
				exception = new CoDIAException("UUID not found: " + oldUuid);

			RaiseTransactionFinished();
			_client.PrivateParametersChangedResponse(requestId, exception);
		}

		/// <summary>
		/// No response is sent to the client; the caller gets NotSupportedException instead.
		/// </summary>
		void IFcdTopologyServer.GetDeviceStatusRequest(int requestId, FcdPortParameters port, FcdAdmParameters adm)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Drops all ports, together with the ADMs held by them, and always reports success.
		/// </summary>
		void IFcdTopologyServer.LoadedClearTopologyRequest(int requestId)
		{
			TEAlvatec topology = _topologyContainer.Tree.Value;

			topology.Ports = new TEPort[0];

			_topologyContainer.Tree.Value = topology;

			RaiseTransactionFinished();
			_client.LoadedClearTopologyResponse(requestId, CoDIAException.Success);
		}

		#endregion
	}
}
