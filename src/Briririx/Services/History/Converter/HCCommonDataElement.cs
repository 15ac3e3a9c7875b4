/*
 * Abstract base for an export column element that has a name and a tag, with the tag defaulting to
 * the name. Subclasses report how many columns they produce and write one element's values into
 * text using a separator.
 */
using System;
using Briririx.Services.History.Reader;

namespace Briririx.Services.History.Converter
{
	public abstract class HCCommonDataElement
	{
		protected string name = null;
		protected string tag = null;

		protected HCCommonDataElement ( string _name )
		{
			name = _name;
			tag = _name;
		}

		protected HCCommonDataElement ( string _name, string _tag )
		{
			name = _name;
			tag = _tag;
		}

		public virtual string getTag ()
		{
			return tag;
		}

		public virtual string getName ()
		{
			return name;
		}

		public abstract uint getLength ();
		public abstract String addValuesToStream ( HCContext ctx, String seperator, HRDataElement element );
	}
}
