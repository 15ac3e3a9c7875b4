using System;
using Briririx.Services.History.Reader;

namespace Briririx.Services.History.Converter
{
	public class HCComplexDataElement : HCCommonDataElement
	{
		public Mask mask;

		/// <summary>
		/// Flags choose which of the Act, Min and Max values become columns. ALL is 7 and MIN_MAX
		/// is 6.
		/// </summary>
		[Flags] public enum Mask
		{
			ACT = 1,
			MIN = 2,
			MAX = 4,
			ALL = 1 | 2 | 4,
			MIN_MAX = 2 | 4,
			/// <summary>No column: the element is listed but not exported.</summary>
			Skip = 0,
			/// <summary>The actual value alone.</summary>
			Value = ACT,
			/// <summary>The actual value alone; the unit stands in the column name.</summary>
			Unit_Value = ACT,
			/// <summary>The actual value alone, for a date element whose date is all that is read.</summary>
			ONLY_DATE = ACT,
			/// <summary>The column of the ADM list: the actual value.</summary>
			Admlist = ACT,
			/// <summary>The columns of the ADM list and of the ADM info: the actual value, then minimum and maximum.</summary>
			AdmlistAdmInfo = ALL
	}

		public HCComplexDataElement ( String _name, Mask _mask )
			: base ( _name )
		{
			mask = _mask;
		}

		public HCComplexDataElement ( String _name, String _tag, Mask _mask )
			: base ( _name, _tag )
		{
			mask = _mask;
		}

		/// <summary>
		/// Headers come out in the fixed order ACT, MIN, MAX, each followed by the separator. This
		/// is the same order addValuesToStream uses, so headers and values line up.
		/// </summary>
		public virtual String addTagsToStream ( String seperator )
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder ();

			if ( ( mask & Mask.ACT ) != 0 ) ret.Append ( getTag () + ":ACT" + seperator );
			if ( ( mask & Mask.MIN ) != 0 ) ret.Append ( getTag () + ":MIN" + seperator );
			if ( ( mask & Mask.MAX ) != 0 ) ret.Append ( getTag () + ":MAX" + seperator );

			return ( ret.ToString () );
		}


		public override String addValuesToStream ( HCContext ctx, String seperator, HRDataElement element )
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder ();

			// The element is expected to be an HRComplexDataElement. Its values are written in the
			// same ACT, MIN, MAX order as the tags.
			HRComplexDataElement e = ( element as HRComplexDataElement );

			if ( ( mask & Mask.ACT ) != 0 )
			{
				ret.Append ( e.Act );
				ret.Append ( seperator );
			}

			if ( ( mask & Mask.MIN ) != 0 )
			{
				ret.Append ( e.Min );
				ret.Append ( seperator );
			}

			if ( ( mask & Mask.MAX ) != 0 )
			{
				ret.Append ( e.Max );
				ret.Append ( seperator );
			}

			return ( ret.ToString () );
		}


		/// <summary>
		/// Counts the set flags, so MIN_MAX gives 2. This equals the number of values
		/// addValuesToStream writes per element.
		/// </summary>
		public override uint getLength ()
		{
			uint l = 0;

			if ( ( mask & Mask.ACT ) != 0 ) l++;
			if ( ( mask & Mask.MIN ) != 0 ) l++;
			if ( ( mask & Mask.MAX ) != 0 ) l++;

			return ( l );
		}
	}
}
