/*
 * Describes one Ethernet interface as reported over the Pfdcp protocol and mirrors each value into
 * the inherited PfdctEthernetInterface fields. The plain accessors write those fields directly.
 * The capability and auto-negotiation setters keep the raw protocol value and translate it into
 * the Pfdct enum. IP configurations are held in a protocol-typed array and exposed through the
 * base property.
 */
using LORVINOR.FT.Net;
using LORVINOR.FT.Communication.Pfdcp;
using PfdctCore;

namespace SolneBex
{
    internal class PfdcpEthernetInterface : PfdctEthernetInterface
    {
        private PfdcpEthernetCapabilities ethernetCapabilities_;
        public PfdcpEthernetCapabilities EthernetCapabilities_
        {
            get { return ethernetCapabilities_; }
            set {
                ethernetCapabilities_ = value;
                // Reset to None on each set so cleared bits do not linger. AUTONEG becomes
                // AutoNegotiationSupported and the rest keep their names. For example, AUTONEG |
                // GIGABIT gives AutoNegotiationSupported | GIGABIT, and bits not tested here are
                // not carried over.
                ethernetCapabilities = PfdctEthernetCapabilities.None;
                if ((value & PfdcpEthernetCapabilities.AUTONEG) != 0)
                {
                    ethernetCapabilities |= PfdctEthernetCapabilities.AutoNegotiationSupported;
                }
                if ((value & PfdcpEthernetCapabilities.GIGABIT) != 0)
                {
                    ethernetCapabilities |= PfdctEthernetCapabilities.GIGABIT;
                }
                if ((value & PfdcpEthernetCapabilities.UPLINK_LINK_TO_INTERFACE) != 0)
                {
                    ethernetCapabilities |= PfdctEthernetCapabilities.UPLINK_LINK_TO_INTERFACE;
                }
                if ((value & PfdcpEthernetCapabilities.UPLINK_INSPECTS_LOWER_LAYERS) != 0)
                {
                    ethernetCapabilities |= PfdctEthernetCapabilities.UPLINK_INSPECTS_LOWER_LAYERS;
                }
                if ((value & PfdcpEthernetCapabilities.SETS_MAC_ADDRESS) != 0)
                {
                    ethernetCapabilities |= PfdctEthernetCapabilities.SETS_MAC_ADDRESS;
                }
                if ((value & PfdcpEthernetCapabilities.SEND_PAUSE_CONFIGURABLE) != 0)
                {
                    ethernetCapabilities |= PfdctEthernetCapabilities.SEND_PAUSE_CONFIGURABLE;
                }
            }
        }

        public bool InterfaceUp_
        {
            get { return interfaceUp; }
            set { interfaceUp = value; }
        }

        /// <summary>
        /// Nullable, so an unknown link state can be stored as null alongside true and false.
        /// </summary>
        public bool? LinkUp_
        {
            get { return linkUp; }
            set { linkUp = value; }
        }

        public string Description_
        {
            get { return description; }
            set { description = value; }
        }

        public MacAddress MacAddress_
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        public uint Speed_
        {
            get { return speed; }
            set { speed = value; }
        }

        public uint[] SpeedsSupported_
        {
            get { return speedsSupported; }
            set { speedsSupported = value; }
        }

        /// <summary>
        /// SpeedAct_ and FullDuplexAct_ write inherited fields separate from those of Speed_ and
        /// FullDuplex_, so both values of each pair are kept side by side.
        /// </summary>
        public uint SpeedAct_
        {
            get { return speedAct; }
            set { speedAct = value; }
        }

        public bool FullDuplex_
        {
            get { return fullDuplex; }
            set { fullDuplex = value; }
        }

        public bool FullDuplexAct_
        {
            get { return fullDuplexAct; }
            set { fullDuplexAct = value; }
        }

        public bool AutoNegEnabled_
        {
            get { return autoNegEnabled; }
            set { autoNegEnabled = value; }
        }

        /// <summary>
        /// Initialised to the raw value -1 by direct field assignment, which bypasses the setter,
        /// so the inherited autoNegState keeps its base-class value until AutoNegState_ is first
        /// assigned.
        /// </summary>
        private PfdcpAutoNegState autoNegState_ = (PfdcpAutoNegState)(-1);
        public PfdcpAutoNegState AutoNegState_
        {
            get { return autoNegState_; }
            set {
                autoNegState_ = value;
                // LINK_OK maps to Success and every other listed case keeps its name. Any value
                // not listed, including a number outside the enum's named members, becomes
                // Unknown.
                switch (autoNegState_)
                {
                    case PfdcpAutoNegState.PASSIVE:
                        autoNegState = PfdctAutoNegState.PASSIVE;
                        break;

                    case PfdcpAutoNegState.ACTIVE__NOT_IMPLEMENTED:
                        autoNegState = PfdctAutoNegState.ACTIVE__NOT_IMPLEMENTED;
                        break;

                    case PfdcpAutoNegState.BROKEN_LINK__NOT_IMPLEMENTED:
                        autoNegState = PfdctAutoNegState.BROKEN_LINK__NOT_IMPLEMENTED;
                        break;

                    case PfdcpAutoNegState.LINK_OK:
                        autoNegState = PfdctAutoNegState.Success;
                        break;

                    case PfdcpAutoNegState.PARALLEL_DETECTION_FAULT__NOT_IMPLEMENTED:
                        autoNegState = PfdctAutoNegState.PARALLEL_DETECTION_FAULT__NOT_IMPLEMENTED;
                        break;

                    case PfdcpAutoNegState.SEND_CODE__NOT_IMPLEMENTED:
                        autoNegState = PfdctAutoNegState.SEND_CODE__NOT_IMPLEMENTED;
                        break;

                    case PfdcpAutoNegState.TIMEOUT:
                        autoNegState = PfdctAutoNegState.TIMEOUT;
                        break;

                    default:
                        autoNegState = PfdctAutoNegState.Unknown;
                        break;
                }
            }
        }

        /// <summary>
        /// Starts empty rather than null, so IpConfigurations returns an array until a setter
        /// assigns something else.
        /// </summary>
        private PfdcpIpConfiguration[] ipConfigurations_ = new PfdcpIpConfiguration[0];
        public PfdcpIpConfiguration[] IpConfigurations_
        {
            get { return ipConfigurations_; }
            set { ipConfigurations_ = value; }
        }

        public override IPfdctIpConfiguration[] IpConfigurations
        {
            // Returns the same array instance as IpConfigurations_, typed through the interface.
            get { return ipConfigurations_; }
        }
    }
}
