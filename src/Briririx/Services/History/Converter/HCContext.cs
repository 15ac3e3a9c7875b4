/*
 * Groups five reader objects (info, entry, system, segment, node) into one value that is passed to
 * addValuesToStream. Each field is public and may be null.
 */
using Briririx.Services.History.Reader;

namespace Briririx.Services.History.Converter
{
	public class HCContext
	{
		public HRInfo info = null;
		public HREntry entry = null;
		public HRSystem system = null;
		public HRSegment segment = null;
		public HRNode node = null;

		public HCContext ( HRInfo _info, HREntry _entry, HRSystem _system, HRSegment _segment, HRNode _node )
		{
			info = _info;
			entry = _entry;
			system = _system;
			segment = _segment;
			node = _node;
		}
	}
}
