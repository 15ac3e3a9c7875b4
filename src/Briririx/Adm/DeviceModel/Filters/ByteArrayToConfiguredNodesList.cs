/*
 * Converts between a device byte array and a list of ConfiguredNodesListDeviceItem entries, two
 * bytes per node. Forward decodes the bytes and Reverse encodes a list back into bytes, while
 * InputType and OutputType declare the two value types. In the second byte of each pair, bits 0 to
 * 4 hold the index and bit 7 holds the node list flag.
 */
using System;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.Filters
{
  // Convert a byte array of up to 64 bytes into a configured nodes list of up to 32 nodes
  public sealed class ByteArrayToConfiguredNodesList : FilterBase
  {
    public override CoDIAValue Forward(CoDIAValue value)
    {
      ByteArrayValue byteArrayValue = value as ByteArrayValue;
      DbC.Require(this, byteArrayValue != null, "Forward: Input object type incorrect");
      DbC.Require(this, byteArrayValue.Length % 2 == 0, "Forward: Input bytearray size must be a multiple of 2");
      // Together with the even-length rule, the 64-byte limit caps the result at 32 nodes, and an
      // empty array gives an empty list.
      DbC.Require(this, byteArrayValue.Length <= 64, "Forward: Input bytearray size must be <= 64!");

      int configuredNodeListSize = byteArrayValue.Length / 2;
      ConfiguredNodesListDeviceItem[] configuredNodesList = new ConfiguredNodesListDeviceItem[configuredNodeListSize];
      for (int i = 0; i < configuredNodeListSize; ++i)
      {
        byte address = byteArrayValue.Value[i * 2];
        // Example: the pair 0x11, 0xA5 gives address 17, index 5 (0xA5 & 0x1F) and inNodeList
        // true. Bits 5 and 6 are dropped, so Reverse yields 0x85 for that pair.
        byte index = (byte) (byteArrayValue.Value[i * 2 + 1] & 0x1F);
        bool inNodeList = (byteArrayValue.Value[i * 2 + 1] & 0x80) == 0x80;

        configuredNodesList[i] = new ConfiguredNodesListDeviceItem(address,index, inNodeList);
      }
      GenericListValue<ConfiguredNodesListDeviceItem> configuredNodesListValue =
        new GenericListValue<ConfiguredNodesListDeviceItem>(configuredNodesList);
      return configuredNodesListValue;
    }

    public override CoDIAValue Reverse(CoDIAValue value)
    {
      GenericListValue<ConfiguredNodesListDeviceItem> configuredNodesListValue = value as GenericListValue<ConfiguredNodesListDeviceItem>;
      DbC.Require(this, !((object) configuredNodesListValue == null), "Reverse: Input object type incorrect");
      ConfiguredNodesListDeviceItem[] configuredNodes = configuredNodesListValue.Value;
      byte[] nodes = new byte[configuredNodes.Length * 2];
      for (int i = 0; i < configuredNodes.Length; ++i)
      {
        nodes[i * 2] = configuredNodes[i].ADDRESS;
        // INDEX is OR-ed in unmasked, and 128 sets bit 7 for nodes in the reference list. Reverse
        // has no size check, unlike Forward's 64-byte limit.
        nodes[i * 2 + 1] = (byte) ((uint) configuredNodes[i].INDEX | (configuredNodes[i].IsInNodeRefList ? 128U : 0U));
      }
      return new ByteArrayValue(nodes, false);
    }

    public override Type InputType
    {
      get
      {
        return typeof (ByteArrayValue);
      }
    }

    public override Type OutputType
    {
      get
      {
        return typeof (GenericListValue<ConfiguredNodesListDeviceItem>);
      }
    }
  }
}
