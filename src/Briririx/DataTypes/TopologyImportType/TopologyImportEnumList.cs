using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.TopologyImportType
{
    /// <summary>
    /// Choices for the source of an ALVATEC topology import (topology import wizard): a
    /// configuration file, the configuration the ALVATEC server holds (DTM description), a scan of
    /// the ports, or the topology of a diagnostic gateway.
    /// </summary>
    public class TopologyImportEnumList
    {
        public enum TopologyImportEnum
        {
            [EnumEntryLabel]
            TopologyFromFile,
            [EnumEntryLabel]
            TopologyFromDtmDescription,
            [EnumEntryLabel]
            TopologyFromScan,
            [EnumEntryLabel]
            GatewayTopology
        }
    }
}
