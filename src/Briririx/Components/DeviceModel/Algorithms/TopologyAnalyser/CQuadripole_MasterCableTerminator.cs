/*
 * Models a bus master and a terminator as quadripole devices built from an XML catalog node. Each
 * constructor reads its AC parameter nodes and requires each one to be present. Quadripole then
 * passes the parameter values, together with the frequency parameter, to the matching CQuadripole
 * factory method.
 */
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Services.CommonLibrary.SegmentChecker;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
    public class CQuadripoleDeviceMaster : CQuadripoleDevice
    {
        public readonly CQuadripoleDeviceParameter Resistance;

        public CQuadripoleDeviceMaster(XmlNode node)
            : base(node, DeviceType.Master)
        {
            XmlNode nodeResistance = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Resistance");
            // Fails the contract if the catalog node lacks an AC_Resistance parameter.
            DbC.RequireMemberNotNull(this, nodeResistance);
            Resistance = new CQuadripoleDeviceParameter(nodeResistance);
        }

        public override CQuadripole Quadripole(
            ref CFreqParam f)
        {
            // The frequency parameter is passed by reference straight through to QuadMaster,
            // together with the resistance value.
            return CQuadripole.QuadMaster(ref f, Resistance.Value);
        }
    }

    public class CQuadripoleDeviceTerminator : CQuadripoleDevice
    {
        public readonly CQuadripoleDeviceParameter Resistance;
        public readonly CQuadripoleDeviceParameter Capacity;

        public CQuadripoleDeviceTerminator(XmlNode node)
            : base(node, DeviceType.Terminator)
        {
            XmlNode nodeResistance = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Resistance");
            DbC.RequireMemberNotNull(this, nodeResistance);
            Resistance = new CQuadripoleDeviceParameter(nodeResistance);
            // The terminator needs both AC_Resistance and AC_Capacity; if either is missing,
            // construction fails.
            XmlNode nodeCapacity = PFSegPlanLoader.GetDeviceParameterNode(node, "AC_Capacity");
            DbC.RequireMemberNotNull(this, nodeCapacity);
            Capacity = new CQuadripoleDeviceParameter(nodeCapacity);
        }

        public override CQuadripole Quadripole( ref CFreqParam f)
        {
            // Resistance and capacity values are passed to QuadTerminator in that order, with the
            // frequency parameter by reference.
            return CQuadripole.QuadTerminator(ref f, Resistance.Value, Capacity.Value);
        }
    }
}
