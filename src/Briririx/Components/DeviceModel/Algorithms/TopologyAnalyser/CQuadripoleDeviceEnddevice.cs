/*
 * Builds an end-device element of the topology model from its XML node and requires an
 * AC_Resistance parameter there. For a given frequency parameter it produces the end-device
 * quadripole from that resistance.
 */
using System.Xml;
using Briririx.Services.CommonLibrary.SegmentChecker;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
    /// <summary>
    /// Spezielles Subnetzobjekt für einen Endeinrichtung (Ms, IP, MBP, ...).
    /// </summary>
    public class CQuadripoleDeviceEndDevice : CQuadripoleDevice
    {
        public readonly CQuadripoleDeviceParameter Resistance;

        public CQuadripoleDeviceEndDevice(XmlNode node)
            : base(node, DeviceType.EndDevice)
        {
            // Get mandatory xml node for end devices
            XmlNode devResistance = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Resistance");
            // An XML node without AC_Resistance fails this contract check before any parameter is
            // built.
            BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, devResistance);

            Resistance = new CQuadripoleDeviceParameter(devResistance);
        }

        public override CQuadripole Quadripole(ref CFreqParam f)
        {
            double a_R_Ssys = Resistance.Value;
            // The resistance value and the frequency parameter, passed by reference, determine the
            // end-device quadripole.
            return CQuadripole.QuadEndDevice(ref f, a_R_Ssys);
        }
    }
}
