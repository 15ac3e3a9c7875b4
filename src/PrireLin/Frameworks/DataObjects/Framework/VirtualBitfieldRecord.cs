using System;
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A record over a bit enumeration: one BooleanDataObject a member of the enumeration, named as
	/// the member ("Record.MEMBER"), each decorated with the given attributes; the device value is
	/// the U32 of the set bits.
	/// </summary>
	public class VirtualBitfieldRecord : SimpleRecordDataObjectBase
	{
		private readonly Type _enumType;
		private readonly DataObjectDecoratorAttributeBase[] _bitAttributes;
		private readonly List<KeyValuePair<uint, BooleanDataObject>> _bits = new List<KeyValuePair<uint, BooleanDataObject>>();
		private readonly Dictionary<string, BooleanDataObject> _bitsByName = new Dictionary<string, BooleanDataObject>();

		public VirtualBitfieldRecord(Type enumType, params DataObjectDecoratorAttributeBase[] bitAttributes)
		{
			_enumType = enumType;
			_bitAttributes = bitAttributes;
			foreach (string name in Enum.GetNames(enumType))
			{
				uint mask = Convert.ToUInt32(Enum.Parse(enumType, name));
				if (mask != 0)
				{
					BooleanDataObject bit = new BooleanDataObject();
					_bits.Add(new KeyValuePair<uint, BooleanDataObject>(mask, bit));
					_bitsByName[name] = bit;
				}
			}
		}

		/// <summary>
		/// The bits in the order of the enumeration's members (lowest first for a plain bit list).
		/// </summary>
		public BooleanDataObject[] BitfieldBits
		{
			get { return _bits.ConvertAll(bit => bit.Value).ToArray(); }
		}

		public override CoDIAValue RecordDeviceValue
		{
			get
			{
				uint value = 0;
				foreach (KeyValuePair<uint, BooleanDataObject> bit in _bits)
				{
					if (bit.Value.Value)
					{
						value |= bit.Key;
					}
				}
				return new U32Value(value);
			}
			set
			{
				uint bits = ((U32Value)value).Value;
				foreach (KeyValuePair<uint, BooleanDataObject> bit in _bits)
				{
					bit.Value.DeviceValue = new BooleanValue((bits & bit.Key) == bit.Key);
				}
			}
		}

		/// <summary>
		/// A bit by its enumeration member's name, else what the record finds at the path.
		/// </summary>
		public override object FindDataObject(string path)
		{
			BooleanDataObject bit;
			return _bitsByName.TryGetValue(path, out bit) ? bit : base.FindDataObject(path);
		}

		protected override void OnDecorated()
		{
			base.OnDecorated();
			foreach (KeyValuePair<string, BooleanDataObject> bit in _bitsByName)
			{
				bit.Value.Parent = this;
				bit.Value.Decorate(Name + "." + bit.Key, _bitAttributes);
				bit.Value.Changed += delegate { OnChanged(); };
			}
		}
	}
}
