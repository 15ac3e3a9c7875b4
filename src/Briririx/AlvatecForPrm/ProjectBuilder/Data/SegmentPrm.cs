/*
 * Extends Segment with PrmId, a number derived from the segment's address (1 to 4) and its ADM's
 * PRM id, with contract checks on input and result.
 */
using Briririx.Shared.Gui.ProjectBuilder.Data;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.AlvatecForPrm.ProjectBuilder.Data
{
    // The class, not the root namespace of the same name (one assembly holds both here).
    using Adm = Briririx.Shared.Gui.ProjectBuilder.Data.Adm;
	public class SegmentPrm : Segment
	{
		internal SegmentPrm(Adm Parent)
			:base(Parent)
		{
		}
		internal SegmentPrm(Adm Parent, string TagName, int Address)
			:base(Parent, TagName, Address)
		{
		}

		public int PrmId
		{
			get
			{
				int n = Address;
				DbC.Require(this, n > 0, "Segment Address shall be >= 1, but is " + n);
				DbC.Require(this, n < 5, "Segment Address shall be <= 4, but is " + n);

				// Each address adds a block of 1000: address 2 with ADM PrmId 7 gives 1007. The
				// Ensure checks pass only if the sum falls between 1000 and 4999.
				n = (n - 1) * 1000 + (ADM as AdmPrm).PrmId;

				DbC.Ensure(this, n >= 1000, "Prm ID shall be >= 1000, but is " + n);
				DbC.Ensure(this, n < 5000, "Prm ID shall be < 5000, but is " + n);

				return n;
			}
		}
	}
}
