using System.Collections.Generic;
using System.Reflection;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// An FF block as read from the device: the standard parameters and the block error; the
	/// parameters marked [DAWritableInBlockMode] (in the block's containers and records) are
	/// writable only while MODE_BLK.ACTUAL holds one of their modes.
	/// </summary>
	public class FFOnlineBlock : FFOfflineBlock
	{
		[DeviceParameter("BLOCK_ERR")]
		[NoConstraints]
		public GenericNonExtendableBitEnumerationDataObject<EBlockError> BLOCK_ERR;

		private readonly List<KeyValuePair<DataObjectBase, uint>> _modeDependent = new List<KeyValuePair<DataObjectBase, uint>>();

		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			_modeDependent.Clear();
			Collect(this);
			MODE_BLK.ACTUAL.Changed += delegate { ApplyBlockMode(); };
			ApplyBlockMode();
		}

		private void ApplyBlockMode()
		{
			uint actual = MODE_BLK.ACTUAL.Value;
			foreach (KeyValuePair<DataObjectBase, uint> entry in _modeDependent)
			{
				entry.Key.IsDAWritable = (actual & entry.Value) != 0;
			}
		}

		/// <summary>
		/// Finds the data objects of the block (fields of its containers and members of its records)
		/// that carry DAWritableInBlockMode on their field or through ApplyTo of their class.
		/// </summary>
		private void Collect(object owner)
		{
			foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object child = field.GetValue(owner);
				DataObjectContainerBase container = child as DataObjectContainerBase;
				if (container != null && container.Parent == owner)
				{
					Collect(container);
					continue;
				}
				DataObjectBase dataObject = child as DataObjectBase;
				if (dataObject == null)
				{
					continue;
				}
				DAWritableInBlockModeAttribute attribute = (DAWritableInBlockModeAttribute)System.Attribute.GetCustomAttribute(field, typeof(DAWritableInBlockModeAttribute));
				foreach (ApplyToAttribute applyTo in owner.GetType().GetCustomAttributes(typeof(ApplyToAttribute), true))
				{
					if (applyTo.MemberName == field.Name && applyTo.AttributeType == typeof(DAWritableInBlockModeAttribute))
					{
						attribute = (DAWritableInBlockModeAttribute)applyTo.CreateAttribute();
					}
				}
				if (attribute != null)
				{
					_modeDependent.Add(new KeyValuePair<DataObjectBase, uint>(dataObject, (uint)attribute.Modes));
				}
				if (dataObject is SimpleRecordDataObjectBase)
				{
					Collect(dataObject);
				}
			}
		}
	}
}
