/*
 * Stands for one half of an FIM8FB block. The parser builds two instances, with sections 0 and 1,
 * from the same XML node. The section offsets the proposed ADM address, adds a letter suffix to
 * the block name, and is saved as a Section attribute.
 */
using System.Xml;
using System.Globalization;

using BrinoLin.Infrastructure.Logging;


namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell
{
	public class FIM8FBhalf : FIMbase
	{
		public new const string SERIALIZETYPE = "FIM8FBhalf";

		private uint _section;

		public FIM8FBhalf(XmlNode node, XmlNamespaceManager nsmgr, uint half)
            : base(node, nsmgr)
        {
			_section = half;
		}

		protected FIM8FBhalf()
			: base()
		{
		}

		public override string SerializeType
		{
			get { return SERIALIZETYPE; }
		}

		public uint Section
		{
			get { return _section; }
		}

		public override bool GetProposedADMAddress(out int admAddress)
		{
			int baseAddress;
			
			if (base.GetProposedADMAddress(out baseAddress))
			{
				// Example: a base address of 10 gives 10 for section 0 and 11 for section 1. On
				// failure the base value passes through with false.
				admAddress = baseAddress + (int)_section;
				return true;
			}
			else
			{
				admAddress = baseAddress;
				return false;
			}
		}

		public override string BlockName
		{
			get
			{
				// 65 is the character code of 'A', so section 0 gives the suffix _A and section 1
				// gives _B.
				uint ascii = 65 + _section;
				return base.BlockName + "_" + (char)ascii;
			}
		}

		/// <summary>
		/// The parameterless constructor leaves _section at 0 until the Section attribute is read
		/// in DeserializeData.
		/// </summary>
		public static FIM8FBhalf Deserialize(XmlNode node)
		{
			FIM8FBhalf newObj = new FIM8FBhalf();
			newObj.DeserializeChildren(node, newObj);
			return newObj;
		}

		internal override void DeserializeData(XmlNode root)
		{
			base.DeserializeData(root);
			XmlNode rrObj = root.Attributes.GetNamedItem("Section");
			// The value is read as a 16-bit number and widened to uint, so XmlConvert throws on
			// text outside 0 to 65535.
			_section =  XmlConvert.ToUInt16(rrObj.Value);
			
		}

		internal override void SerializeData(XmlNode root)
		{
			base.SerializeData(root);
			XmlAttribute rr = root.OwnerDocument.CreateAttribute("Section");
			rr.Value = _section.ToString(CultureInfo.InvariantCulture);
			root.Attributes.Append(rr);
		}
	}
}
