/*
 * Extends the generic IP configuration with PFDCP-typed properties; setting a PFDCP value stores
 * it and recomputes the inherited generic field, so both views stay in step. Capabilities, address
 * source and ACD state are translated; the remaining properties read and write the inherited
 * fields with no change. The raw enum fields start at -1 cast to their types, so a first device
 * value different from that counts as a change.
 */
namespace SolneBex
{
	using LORVINOR.FT.Communication.Pfdcp;
	using LORVINOR.FT.Net;
	using PfdctCore;

	/// <summary>
	/// IP configuration holding the PFDCP values and mapping them to the generic configuration values.
	/// </summary>
	internal class PfdcpIpConfiguration : PfdctIpConfiguration
	{
		private PfdcpIpConfigCapabilities ipConfigCapabilities_;
		/// <summary>
		/// The inherited generic address source is not set until the setter runs, so both views
		/// stay apart until then.
		/// </summary>
		private PfdcpIpAddressSource addressSource_ = unchecked((PfdcpIpAddressSource)(-1));
		private PfdcpAcdState acdState_ = unchecked((PfdcpAcdState)(-1));

		public PfdcpIpConfiguration()
		{
		}

		/// <summary>
		/// Gets or sets the PFDCP IP configuration capabilities.
		/// </summary>
		public PfdcpIpConfigCapabilities IpConfigCapabilities_
		{
			get
			{
				return ipConfigCapabilities_;
			}
			set
			{
				// The generic flags are rebuilt from zero each time, so clearing a PFDCP flag also
				// clears its generic counterpart; e.g. Dhcp|IpAddr|IpGateway becomes
				// DhcpSupported|ManualIpConfigSupported|DefaultGateway.
				ipConfigCapabilities_ = value;
				ipConfigCapabilities = 0;

				if ((ipConfigCapabilities_ & PfdcpIpConfigCapabilities.Dhcp) != 0)
				{
					ipConfigCapabilities |= PfdctIpConfigCapabilities.DhcpSupported;
				}
				if ((ipConfigCapabilities_ & PfdcpIpConfigCapabilities.Bootp) != 0)
				{
					ipConfigCapabilities |= PfdctIpConfigCapabilities.Bootp;
				}
				if ((ipConfigCapabilities_ & PfdcpIpConfigCapabilities.IpAddr) != 0)
				{
					ipConfigCapabilities |= PfdctIpConfigCapabilities.ManualIpConfigSupported;
				}
				if ((ipConfigCapabilities_ & PfdcpIpConfigCapabilities.IpGateway) != 0)
				{
					ipConfigCapabilities |= PfdctIpConfigCapabilities.DefaultGateway;
				}
				if ((ipConfigCapabilities_ & PfdcpIpConfigCapabilities.AcdEnable) != 0)
				{
					ipConfigCapabilities |= PfdctIpConfigCapabilities.AcdWritable;
				}
				if ((ipConfigCapabilities_ & PfdcpIpConfigCapabilities.AcdState) != 0)
				{
					ipConfigCapabilities |= PfdctIpConfigCapabilities.AcdSupported;
				}
			}
		}

		/// <summary>
		/// Gets or sets the PFDCP address source.
		/// </summary>
		public PfdcpIpAddressSource AddressSource_
		{
			get
			{
				return addressSource_;
			}
			set
			{
				addressSource_ = value;

				// Device-reported sources map to the generic "stable" variants where one exists;
				// any value without a case, such as the uint.MaxValue placed by the DGW dynamic
				// read, becomes Unknown.
				switch (addressSource_)
				{
					case PfdcpIpAddressSource.Static:
						addressSource = PfdctIpAddressSource.ManualStable;
						break;
					case PfdcpIpAddressSource.Hardware:
						addressSource = PfdctIpAddressSource.Hardware;
						break;
					case PfdcpIpAddressSource.Dhcp:
						addressSource = PfdctIpAddressSource.DhcpStable;
						break;
					case PfdcpIpAddressSource.Bootp:
						addressSource = PfdctIpAddressSource.Bootp;
						break;
					case PfdcpIpAddressSource.AutoIp:
						addressSource = PfdctIpAddressSource.AutoIpStable;
						break;
					case PfdcpIpAddressSource.Rarp:
						addressSource = PfdctIpAddressSource.Rarp;
						break;
					case PfdcpIpAddressSource.Default:
						addressSource = PfdctIpAddressSource.Default;
						break;
					default:
						addressSource = PfdctIpAddressSource.Unknown;
						break;
				}
			}
		}

		/// <summary>
		/// From here on, properties other than AcdState_ pass straight to the inherited fields,
		/// because the PFDCP and generic forms are the same type.
		/// </summary>
		public bool Dhcp_
		{
			get
			{
				return dhcp;
			}
			set
			{
				dhcp = value;
			}
		}

		public bool DhcpAct_
		{
			get
			{
				return dhcpAct;
			}
			set
			{
				dhcpAct = value;
			}
		}

		public IPAddress Address_
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}

		public IPAddress AddressAct_
		{
			get
			{
				return addressAct;
			}
			set
			{
				addressAct = value;
			}
		}

		public IPAddress SubnetMask_
		{
			get
			{
				return subnetMask;
			}
			set
			{
				subnetMask = value;
			}
		}

		public IPAddress SubnetMaskAct_
		{
			get
			{
				return subnetMaskAct;
			}
			set
			{
				subnetMaskAct = value;
			}
		}

		public IPAddress DefaultGateway_
		{
			get
			{
				return defaultGateway;
			}
			set
			{
				defaultGateway = value;
			}
		}

		public IPAddress DefaultGatewayAct_
		{
			get
			{
				return defaultGatewayAct;
			}
			set
			{
				defaultGatewayAct = value;
			}
		}

		public bool AcdEnabled_
		{
			get
			{
				return acdEnabled;
			}
			set
			{
				acdEnabled = value;
			}
		}

		/// <summary>
		/// Gets or sets the PFDCP address conflict detection state.
		/// </summary>
		public PfdcpAcdState AcdState_
		{
			get
			{
				return acdState_;
			}
			set
			{
				acdState_ = value;

				// The generic state uses different names for some stages (Probe to Probing, Defend
				// to Defending, Conflict to Conflicted); unlisted values become Unknown.
				switch (acdState_)
				{
					case PfdcpAcdState.Disabled:
						acdState = PfdctAcdState.Disabled;
						break;
					case PfdcpAcdState.Probe:
						acdState = PfdctAcdState.Probing;
						break;
					case PfdcpAcdState.Announce:
						acdState = PfdctAcdState.Announcing;
						break;
					case PfdcpAcdState.Ongoing:
						acdState = PfdctAcdState.Ongoing;
						break;
					case PfdcpAcdState.SemiActiveProbe:
						acdState = PfdctAcdState.SemiActiveProbe;
						break;
					case PfdcpAcdState.Defend:
						acdState = PfdctAcdState.Defending;
						break;
					case PfdcpAcdState.Retreat:
						acdState = PfdctAcdState.Retreat;
						break;
					case PfdcpAcdState.Conflict:
						acdState = PfdctAcdState.Conflicted;
						break;
					default:
						acdState = PfdctAcdState.Unknown;
						break;
				}
			}
		}

		public IPAddress AcdLastConflict_
		{
			get
			{
				return acdLastConflict;
			}
			set
			{
				acdLastConflict = value;
			}
		}
	}
}
