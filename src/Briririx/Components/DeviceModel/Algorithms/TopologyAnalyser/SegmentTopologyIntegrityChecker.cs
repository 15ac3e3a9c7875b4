/*
 * Checks at run time that the topology device enumerations and the quadripole device catalog match
 * one to one for power supplies, cables and fieldbus barriers. For each category it maps every
 * enum value to a catalog id through the list type's static GetId, then back through GetEnum. It
 * logs every mismatch, every missing catalog device and every catalog device without an enum value
 * as fatal. The public method fails a contract ensure if any category fails.
 */
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using Briririx.DataTypes;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
    public class SegmentTopologyIntegrityChecker
    {
        public static void CheckIntegrity()
        {
            bool checkResult = true;
            // The &= keeps calling every category even after one fails, so all inconsistencies are
            // logged in one run.
            checkResult &= CheckIntegrity(CQuadripoleDevice.DeviceType.PowerSupply, typeof(PowerSupplyTypeEnumList.PowerSupplyTypeEnum), typeof(PowerSupplyTypeEnumList));
            checkResult &= CheckIntegrity(CQuadripoleDevice.DeviceType.Cable, typeof(CableTypeEnumList.CableTypeEnum), typeof(CableTypeEnumList)); 
            checkResult &= CheckIntegrity(CQuadripoleDevice.DeviceType.FieldBusBarrier, typeof(FiBaTypeEnumList.FiBaTypeEnum), typeof(FiBaTypeEnumList));
            DbC.Ensure(typeof(SegmentTopologyIntegrityChecker), checkResult, "Topology enums and device catalog are inconsistent!");
        }

        private static bool CheckIntegrity(CQuadripoleDevice.DeviceType deviceType, System.Type enumType, System.Type enumListType)
        {
            
            // Fill hashtable with appropriate chatalog entries
            CQuadripoleDevice[] quadripolesMaster = CQuadripoleFactory.Instance().AvailableDevices(deviceType);
            // Hashtable.Add throws on a duplicate Id, so the catalog must list each device id only
            // once per type.
            System.Collections.Hashtable hashQuadripoles = new System.Collections.Hashtable(quadripolesMaster.Length);
            foreach (CQuadripoleDevice quad in quadripolesMaster)
            {
                hashQuadripoles.Add(quad.Id, quad);
            }

            int missInQuadLib = 0;
            int wrongConvTable = 0;

            foreach(System.Enum power in System.Enum.GetValues(enumType))
            {
                // GetId and GetEnum are found by reflection as public static methods on
                // enumListType. If either is missing, InvokeMember throws rather than the check
                // returning false.
                string strPower = (string)enumListType.InvokeMember("GetId",
                    System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public,
                    null, null, new object[] { power });

                // A null id marks an enum value that deliberately has no catalog device; it is
                // only logged at debug level.
                if (strPower != null)
                {
                    System.Enum powerCheck = (System.Enum)enumListType.InvokeMember("GetEnum",
                        System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public,
                         null, null, new object[] { strPower, true });

                    // The round trip must give back the same enum value. A matched catalog entry
                    // is removed, so that only unmatched devices remain afterwards.
                    if (power.Equals(powerCheck))
                    {
                        if (!hashQuadripoles.ContainsKey(strPower))
                        {
                            ++missInQuadLib;
                            Log.Fatal(typeof(SegmentTopologyIntegrityChecker), "Device is missing in catalog: " + strPower);
                        }
                        else hashQuadripoles.Remove(strPower);
                    }
                    else
                    {
                        ++wrongConvTable;
                        Log.Fatal(typeof(SegmentTopologyIntegrityChecker), "Conversion table is wrong for DeviceID " + strPower +  ": " + powerCheck + "/" + power);
                    }
                }
                else Log.Debug(typeof(SegmentTopologyIntegrityChecker), "Device enum has no catalog entry on purpose: " + power);
            }
            // Example: with enum values A and B and catalog ids A and C, A is removed, B counts as
            // missing, C remains and is logged, and the result is false.
            if(hashQuadripoles.Count > 0 || missInQuadLib > 0 || wrongConvTable > 0)
            {
                foreach (CQuadripoleDevice quad in hashQuadripoles.Values)
                {
                    Log.Fatal(typeof(SegmentTopologyIntegrityChecker), "Device is missing in enumeration: " + quad.Id);
                }
                return false;
            }

            return true;
        }
    }
}
