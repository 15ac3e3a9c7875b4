/*
 * Wraps a FindNeighboursStatus in a reference data object. The status sits inside an
 * AlvatecNeighboursValue held as the object's VariantValue. Each instance reports one shared
 * template, created on first use, whose parent is the DataObjectBase template.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

using AlleLix;
using Briririx.DataTypes;

namespace Briririx.Alvatec.DeviceModel.DataObjects
{
	/// <summary>
	/// Summary description for AlvatecNeighboursObject.
	/// </summary>
	public class AlvatecNeighboursObject: ReferenceObject
	{
		public AlvatecNeighboursObject()
		{
			_value = new AlvatecNeighboursValue();
		}


		override public DataObjectTemplate StaticTemplate
		{
			get
			{
				return GetStaticTemplate;
			}
		}

		#region Accessors

		public static DataObjectTemplate GetStaticTemplate
		{
			get
			{
				return Template.Instance();
			}
		}


		public FindNeighboursStatus Value
		{
			get
			{
				return (VariantValue as AlvatecNeighboursValue).Value;
			}
			set
			{
				// Setting swaps in a new AlvatecNeighboursValue instead of changing the one
				// already held.
				VariantValue = new AlvatecNeighboursValue(value);
			}
		}

		#endregion

		#region StaticTemplateBase

		/// <summary>
		/// One shared template per process. Its default attribute is a fresh AlvatecNeighboursObject.
		/// </summary>
		private class Template : DataObjectTemplate
		{
			private static Template _instance;

			private Template()
			{
				Parent = DataObjectBase.GetStaticTemplate;
				Name = "AlvatecNeighboursObjectStaticTemplate";
				AddAttribute("Default",  new AlvatecNeighboursObject());
			}


			public static DataObjectTemplate Instance()
			{
				// Built on the first call and returned unchanged after that; building it creates
				// one AlvatecNeighboursObject as the Default attribute.
				if (_instance == null)
					_instance = new Template();
				return _instance;
			}
		}

		#endregion
	}
}
