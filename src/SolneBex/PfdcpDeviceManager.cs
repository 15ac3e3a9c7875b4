/*
 * Discovers PFDCP devices on the local subnet, or on a remote subnet through a proxy device, and
 * keeps a list of them matched by MAC address. Background comm tasks (broadcast scans, a UDP
 * announce listener and a one-shot proxy identification) report into CommThreadCallback, which
 * routes results to ProcessScanResponse or ProcessProxyDeviceIdentification. New devices are
 * offered to DeviceIdentification handlers, which supply a device instance or reject it. Accepted
 * instances are initialized, started and published through DeviceAdded once their state qualifies.
 * Device DataChanged events drive publishing and, for the proxy device, switching or detaching the
 * proxy and requeuing scans. ShutDown unpublishes, stops and waits for every instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;

using PfdctCore;

using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Net;

using IPAddress = LORVINOR.FT.Net.IPAddress;

namespace SolneBex
{
	internal class PfdcpDeviceManager : PfdcpCommunicationBaseClass
	{
		#region Definitions

		/// <summary>
		/// Values are cast to int and used as CommTask.UserId; CommThreadCallback dispatches
		/// results on them.
		/// </summary>
		private enum CommTaskId
		{
			QuickScan,
			ScanRequest,
			ProxyDeviceIdentification,
			AnnounceListner
		}

		/// <summary>
		/// Lifecycle of a list entry: NoIdent means rejected by the identification handlers (it is
		/// also the default before a decision), Initialized means an instance exists but
		/// DeviceAdded has not been raised, Published means DeviceAdded was raised.
		/// </summary>
		private enum ScannedPfdcpDeviceState
		{
			NoIdent,
			Initialized,
			Published
		}

		/// <summary>
		/// One entry per MAC address seen, pairing the last known IP with the parsed identification
		/// data and, once accepted, the device instance.
		/// </summary>
		private class ScannedPfdcpDevice
		{
			private IPAddress address = IPAddress.EmptyIPv4Address;
			private PfdcpDeviceIdentificationData identificationData = null;
			/// <summary>
			/// Stays -1 until ProcessScanResponse stamps the entry, so an entry never seen in a
			/// scan cannot equal the manager's revision, which is clamped to 0 or more.
			/// </summary>
			private int scanRevision = -1;
			private ScannedPfdcpDeviceState state;
			private IPfdcpDevice instance;

			public ScannedPfdcpDevice(IPAddress address, PfdcpDeviceIdentificationData identificationData)
			{
				this.address = address;
				this.identificationData = identificationData;
			}

			public IPAddress Address
			{
				get { return address; }
				set { address = value; }
			}

			public ScannedPfdcpDeviceState State
			{
				get { return state; }
				set { state = value; }
			}

			public IPfdcpDevice Instance
			{
				get { return instance; }
				set { instance = value; }
			}

			public PfdcpDeviceIdentificationData IdentificationData
			{
				get { return identificationData; }
				set { identificationData = value; }
			}

			public int ScanRevision
			{
				get { return scanRevision; }
				set { scanRevision = value; }
			}
		}

		#endregion

		private string scanProductGroup;
		/// <summary>
		/// Incremented once per result that contains at least one device; entries stamped with the
		/// current value were seen in the latest result.
		/// </summary>
		private int scanRevision;
		private bool showConfiguredDevicesOnly;

		/// <summary>
		/// Entries are matched by identification MAC address and are removed only when rejected;
		/// accepted devices stay in the list even when their instance goes Down.
		/// </summary>
		private List<ScannedPfdcpDevice> pfdcpDevices = new List<ScannedPfdcpDevice>();
		/// <summary>
		/// Set only while managing a remote subnet; cleared when identification fails or when the
		/// device turns out not to be proxy capable.
		/// </summary>
		private ScannedPfdcpDevice proxyDevice = null;
		/// <summary>
		/// Created only for a remote subnet and passed to every device Start; stays null for the
		/// local manager, whose scans then go out directly through the client.
		/// </summary>
		private PfdcpProxy proxy;
		/// <summary>
		/// An empty address selects local-subnet mode; see ManagesLocalSubnet.
		/// </summary>
		private IPAddress proxyDeviceIP = IPAddress.EmptyIPv4Address;

		private PfdcpDiscoverCompletedCallback discoverCompletedCallback;
		/// <summary>
		/// Created once and reused if the comm thread is activated again.
		/// </summary>
		private CommTaskAnnounceListener announceListenerTask;

		public event PfdcpDeviceEventHandler DeviceAdded;
		public event PfdcpDeviceEventHandler DeviceRemoved;
		public event PfdcpDeviceIdentificationEventHandler DeviceIdentification;
		public event EventHandler ScanCompleted;
		public event EventHandler ShutDownStarted;
		public event EventHandler ShutDownCompleted;


		public PfdcpDeviceManager(PfdcpClient pfdcpHandler,
			ISynchronizeInvoke invokeRoot,
			string scanProductGroup,
			bool showConfiguredDevicesOnly)
			: this(pfdcpHandler, invokeRoot, scanProductGroup, showConfiguredDevicesOnly, IPAddress.EmptyIPv4Address, null)
		{
		}

		/// <summary>
		/// The callback, when given, is invoked after proxy identification finishes, with success
		/// or failure; a local manager never queues that identification.
		/// </summary>
		public PfdcpDeviceManager(PfdcpClient pfdcpHandler,
			ISynchronizeInvoke invokeRoot,
			string scanProductGroup,
			bool showConfiguredDevicesOnly,
			IPAddress proxyDeviceIP, 
			PfdcpDiscoverCompletedCallback discoverCompletedCallback)
			: base(pfdcpHandler, invokeRoot)
		{
			this.showConfiguredDevicesOnly = showConfiguredDevicesOnly;
			this.scanProductGroup = scanProductGroup;
			this.proxyDeviceIP = proxyDeviceIP;
			this.discoverCompletedCallback = discoverCompletedCallback;

			if (!this.proxyDeviceIP.IsEmpty)
			{
				this.proxy = new PfdcpProxy();
			}

			IsActive = true;
		}

		public bool ManagesLocalSubnet
		{
			// Derived from proxyDeviceIP, so switching to an alternative proxy keeps the manager
			// in remote mode.
			get { return proxyDeviceIP.IsEmpty; }
		}

		/// <summary>
		/// Passed to each device instance on Initialize and pushed again through UpdateSubnetNames
		/// whenever the proxy address changes.
		/// </summary>
		public string SubnetName
		{
			get
			{
				if (ManagesLocalSubnet)
				{
					return "Local";
				}
				else
				{
					return "Remote subnet " + proxyDeviceIP.ToString();
				}
			}
		}

		public bool ShowConfiguredDevicesOnly
		{
			get { return showConfiguredDevicesOnly; }
			set 
			{ 
				// Only a real change re-evaluates entries; passing null to
				// UpdatePublishedDeviceList visits all of them and raises DeviceAdded or
				// DeviceRemoved as the new filter requires.
				if (value != showConfiguredDevicesOnly)
				{
					showConfiguredDevicesOnly = value;
					UpdatePublishedDeviceList(null); 
				}
			}
		}

		public override string ToString()
		{
			return "PFDCP.DeviceManager [" + SubnetName + "]";
		}

		/// <summary>
		/// Returns true when an entry with this IP is rejected (no instance) or its instance is not
		/// Down, or when the address is the proxy device's IP.
		/// </summary>
		public bool Contains(IPAddress address)
		{
			foreach (ScannedPfdcpDevice pfdcpDevice in pfdcpDevices)
			{
				if (pfdcpDevice.Address == address)
				{
					// Entries in Down do not count, so a device that was lost does not
					// block its address from being reused elsewhere.
					if ((pfdcpDevice.Instance == null) || (pfdcpDevice.Instance.State != PfdctDeviceState.Down))
					{
						return true;
					}
				}
			}
			if (!proxyDeviceIP.IsEmpty && address == proxyDeviceIP)
				return true;

			return false;
		}

		/// <summary>
		/// Includes every accepted instance, published or not and in any state; the result is an
		/// array, so its size cannot be changed through the IList.
		/// </summary>
		public IList<IPfdctDevice> GetDeviceList()
		{
			List<IPfdctDevice> devices = new List<IPfdctDevice>();
			foreach (ScannedPfdcpDevice pfdcpDevice in pfdcpDevices)
			{
				if (pfdcpDevice.Instance != null)
				{
					devices.Add(pfdcpDevice.Instance);
				}
			}
			return devices.ToArray();
		}

		/// <summary>
		/// Walks backwards so RemoveAt does not shift entries not yet visited; a removed device
		/// that shows up again is offered to the identification handlers anew.
		/// </summary>
		public void ClearRejectedDevices()
		{
			for (int i = pfdcpDevices.Count - 1; i >= 0; i--)
			{
				if (pfdcpDevices[i].State == ScannedPfdcpDeviceState.NoIdent)
				{
					pfdcpDevices.RemoveAt(i);
				}
			}
		}

		#region Callbacks for Device Identification

		/// <summary>
		/// Handles the result of the proxy identification request. Takes the first response as the
		/// proxy's address and identity, lets DeviceIdentification handlers accept it, then starts
		/// the instance through the proxy object. Scanning of the remote subnet does not start
		/// here; it waits until PfdcpProxy_DataChanged sees the proxy Configured.
		/// </summary>
		private void ProcessProxyDeviceIdentification(CommTask commTask, CommResult result)
		{
			PfdctDiscoverResult discoverResult;

			if (result.IsSuccessful)
			{
				proxyDevice = new ScannedPfdcpDevice(
					new IPAddress(result.CommData.Responses[0].RemoteEndPoint.Address),
					new PfdcpDeviceIdentificationData(result.CommData.Responses[0].Frame)
				);

				Log.Info(this, "Proxy PFDCP device detected ({0} | {1} | {2})",
					proxyDevice.Address,
					proxyDevice.IdentificationData.MacAddress,
					proxyDevice.IdentificationData.Serial);

				PfdcpDeviceIdentificationEventArgs e = new PfdcpDeviceIdentificationEventArgs(proxyDevice.IdentificationData);
				OnDeviceIdentification(e);
				if (e.PfdcpDeviceInstance == null)
				{
					Log.Error(this, "PFDCP proxy device refused during identification");
					proxyDevice = null;
					discoverResult = PfdctDiscoverResult.DeviceIdentFailed;
				}
				else
				{
					proxyDevice.State = ScannedPfdcpDeviceState.Initialized;
					proxyDevice.Instance = e.PfdcpDeviceInstance;
					proxyDevice.Instance.Initialize(proxyDevice.IdentificationData, SubnetName);
					// Subscription order matters: PfdcpProxy_DataChanged runs before
					// PfdcpDevice_DataChanged on each change, so on the switch to Configured the
					// proxy is already switched, or proxyDevice already cleared, when the general
					// handler looks at it.
					proxyDevice.Instance.DataChanged += new EventHandler(PfdcpProxy_DataChanged);
					proxyDevice.Instance.DataChanged += new EventHandler(PfdcpDevice_DataChanged);
					proxyDevice.Instance.Start(proxyDevice.Address, proxy, PfdcpCommunicationMode.Default);
					pfdcpDevices.Add(proxyDevice);
					discoverResult = PfdctDiscoverResult.Success;
				}

			}
			else
			{
				if (result.ErrorCode == ErrorCode.PfdcpNoAnswer)
				{
					Log.Error(this, "No response received from " + proxyDeviceIP.ToString());
					discoverResult = PfdctDiscoverResult.FailedNoDevice;
				}
				else
				{
					Log.Error(this, new CommUserResult(0, "ProxyDeviceIdentification error", result).ToString());
					discoverResult = PfdctDiscoverResult.FailedNoDevice;
				}
			}

			// A refused or unreachable proxy shuts the whole manager down before the callback
			// learns the result.
			if (proxyDevice == null)
			{
				ShutDown();
			}

			if (discoverCompletedCallback != null)
			{
				discoverCompletedCallback(this, discoverResult);
			}

		}

		/// <summary>
		/// One-shot handler for the proxy device's first arrival in Configured. A proxy-capable
		/// device becomes the tunnel and the queue is replaced by a remote scan; otherwise the
		/// device is kept as a plain device, polled directly for its identification keys, and
		/// proxyDevice is cleared so later changes take the ordinary path.
		/// </summary>
		private void PfdcpProxy_DataChanged(object sender, EventArgs e)
		{
			if (proxyDevice.Instance.State == PfdctDeviceState.Configured)
			{
				proxyDevice.Instance.DataChanged -= new EventHandler(PfdcpProxy_DataChanged);
				if ((proxyDevice.Instance.Data.GenericCapabilities & PfdctGenericCapabilities.RemoteProxy) != 0)
				{
					Log.Info(this, "Proxy device configuration completed. Starting scan of remote subnet.");
					proxy.SwitchProxy(proxyDevice.Instance.GetDeviceProxy());
					lock (CommQueue)
					{
						CommQueue.Clear();
						CommQueue.Add(CommTaskScanDevices.CreateRemoteScanTask(
							new PfdcpCommParams(IPAddress.EmptyIPv4Address, MacAddress.EmptyMACAddress, proxy, ManagesLocalSubnet),
							scanProductGroup));
						NewTaskEvent.Set();
					}
				}
				else
				{
					Log.Info(this, "Proxy device configuration completed. Device is not capable of acting as proxy.");
					lock (CommQueue)
					{
						CommQueue.Clear();
						// Uses the ScanRequest id so the poll results flow through
						// ProcessScanResponse like scan results.
						CommQueue.Add(new CommTaskGetValues((int)CommTaskId.ScanRequest,
							new PfdcpCommParams(proxyDevice.Address, proxyDevice.Instance.Data.EthernetInterfaces[0].MacAddress, null, ManagesLocalSubnet),
							TimeSpan.FromSeconds(10),
							PfdcpDeviceIdentificationData.DeviceIdentificationKeys));
						NewTaskEvent.Set();
					}
					proxyDevice = null;
				}
			}

			// Reached only when the device dropped back to Down without ever reaching
			// Configured; proxyDevice was not cleared above in that case.
			if (proxyDevice != null && proxyDevice.Instance.State == PfdctDeviceState.Down)
			{
				Log.Error(this, "Proxy device connection lost before getting into configured state!");
				ShutDown();
			}
		}

		/// <summary>
		/// Merges one scan, poll or announce result into pfdcpDevices. Parses each response, drops
		/// those without a usable MAC, matches the rest by MAC, offers new ones for identification,
		/// restarts known devices that were Down, and then picks Default or BroadcastOnly mode for
		/// each live instance depending on whether its IP is shared. PfdcpNoAnswer is handled like
		/// an empty result, not as an error.
		/// </summary>
		private void ProcessScanResponse(CommTask commTask, CommResult result)
		{
			if (!result.IsSuccessful && result.ErrorCode != ErrorCode.PfdcpNoAnswer)
			{
				Log.Error(this, new CommUserResult(0, "Scanning error", result).ToString());
				return;
			}

			// True only for results from the announce listener, which carry a single frame; such
			// results do not prune rejected entries and do pass AnnounceReceived on.
			bool isQuickScan = (commTask.UserId == (int)CommTaskId.AnnounceListner);
			List<ScannedPfdcpDevice> scannedDevices = new List<ScannedPfdcpDevice>();

			if (result.CommData != null)
			{
				// get ethernet configuration information
				for (int i = 0; i < result.CommData.Responses.Count; i++)
				{
					if (result.CommData.Responses[i] != null)
					{
						// parse the IP configuration
						try
						{
							// A malformed frame throws here and is skipped by the catch, so one
							// bad response does not drop the others.
							ScannedPfdcpDevice scannedDevice = new ScannedPfdcpDevice(
								new IPAddress(result.CommData.Responses[i].RemoteEndPoint.Address),
								new PfdcpDeviceIdentificationData(result.CommData.Responses[i].Frame));

							if (scannedDevice.IdentificationData.MacAddress.IsEmpty)
							{
								Log.Info(this, "Scanned device with IP address {0} has no or no valid MAC address. Ignoring device.", scannedDevice.Address.ToString());
								continue;
							}

							scannedDevices.Add(scannedDevice);

							if (isQuickScan)
							{
								Log.Info(this, "PFDCP announce received ({0} | {1} | {2})",
									scannedDevice.Address,
									scannedDevice.IdentificationData.MacAddress,
									scannedDevice.IdentificationData.Serial);
							}
						}
						catch
						{
							Log.Info(this, "Failed to parse identification data for device with IP address {0}", result.CommData.Responses[i].RemoteEndPoint.Address.ToString());
						}
					}
				}
			}

			// An empty result still raises ScanCompleted but leaves scanRevision and every entry
			// untouched.
			if (scannedDevices.Count == 0)
			{
				OnScanCompleted(EventArgs.Empty);
				return;
			}

			List<ScannedPfdcpDevice> initializedDevices = new List<ScannedPfdcpDevice>();

			// Example: revision 5 becomes 6; if the increment wraps below zero the value restarts
			// at 0, which the initial -1 of an unstamped entry cannot match.
			scanRevision++;
			scanRevision = Math.Max(scanRevision, 0);

			foreach (ScannedPfdcpDevice scannedDevice in scannedDevices)
			{
				ScannedPfdcpDevice foundDevice = null;
				foreach (ScannedPfdcpDevice existingDevice in pfdcpDevices)
				{
					if (scannedDevice.IdentificationData.MacAddress == existingDevice.IdentificationData.MacAddress)
					{
						foundDevice = existingDevice;
						break;
					}
				}

				if (foundDevice != null)
				{
					foundDevice.ScanRevision = scanRevision;
					// The address is taken from the newest response, so a device that changed its
					// IP keeps its entry and instance.
					foundDevice.Address = scannedDevice.Address;
					// A known device whose instance fell back to Down is restarted below;
					// rejected entries (NoIdent) are never restarted, even when seen again.
					if (foundDevice.State != ScannedPfdcpDeviceState.NoIdent && foundDevice.Instance != null && foundDevice.Instance.State == PfdctDeviceState.Down)
					{
						Log.Info(this, "Inactive device got active. Restarting communication ({0})", foundDevice.Instance);
						initializedDevices.Add(foundDevice);
					}
					continue;
				}
				else
				{
					Log.Info(this, "New PFDCP device detected ({0} | {1} | {2} | {3})",
						scannedDevice.Address,
						scannedDevice.IdentificationData.MacAddress,
						scannedDevice.IdentificationData.Serial,
						string.Join(";", scannedDevice.IdentificationData.ProductGroup));

					PfdcpDeviceIdentificationEventArgs e = new PfdcpDeviceIdentificationEventArgs(scannedDevice.IdentificationData);
					OnDeviceIdentification(e);
					// A rejected device is still stored with its MAC, so later results skip it
					// until it is missing from a full scan or ClearRejectedDevices runs.
					if (e.PfdcpDeviceInstance == null)
					{
						scannedDevice.State = ScannedPfdcpDeviceState.NoIdent;
						Log.Info(this, "PFDCP device refused during identification");
					}
					else
					{
						scannedDevice.State = ScannedPfdcpDeviceState.Initialized;
						scannedDevice.Instance = e.PfdcpDeviceInstance;
						scannedDevice.Instance.Initialize(scannedDevice.IdentificationData, SubnetName);
						scannedDevice.Instance.DataChanged += new EventHandler(PfdcpDevice_DataChanged);
						initializedDevices.Add(scannedDevice);
					}

					scannedDevice.ScanRevision = scanRevision;
					pfdcpDevices.Add(scannedDevice);
				}
			}

			if (!isQuickScan)
			{
				// Backward loop so RemoveAt is safe; only rejected entries absent from this
				// non-announce result are dropped.
				for (int i = pfdcpDevices.Count - 1; i >= 0; i--)
				{
					if (pfdcpDevices[i].State == ScannedPfdcpDeviceState.NoIdent &&
						pfdcpDevices[i].ScanRevision != scanRevision)
					{
						Log.Info(this, "Rejected device not contained in scan anymore. Removing device from list. ({0})", pfdcpDevices[i]);
						pfdcpDevices.RemoveAt(i);
					}
				}
			}

			foreach (ScannedPfdcpDevice pfdcpDevice in pfdcpDevices)
			{
				if (pfdcpDevice.Instance != null)
				{
					// Devices still in Down are skipped unless they were just
					// (re)initialized in this scan, because their address is not current.
					if (pfdcpDevice.Instance.State != PfdctDeviceState.Down || initializedDevices.Contains(pfdcpDevice))
					{
						// Example: two accepted devices reporting the same IP are both marked
						// ambiguous; a newly started one begins in BroadcastOnly, and a running
						// one in Default is switched to BroadcastOnly.
						bool isUnambiguous = true;

						if (!pfdcpDevice.Address.IsEmpty)
						{
							// Check if there is another device with this address
							foreach (ScannedPfdcpDevice otherDevice in pfdcpDevices)
							{
								// Two live entries with the same IP make unicast ambiguous; both
								// are then driven in BroadcastOnly mode, which presumably
								// addresses by MAC. Down entries not seen in this scan do
								// not count as a conflict.
								if (otherDevice != pfdcpDevice && otherDevice.Address == pfdcpDevice.Address)
								{
									if (otherDevice.Instance == null || otherDevice.Instance.State != PfdctDeviceState.Down || initializedDevices.Contains(otherDevice))
									{
										isUnambiguous = false;
										break;
									}
								}
							}
						}

						if (isUnambiguous)
						{
							// Newly accepted or revived devices are started; running ones in
							// BroadcastOnly go back to Default unless Identifying; otherwise an
							// announce just received for this device is passed on.
							if (initializedDevices.Contains(pfdcpDevice))
							{
								pfdcpDevice.Instance.Start(pfdcpDevice.Address, proxy, PfdcpCommunicationMode.Default);
							}
							else if (pfdcpDevice.Instance.CommunicationMode == PfdcpCommunicationMode.BroadcastOnly && pfdcpDevice.Instance.State != PfdctDeviceState.Identifying)
							{
								Log.Info(this, "IP address got unique again. Restarting unicast communication ({0})", pfdcpDevice.Instance);
								pfdcpDevice.Instance.CommunicationMode = PfdcpCommunicationMode.Default;
							}
							else if (isQuickScan && pfdcpDevice.ScanRevision == scanRevision)
							{
								pfdcpDevice.Instance.AnnounceReceived(pfdcpDevice.Address);
							}
						}
						else
						{
							if (initializedDevices.Contains(pfdcpDevice))
							{
								pfdcpDevice.Instance.Start(pfdcpDevice.Address, proxy, PfdcpCommunicationMode.BroadcastOnly);
							}
							else if (pfdcpDevice.Instance.CommunicationMode == PfdcpCommunicationMode.Default && pfdcpDevice.Instance.State != PfdctDeviceState.Identifying)
							{
								Log.Info(this, "IP address is not unique. Starting broadcast communication ({0})", pfdcpDevice.Instance);
								pfdcpDevice.Instance.CommunicationMode = PfdcpCommunicationMode.BroadcastOnly;
							}
						}
					}
				}
			}

			OnScanCompleted(EventArgs.Empty);
		}

		#endregion

		/// <summary>
		/// Raised by every accepted instance. For the proxy device it handles failover: when the
		/// proxy leaves Configured it switches to another Configured, proxy-capable device, or
		/// keeps waiting while the proxy is Identifying, or detaches the proxy and polls the device
		/// directly; when a detached proxy is Configured again it is reattached and the remote scan
		/// requeued; otherwise it tracks the proxy's IP. Every call ends by re-evaluating
		/// publication of the sender.
		/// </summary>
		private void PfdcpDevice_DataChanged(object sender, EventArgs e)
		{
			IPfdctDevice senderDevice = sender as IPfdctDevice;

			if (proxyDevice != null && sender == proxyDevice.Instance)
			{
				if (proxy.ProxyDeviceAssigned && proxyDevice.Instance.State != PfdctDeviceState.Configured)
				{
					ScannedPfdcpDevice alternativeProxyDevice = null;
					// The current proxy cannot be chosen here, because this branch runs only while
					// it is not Configured.
					foreach (ScannedPfdcpDevice pfdcpDevice in pfdcpDevices)
					{
						if (pfdcpDevice.Instance != null &&
							 pfdcpDevice.Instance.State == PfdctDeviceState.Configured &&
							 (pfdcpDevice.Instance.Data.GenericCapabilities & PfdctGenericCapabilities.RemoteProxy) != 0)
						{
							alternativeProxyDevice = pfdcpDevice;
							break;
						}
					}

					if (alternativeProxyDevice != null)
					{
						Log.Info(this, "Proxy left 'Configured' state. Switching to alternative proxy device: {0}", alternativeProxyDevice.Instance);
						proxyDeviceIP = alternativeProxyDevice.Address;
						proxyDevice = alternativeProxyDevice;

						proxy.SwitchProxy(proxyDevice.Instance.GetDeviceProxy());

						UpdateSubnetNames();

						lock (CommQueue)
						{
							CommQueue.Clear();
							CommQueue.Add(CommTaskScanDevices.CreateRemoteScanTask(
								new PfdcpCommParams(IPAddress.EmptyIPv4Address, MacAddress.EmptyMACAddress, proxy, ManagesLocalSubnet),
								scanProductGroup));
							NewTaskEvent.Set();
						}
					}
					else if (proxyDevice.Instance.State == PfdctDeviceState.Identifying)
					{
						Log.Info(this, "Proxy goes into state 'Configuring', but no alternative Proxy Device found! Continuing with current proxy device...");
					}
					else
					{
						Log.Info(this, "Proxy left 'Configured' state. No alternative Proxy Device found! Continue polling existing device...");
						// The device stays proxyDevice and is polled directly at its own address
						// until it reaches Configured again.
						proxy.SwitchProxy(null);
						lock (CommQueue)
						{
							CommQueue.Clear();
							CommQueue.Add(new CommTaskGetValues((int)CommTaskId.ScanRequest,
								new PfdcpCommParams(proxyDevice.Address, MacAddress.EmptyMACAddress, null, ManagesLocalSubnet),
								TimeSpan.FromSeconds(10),
								PfdcpDeviceIdentificationData.DeviceIdentificationKeys));
							NewTaskEvent.Set();
						}
					}
				}
				else if (!proxy.ProxyDeviceAssigned && proxyDevice.Instance.State == PfdctDeviceState.Configured)
				{
					Log.Info(this, "Communication to Proxy device successful. Restarting proxy communication.");
					proxy.SwitchProxy(proxyDevice.Instance.GetDeviceProxy());
					UpdateSubnetNames();
					lock (CommQueue)
					{
						CommQueue.Clear();
						CommQueue.Add(CommTaskScanDevices.CreateRemoteScanTask(
							new PfdcpCommParams(IPAddress.EmptyIPv4Address, MacAddress.EmptyMACAddress, proxy, ManagesLocalSubnet),
							scanProductGroup));
						NewTaskEvent.Set();
					}
				}
				else if (proxyDeviceIP != proxyDevice.Instance.IPAddress)
				{
					Log.Info(this, "Proxy device changed its IP address. Updating Subnet name.");
					proxyDeviceIP = proxyDevice.Instance.IPAddress;
					proxyDevice.Address = proxyDevice.Instance.IPAddress;
					UpdateSubnetNames();
				}
			}

			UpdatePublishedDeviceList(senderDevice);
		}

		/// <summary>
		/// With null every entry is re-evaluated; otherwise only the first entry holding that
		/// instance. An Initialized entry is published when Configured, or when Configuring and the
		/// filter is off; a Published entry is withdrawn only when the filter is on and it is not
		/// Configured. With the filter off, a published device that goes Down stays published.
		/// </summary>
		private void UpdatePublishedDeviceList(IPfdctDevice device)
		{
			// update device list view
			foreach (ScannedPfdcpDevice pfdcpDevice in pfdcpDevices)
			{
				if (device == null || pfdcpDevice.Instance == device)
				{
					if (pfdcpDevice.State == ScannedPfdcpDeviceState.Initialized &&
						(pfdcpDevice.Instance.State == PfdctDeviceState.Configured ||
						(pfdcpDevice.Instance.State == PfdctDeviceState.Configuring && !showConfiguredDevicesOnly)))
					{
						OnDeviceAdded(new PfdcpDeviceEventArgs(pfdcpDevice.Instance));
						pfdcpDevice.State = ScannedPfdcpDeviceState.Published;
					}
					else if (showConfiguredDevicesOnly &&
						pfdcpDevice.State == ScannedPfdcpDeviceState.Published &&
						pfdcpDevice.Instance.State != PfdctDeviceState.Configured)
					{
						OnDeviceRemoved(new PfdcpDeviceEventArgs(pfdcpDevice.Instance));
						pfdcpDevice.State = ScannedPfdcpDeviceState.Initialized;
					}

					if (device != null)
					{
						break;
					}
				}
			}
		}

		private void UpdateSubnetNames()
		{
			string subnetName = SubnetName;
			foreach (ScannedPfdcpDevice pfdcpDevice in pfdcpDevices)
			{
				if (pfdcpDevice.Instance != null)
				{
					pfdcpDevice.Instance.UpdateSubnetName(subnetName);
				}
			}
		}

		#region Events

		protected virtual void OnDeviceAdded(PfdcpDeviceEventArgs e)
		{
			if (DeviceAdded != null)
			{
				DeviceAdded(this, e);
			}
		}

		protected virtual void OnDeviceRemoved(PfdcpDeviceEventArgs e)
		{
			if (DeviceRemoved != null)
			{
				DeviceRemoved(this, e);
			}
		}

		/// <summary>
		/// Handlers accept a device by setting PfdcpDeviceInstance on the arguments; if none sets
		/// it, the caller treats the device as rejected.
		/// </summary>
		protected virtual void OnDeviceIdentification(PfdcpDeviceIdentificationEventArgs e)
		{
			if (DeviceIdentification != null)
			{
				DeviceIdentification(this, e);
			}
		}

		protected virtual void OnScanCompleted(EventArgs e)
		{
			if (ScanCompleted != null)
			{
				ScanCompleted(this, e);
			}
		}

		protected virtual void OnShutDownStarted(EventArgs e)
		{
			if (ShutDownStarted != null)
			{
				ShutDownStarted(this, e);
			}
		}

		protected virtual void OnShutDownCompleted(EventArgs e)
		{
			if (ShutDownCompleted != null)
			{
				ShutDownCompleted(this, e);
			}
		}

		#endregion

		#region Partial Threaded Classes

		/// <summary>
		/// Puts the first task at the head of the queue: a quick scan for the local subnet, or
		/// identification of the proxy device for a remote one. Only the local manager listens for
		/// announces, on a thread of its own.
		/// </summary>
		protected override void OnCommThreadActivate()
		{
			lock (CommQueue)
			{
				if (ManagesLocalSubnet)
				{
					Log.Info(this, "Start scanning");
					CommQueue.Insert(0, CommTaskScanDevices.CreateLocalQuickScanTask(scanProductGroup));
				}
				else
				{
					Log.Info(this, "Starting device identification of proxy device.");
					CommQueue.Insert(0, new CommTaskProxyDeviceIdentification(new PfdcpCommParams(proxyDeviceIP, MacAddress.EmptyMACAddress, null, ManagesLocalSubnet)));
				}
				NewTaskEvent.Set();
			}

			if (ManagesLocalSubnet)
			{
				Log.Info(this, "Starting announce listener thread");
				if (announceListenerTask == null)
				{
					announceListenerTask = new CommTaskAnnounceListener();
				}
				this.StartCommTaskThreaded(announceListenerTask);
			}
		}

		/// <summary>
		/// Routes each result by UserId. A finished quick scan queues a full local scan at the head
		/// before its own results are merged, so quick answers are shown first and the slower scan
		/// follows.
		/// </summary>
		protected override void CommThreadCallback(CommTask commTask, CommResult result)
		{
			if (commTask.UserId == (int)CommTaskId.ScanRequest)
			{
				ProcessScanResponse(commTask, result);
			}
			else if (commTask.UserId == (int)CommTaskId.AnnounceListner)
			{
				ProcessScanResponse(commTask, result);
			}
			else if (commTask.UserId == (int)CommTaskId.ProxyDeviceIdentification)
			{
				ProcessProxyDeviceIdentification(commTask, result);
			}
			else if (commTask.UserId == (int)CommTaskId.QuickScan)
			{
				lock (CommQueue)
				{
					CommQueue.Insert(0, CommTaskScanDevices.CreateLocalScanTask(scanProductGroup));
					NewTaskEvent.Set();
				}
				ProcessScanResponse(commTask, result);
			}
		}

		/// <summary>
		/// Order matters: published devices are withdrawn and DataChanged handlers removed first so
		/// publishing stops during teardown, then the manager's comm thread is stopped, every
		/// instance is told to shut down before any is waited on, the proxy is detached, and
		/// finally all threads are awaited before ShutDownCompleted.
		/// </summary>
		public override void ShutDown()
		{
			Log.Info(this, "Shutdown started");
			OnShutDownStarted(EventArgs.Empty);

			foreach (ScannedPfdcpDevice pfdcpDevice in pfdcpDevices)
			{
				if (pfdcpDevice.Instance != null)
				{
					pfdcpDevice.Instance.DataChanged -= new EventHandler(PfdcpDevice_DataChanged);
					if (pfdcpDevice.State == ScannedPfdcpDeviceState.Published)
					{
						OnDeviceRemoved(new PfdcpDeviceEventArgs(pfdcpDevice.Instance));
					}
				}
			}

			base.ShutDown();

			foreach (ScannedPfdcpDevice pfdcpDevice in pfdcpDevices)
			{
				if (pfdcpDevice.Instance != null)
				{
					pfdcpDevice.Instance.ShutDown();
				}
			}

			if (proxy != null && proxy.ProxyDeviceAssigned)
			{
				proxy.SwitchProxy(null);
			}

			foreach (ScannedPfdcpDevice pfdcpDevice in pfdcpDevices)
			{
				if (pfdcpDevice.Instance != null)
				{
					pfdcpDevice.Instance.WaitDown();
				}
			}

			base.WaitDown();

			OnShutDownCompleted(EventArgs.Empty);
			Log.Info(this, "Shutdown completed");
		}

		/// <summary>
		/// One-shot request for the identification keys, sent to the proxy IP without a MAC; its
		/// result goes to ProcessProxyDeviceIdentification.
		/// </summary>
		protected class CommTaskProxyDeviceIdentification : CommTask
		{
			public CommTaskProxyDeviceIdentification(PfdcpCommParams commParams)
				: base((int)CommTaskId.ProxyDeviceIdentification, commParams, TimeSpan.Zero)
			{
			}

			protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
			{
				List<PfdcpVariable> pfdcpDeviceIdentificationVariables = new List<PfdcpVariable>();
				pfdcpDeviceIdentificationVariables.Add(new PfdcpVarGetConfigurationKeys(PfdcpDeviceIdentificationData.DeviceIdentificationKeys));

				CommResult result = Send(pfdcpComm, CommParams, pfdcpDeviceIdentificationVariables, (uint)CommTaskId.ProxyDeviceIdentification, 3000U, false);
				commThreadCallback(this, result);
			}
		}

		/// <summary>
		/// Broadcast request for the identification keys, optionally restricted to one product
		/// group. Without a proxy it goes out through the client directly; with a proxy it is
		/// tunnelled, and answers from protocol version 0 devices are replaced by directed queries.
		/// </summary>
		protected class CommTaskScanDevices : CommTask
		{
			public static CommTaskScanDevices CreateRemoteScanTask(PfdcpCommParams commParams, string scanProductGroup)
			{
				return new CommTaskScanDevices(
					CommTaskId.ScanRequest, commParams, TimeSpan.FromSeconds(10), scanProductGroup);
			}

			public static CommTaskScanDevices CreateLocalScanTask(string scanProductGroup)
			{
				return new CommTaskScanDevices(
					CommTaskId.ScanRequest, PfdcpCommParams.Empty, TimeSpan.FromSeconds(10), scanProductGroup);
			}

			public static CommTaskScanDevices CreateLocalQuickScanTask(string scanProductGroup)
			{
				return new CommTaskScanDevices(
					CommTaskId.QuickScan, PfdcpCommParams.Empty, TimeSpan.Zero, scanProductGroup);
			}

			private DateTime lastFullScan = DateTime.MinValue;
			private string scanProductGroup;

			private CommTaskScanDevices(CommTaskId commTaskId, PfdcpCommParams commParams, TimeSpan interval, string scanProductGroup) :
				base((int)commTaskId, commParams, interval)
			{
				// An empty group leaves the field null, so the request is not restricted to a
				// product group.
				if (!String.IsNullOrEmpty(scanProductGroup))
				{
					this.scanProductGroup = scanProductGroup;
				}
			}

			protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
			{
				PfdcpFrame request_frame = new PfdcpFrame();
				if (!String.IsNullOrEmpty(scanProductGroup))
				{
					request_frame.Header.DestinationAddress = new PfdcpAddressProductGroup(new string[] { scanProductGroup });
				}
				request_frame.Header.RequestId = pfdcpComm.NextRequestId;
				request_frame.Variables.Add(new PfdcpVarGetConfigurationKeys(PfdcpDeviceIdentificationData.DeviceIdentificationKeys));

				PfdcpRequest request = new PfdcpRequest(IPAddress.BroadcastIPv4Address, request_frame);
				request.MultipleResponsesExpected = true;
				// A quick scan trades completeness for speed: one 500 ms try instead of three 1000
				// ms tries.
				if (this.UserId == (int)CommTaskId.QuickScan)
				{
					request.Retries = 0;
					request.TimeoutMs = 500;
				}
				else
				{
					request.Retries = 2;
					request.TimeoutMs = 1000;
				}

				PfdcpCommParams commParams = CommParams;
				if (commParams.Proxy == null)
				{
					WaitHandle waitHandle = pfdcpComm.Send(request);
					if (!WaitForHandle(waitHandle))
					{
						commThreadCallback(this, new CommResult(ErrorCode.Canceled));
						return;
					}

					commThreadCallback(this, new CommResult(pfdcpComm.GetResponse(request_frame.Header.RequestId)));
					return;
				}

				// Through a proxy, only one send per 60 seconds keeps its retries; lastFullScan
				// starts at DateTime.MinValue, so the first send is a full one.
				bool is_full_scan = (DateTime.Now - lastFullScan).TotalSeconds >= 60;
				if (!is_full_scan)
				{
					request.Retries = 0;
				}
				else
				{
					lastFullScan = DateTime.Now;
				}

				PfdcpResponse response;
				commParams = CommParams;
				ErrorCode error_code = commParams.Proxy.Send(this, request, out response);
				if (error_code == ErrorCode.Canceled || Canceled)
				{
					commThreadCallback(this, new CommResult(ErrorCode.Canceled));
					return;
				}

				if (error_code != ErrorCode.None)
				{
					commThreadCallback(this, new CommResult(error_code));
					return;
				}

				if (!PfdcpResponse.IsEmpty(response))
				{
					// Backward loop so removing and inserting at i leaves the indexes still to be
					// visited unchanged.
					for (int i = response.Responses.Count - 1; i >= 0; i--)
					{
						PfdcpResponseFrame r = response.Responses[i];

						// A frame with protocol major version 0 is dropped and, if it carries a
						// MAC other than the proxy's, that device is queried again by MAC through
						// the proxy; the first answer takes the old slot, and a failed query
						// leaves the device out.
						if (r.Frame.Header.ProtocolVersion.Major == 0)
						{
							response.Responses.RemoveAt(i);

							PfdcpVarMacAddress mac = r.Frame.Variables[PfdcpKeys.Ethernet.MacAddress(0)] as PfdcpVarMacAddress;
							if (mac != null)
							{
								commParams = CommParams;
								if (commParams.Proxy.MACAddress != mac.Value)
								{
									uint retries = 0;
									CommResult commResult = Send(pfdcpComm,
										new PfdcpCommParams(IPAddress.BroadcastIPv4Address, mac.Value, CommParams.Proxy, false),
										request_frame.Variables, retries);
									if (commResult.IsSuccessful)
									{
										response.Responses.Insert(i, commResult.CommData.Responses[0]);
									}
								}
							}
						}
					}
				}

				commThreadCallback(this, new CommResult(response));
			}
		}

		/// <summary>
		/// Long-running listener for unsolicited announce frames on the PFDCP port; each matching
		/// one is handed to the callback as a one-frame response.
		/// </summary>
		protected class CommTaskAnnounceListener : CommTaskThreaded
		{
			public CommTaskAnnounceListener()
				: base((int)CommTaskId.AnnounceListner, PfdcpCommParams.Empty, TimeSpan.Zero)
			{
			}

			protected override void PeformCommTask(PfdcpCommunicationBaseClass owner, PfdcpClient pfdcpComm, CommThreadCallbackDelegate commThreadCallback)
			{
				UdpClient udpAnnounceClient = new UdpClient();
				// ReuseAddress lets this socket bind the PFDCP port even though other sockets use
				// the same port.
				udpAnnounceClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				udpAnnounceClient.Client.Bind(new IPEndPoint(System.Net.IPAddress.Any, PfdcpClient.PfdcpPort));

				IAsyncResult asyncResult = udpAnnounceClient.BeginReceive(null, null);
				Log.Info(this, "Announce listener thread started");

				// The loop ends when WaitForHandle returns false; the socket is closed after it.
				while (WaitForHandle(asyncResult.AsyncWaitHandle))
				{
					IPEndPoint remoteEndPoint = new IPEndPoint(System.Net.IPAddress.Any, 0);
					byte[] respBuffer = null;

					try
					{
						respBuffer = udpAnnounceClient.EndReceive(asyncResult, ref remoteEndPoint);
					}
					catch (SocketException e)
					{
						// socket closed by thread owner (occurs sometimes at program exit)
						Trace.WriteLine(string.Format("PfdcpDevcieManager > SocketException catched on Announce listener UdpClient > {0} ({1})", e.Message, e.ErrorCode));
					}
					// The next receive is armed at once, also after a failed EndReceive, so the
					// loop always has a pending handle to wait on.
					asyncResult = udpAnnounceClient.BeginReceive(null, null);

					if (respBuffer != null)
					{
						PfdcpFrame frame = null;
						try
						{
							frame = new PfdcpFrame(respBuffer);
						}
						catch (Exception e)
						{
							Trace.WriteLine(string.Format("PfdcpDevcieManager > Exception catched while parsing announce frame > {0}", e.Message));
						}
						if (frame != null)
						{
							// Only announce packets addressed to all devices are forwarded; other
							// packets arriving on the port are ignored.
							if (frame.Header.PacketType == (uint)PfdcpPacketType.Announce)
							{
								if (frame.Header.DestinationAddress.AddressType == PfdcpAddressType.BroadcastAddressAll)
								{
									PfdcpResponse response = new PfdcpResponse();
									response.AddResponse(new PfdcpResponseFrame(
										(IPEndPoint)udpAnnounceClient.Client.LocalEndPoint,
										remoteEndPoint,
										frame));
									commThreadCallback(this, new CommResult(response));
								}
							}
						}
					}
				}

				udpAnnounceClient.Close();
				Log.Info(this, "Announce listener thread terminated");
			}
		}

		#endregion
	}
}
