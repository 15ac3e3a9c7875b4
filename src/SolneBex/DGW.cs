/*
 * Models one DGW device on top of the generic PFDCP device base, which calls the hooks here in
 * read-static, read-dynamic and write cycles. The static pass reads identity keys and then fills
 * DataInternal with fixed capabilities, firmware-update settings and a single preset Ethernet
 * interface whose IpConfigurations_[0] the dynamic pass and writes then rely on. The dynamic pass
 * refreshes the tag, the IPv4 settings and the lock holder, and reports whether anything differed.
 * The tunnel-response flag is set during static processing and handed to each proxy that
 * GetDeviceProxy builds.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using LORVINOR.FT.Communication.Pfdcp;
using LORVINOR.FT.Communication.Tftp;
using LORVINOR.FT.Net;
using LORVINOR.FT.Net.NetworkInterfaceManager;
using PfdctCore;
using PrireLin.Tools.Hd2GtFirmwareHelper;


namespace SolneBex
{
	internal class DGW : PfdcpDevice
	{
		/// <summary>
		/// Firmware revisions at or above this one get the multiple-responses flag in
		/// ProcessStaticVariables; System.Version treats missing parts as -1, so "1.0.1" is below
		/// it while "1.0.2" is above.
		/// </summary>
		private static readonly Version SupportsMultipleResponsesToTunnelRequestVersion = new Version(1, 0, 1, 1498);
		/// <summary>
		/// False until ProcessStaticVariables has parsed SoftwareRevision_, so a proxy built
		/// earlier gets false.
		/// </summary>
		bool supportsMultipleResponsesToTunnelRequest;
		/// <summary>
		/// Holds the address last reported under "DgwLockedBy"; null means the key was absent in
		/// the last dynamic read.
		/// </summary>
		private IPAddress? lockedBy = null;

		public DGW(PfdcpClient pfdcpHandler, ISynchronizeInvoke invokeRoot, NetworkInterfaceManager networkIfManager) : base(pfdcpHandler, invokeRoot, networkIfManager)
		{
		}

		public override IPfdcpDeviceProxy GetDeviceProxy()
		{
			return new DGWProxy(IPAddress, DataInternal.EthernetInterfaces_[0].MacAddress_, supportsMultipleResponsesToTunnelRequest);
		}

		public override string ToString()
		{
			return string.Format("PFDCP.DGW IPAddress={0} Serial={1}", IPAddress.ToString(), DataInternal.SerialNo);
		}


		#region PFDCP Communication Methods

		protected override void ConfigureReadStaticTask(int stage, CommTaskReadOptimizedStatic readStaticTask)
		{
			// Only stage 0 adds keys; later stages ask for nothing further from this class.
			if (stage == 0)
			{
				readStaticTask.RequiredKeysToRead.AddRange(new string[]
				{
					"Manufacturer",
					"ProductGroup",
					"ProductType",
					"ProductSoftwareNr",
					"SoftwareRevision",
					"Serial",
					"TagRegex",
					PfdcpKeys.Ethernet.MacAddress()
				});
			}
		}

		protected override void ProcessStaticVariables(PfdcpVariableList deviceData)
		{
			DataInternal.Manufacturer_ = PfdcpCommunicationBaseClass.ReadStringValue(this, deviceData, "Manufacturer", false, null);
			DataInternal.ProductType_ = PfdcpCommunicationBaseClass.ReadStringValue(this, deviceData, "ProductType", false, null);
			DataInternal.ProductSoftwareNo_ = PfdcpCommunicationBaseClass.ReadStringValue(this, deviceData, "ProductSoftwareNr", false, null);
			DataInternal.SoftwareRevision_ = PfdcpCommunicationBaseClass.ReadStringValue(this, deviceData, "SoftwareRevision", false, null);
			DataInternal.SerialNo_ = PfdcpCommunicationBaseClass.ReadStringValue(this, deviceData, "Serial", false, null);

			// A semicolon-separated list, e.g. "PNIO;PNIO_V1" becomes two entries; a missing key
			// gives an empty array so code iterating the groups never sees null.
			string productGroups = PfdcpCommunicationBaseClass.ReadStringValue(this, deviceData, "ProductGroup", false, null);
			if (productGroups != null)
			{
				DataInternal.ProductGroup_ = productGroups.Split(';');
			}
			else
			{
				DataInternal.ProductGroup_ = new string[0];
			}

			supportsMultipleResponsesToTunnelRequest = false;

			// Pulls the first dotted number out of free text, e.g. "V1.0.1.1500 beta" yields
			// "1.0.1.1500", which is at least the threshold; no match leaves the flag false.
			Regex regex = new Regex(@"\d+\.\d+\.\d+(\.\d+)?");
			Match m = regex.Match(DataInternal.SoftwareRevision_ ?? string.Empty);
			if (m.Success)
			{
				Version v = new Version(m.Value);
				if (v >= SupportsMultipleResponsesToTunnelRequestVersion)
				{
					supportsMultipleResponsesToTunnelRequest = true;
				}
			}

			// Capabilities are fixed here rather than read from the device.
			DataInternal.GenericCapabilities_ = PfdcpGenericCapabilities.CompanyLogo | PfdcpGenericCapabilities.ProductLogo | PfdcpGenericCapabilities.ProductImage | PfdcpGenericCapabilities.WebInterface | PfdcpGenericCapabilities.Tag;

			DataInternal.TagRegEx_ = PfdcpCommunicationBaseClass.ReadStringValue(this, deviceData, "TagRegex", false, null);
			DataInternal.ConfigChangePending_ = false;

			DataInternal.IpCapabilities_ = 0; // IpV6 currently not supported

			//no support for log support of current device
			DataInternal.LogCapabilities_ = 0;
			DataInternal.LogCount_ = 0;

			//firmware update
			DataInternal.FirmwareUpdateCapabilities_ = PfdcpFirmwareUpdateCapabilities.DeviceStop | PfdcpFirmwareUpdateCapabilities.DeviceReset;
			DataInternal.TftpFilename_ = "firmware";
			DataInternal.FwUpdateWebInterfaceUrl_ = "/config.shtml";

			//setting up default ethernet interface
			DataInternal.EthernetInterfaces_[0].InterfaceUp_ = true;
			DataInternal.EthernetInterfaces_[0].EthernetCapabilities_ = PfdcpEthernetCapabilities.SpeedFull | PfdcpEthernetCapabilities.DuplexFull;
			DataInternal.EthernetInterfaces_[0].LinkUp_ = true;
			DataInternal.EthernetInterfaces_[0].AutoNegState_ = PfdcpAutoNegState.Enabled;
			DataInternal.EthernetInterfaces_[0].FullDuplexAct_ = true;
			DataInternal.EthernetInterfaces_[0].SpeedAct_ = 100;
			DataInternal.EthernetInterfaces_[0].IpConfigurations_ = new PfdcpIpConfiguration[1];
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0] = new PfdcpIpConfiguration();
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].IpConfigCapabilities_ = PfdcpIpConfigCapabilities.Dhcp | PfdcpIpConfigCapabilities.IpAddr | PfdcpIpConfigCapabilities.IpGateway;
		}

		protected override void ConfigureReadDynamicTask(PfdcpDevice.CommTaskReadOptimizedDynamic readDynamicTask)
		{
			readDynamicTask.KeysToRead.AddRange(new string[]
			{
				"Tag",
				PfdcpKeys.IP.AddrSource(),
				PfdcpKeys.IP.AddrIpv4(),
				PfdcpKeys.IP.NetmaskIpv4(),
				PfdcpKeys.IP.GatewayIpv4(),
				PfdcpKeys.IP.Dhcp(),
				"DgwLockedBy"
			});
		}

		protected override void ProcessDynamicVariables(PfdcpVariableList deviceData, out bool dataChanged)
		{
			dataChanged = false;

			DataInternal.Tag_ = PfdcpCommunicationBaseClass.ReadAndProcessStringValue(this, deviceData, "Tag", false, DataInternal.Tag_, ref dataChanged);

			uint addrSource = PfdcpCommunicationBaseClass.ReadUint32Value(this, deviceData, PfdcpKeys.IP.AddrSource(), false, 0);
			// Any code the enum does not define collapses to uint.MaxValue, so a move between two
			// undefined codes is not reported as a change; the setter maps it to Unknown.
			if (!Enum.IsDefined(DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].AddressSource_.GetType(), addrSource))
			{
				addrSource = uint.MaxValue;
			}
			if (addrSource != (uint)DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].AddressSource_)
			{
				DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].AddressSource_ = (PfdcpIpAddressSource)addrSource;
				dataChanged = true;
			}
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].Dhcp_ = PfdcpCommunicationBaseClass.ReadAndProcessBoolValue(this, deviceData, PfdcpKeys.IP.Dhcp(), false, DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].Dhcp_, ref dataChanged);
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].Address_ = PfdcpCommunicationBaseClass.ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.AddrIpv4(), false, DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].Address_, ref dataChanged);
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].SubnetMask_ = PfdcpCommunicationBaseClass.ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.NetmaskIpv4(), false, DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].SubnetMask_, ref dataChanged);
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].DefaultGateway_ = PfdcpCommunicationBaseClass.ReadAndProcessIPAddressValue(this, deviceData, PfdcpKeys.IP.GatewayIpv4(), false, DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].DefaultGateway_, ref dataChanged);

			// The actual values only mirror the configured ones just read, because no separate
			// actual values are requested.
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].DhcpAct_ = DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].Dhcp_;
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].AddressAct_ = DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].Address_;
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].SubnetMaskAct_ = DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].SubnetMask_;
			DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].DefaultGatewayAct_ = DataInternal.EthernetInterfaces_[0].IpConfigurations_[0].DefaultGateway_;

			// The entry is used only when it arrives as an IP address variable; otherwise it is
			// handled like a missing key.
			PfdcpVarIPAddress lockedByVar = deviceData["DgwLockedBy"] as PfdcpVarIPAddress;
			if (lockedByVar != null)
			{
				if (lockedBy == null || lockedBy.Value != lockedByVar.Value)
				{
					lockedBy = lockedByVar.Value;
					dataChanged = true;
				}

				PfdcpCustomValue cv = DataInternal.CustomValues_["DgwLockedBy"];
				if (cv == null)
				{
					cv = new PfdcpCustomValue("DgwLockedBy", "ALVATEC Lock from", "PFDCP - DGW", null);
					DataInternal.CustomValues_.Add(cv);
				}

				// An empty address is shown as "not locked", any other as its text form.
				cv.Value = lockedBy.Value.IsEmpty ? "not locked" : lockedBy.Value.ToString();
			}
			else
			{
				if (lockedBy != null)
				{
					dataChanged = true;
					lockedBy = null;
				}
				// A missing key drops the custom value and clears lockedBy, reporting a change
				// only when something had been there.
				DataInternal.CustomValues_.Remove("DgwLockedBy");
			}
		}

		protected override bool WriteInternal(PfdctConfigData configDiffData, out bool changesRequireRestart, PfdctDeviceWriteCompletedCallback writeCompletedCallback)
		{
			changesRequireRestart = false;
			if (configDiffData.ContainsApplicableValues())
			{
				IsConfiguring = true;

				// Turning DHCP off forces address, mask and gateway to be sent too, so the device
				// gets a full static setup even when only the DHCP flag changed.
				if (configDiffData.EthernetInterfaces[0].IpConfigurations[0].DhcpApplicable
					&& configDiffData.EthernetInterfaces[0].IpConfigurations[0].Dhcp == false)
				{
					configDiffData.EthernetInterfaces[0].IpConfigurations[0].AddressApplicable = true;
					configDiffData.EthernetInterfaces[0].IpConfigurations[0].SubnetMaskApplicable = true;
					configDiffData.EthernetInterfaces[0].IpConfigurations[0].DefaultGatewayApplicable = true;
				}

				CommTaskSetValues task;

				// Writes that touch no Ethernet interface use the lighter set-values task; any
				// interface change sends the whole configuration.
				if (configDiffData.AnyEthernetInterfaceApplicable() == false)
				{
					// No interfaces to set, just apply other non network config settings
					task = new CommTaskSetValuesExt(0x70000, CommParams, TimeSpan.Zero, writeCompletedCallback);
				}
				else
				{
					// Set full ethernet interface configuration
					task = new CommTaskSetConfiguration(0x80000, CommParams, Proxy, 30000, writeCompletedCallback);
				}

				// Fills the chosen task from the diff and returns whether the device needs a
				// restart.
				changesRequireRestart = ProcessConfigDiffData(configDiffData, task);

				// Clearing the queue under its lock drops pending tasks so this write runs next;
				// the event wakes the worker that drains the queue.
				lock (CommQueue)
				{
					CommQueue.Clear();
					CommQueue.Add(task);
					NewTaskEvent.Set();
				}
			}
			else
			{
				// With nothing to write, the callback fires at once with NoChanges.
				if (writeCompletedCallback != null)
				{
					writeCompletedCallback(this, PfdctWriteResult.NoChanges);
				}
			}

			return true; // PfdctDeviceWriteCompletedCallback will be invoked, no matter if there was no change to be processed
		}

		protected override PfdcpFirmwareUpdateCapabilities ProcessFirmwareUpdateCapabilities(PfdcpFirmwareUpdateCapabilities deviceCaps)
		{
			return deviceCaps;
		}

		public override IPfdctFirmwareFileInfo ValidateFirmwareFile(string filename)
		{
			// IsValid stays false unless every check below passes; each failing branch sets its
			// own error text.
			PfdcpDeviceTftpFirmwareFile tftpFw = new PfdcpDeviceTftpFirmwareFile();
			tftpFw.IsValid = false;

			bool isValid = true;
            
			Hd2GtFirmwareFile gtFile = new PrireLin.Tools.Hd2GtFirmwareHelper.Hd2GtFirmwareFile(filename, isValid);

			if (gtFile.FileType == Hd2GtFileType.Err_noFile)
			{
				tftpFw.ValidationError = "Unable to open file!";
			}
			else if (gtFile.FileType == Hd2GtFileType.unknown) // Invalid firmware file (unknown file format)!
			{
				tftpFw.ValidationError = "Invalid firmware file (unknown file format)!";
			}
			else if(!gtFile.IsCrcOK) // CRC error in firmware file!
			{
				tftpFw.ValidationError = "CRC error in firmware file!";
			}
			else
			{
				// Compares the first two dash-separated numbers, e.g. a device "1234-56-07" and a
				// file "1234-56-09" both give "1234-56" and match; a value that lacks a leading
				// "digits-digits" fails.
				Regex regex = new Regex(@"^\d+\-\d+");
                
				Match deviceSoftware = regex.Match(DataInternal.ProductSoftwareNo_ ?? string.Empty);
				Match firmwareSoftware = regex.Match(gtFile.SoftwareNumber);
				if(deviceSoftware.Success && firmwareSoftware.Success && (deviceSoftware.Value == firmwareSoftware.Value))
				{
					tftpFw.Description = gtFile.FileType.ToString();
					tftpFw.Version = gtFile.Version;
					tftpFw.FirmwareData = gtFile.FileContent;
					tftpFw.IsValid = true;
				}
				else
				{
					tftpFw.ValidationError = "Invalid firmware file (software number mismatch)!";
				}
			}

			return tftpFw;
		}

		#endregion
	}
}
