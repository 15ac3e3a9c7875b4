using System;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
    /// <summary>
    /// Stellt ein Verbindungskabel mit einstellbarer Länge dar.
    /// </summary>
    public class CQuadCable : CQuadNode
    {
        public CQuadCable()
            : base()
        {
            
        }

        public CQuadCable(String name, CQuadripole quad)
            : base(name, quad)
        {
            // Prefixes "C" to the name the base constructor set.
            _name = "C" + name;
        }
    }
}
