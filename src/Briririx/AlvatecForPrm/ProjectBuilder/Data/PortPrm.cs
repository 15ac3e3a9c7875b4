using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Data
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using ALVATEC = Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;
    using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;
    public class PortPrm : Port
    {
        public PortPrm(ALVATEC parent, string tag, PortAddress address) : base(parent, tag, address)
        {

        }

        public PortPrm(ALVATEC parent, bool createTagAndAddress) : base(parent, createTagAndAddress)
        {

        }


        /// <summary>
        /// ADMs the base Port creates are AdmPrm, which RemoveFromDmaSegment casts them to.
        /// </summary>
        protected override Adm CreateAdm(Port port)
        {
            return new AdmPrm(port);
        }
    }
}
