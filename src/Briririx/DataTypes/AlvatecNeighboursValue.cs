using System;
using System.Collections;
using AlleLix;
using BrinoLin.BasicDataTypes;

namespace Briririx.DataTypes
{
	/// <summary>
	/// Value of the result of a search for diagnostic gateways (FindNeighbours); null until set.
	/// </summary>
	[Serializable]
	public class AlvatecNeighboursValue : CoDIAValue
	{
		private readonly FindNeighboursStatus _value;

		public AlvatecNeighboursValue()
		{
		}

		public AlvatecNeighboursValue(FindNeighboursStatus value)
		{
			_value = value;
		}

		public FindNeighboursStatus Value
		{
			get { return _value; }
		}

		public override object BoxedValue
		{
			get { return _value; }
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(_value);
		}
	}
}
