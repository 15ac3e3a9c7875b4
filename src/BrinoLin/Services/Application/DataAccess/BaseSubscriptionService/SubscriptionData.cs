/*
 * A data container that also records whether the value and the flags changed, and folds both flags
 * into its hash data and its text form.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;

namespace BrinoLin.Services.Application.DataAccess.BaseSubscriptionService
{
	[Serializable]
	public class SubscriptionData : DataContainer
	{
		public readonly bool ValueChanged;
		public readonly bool FlagsChanged;
		public SubscriptionData(
            IBasicDataObjectFlagsValue flags, 
            int clientReference,
			CoDIAValue value,
			bool valueChanged,
			bool flagsChanged,
			string name) : base(flags, clientReference, value, name)
		{
			this.ValueChanged = valueChanged;
			this.FlagsChanged = flagsChanged;
		}

		/// <summary>
		/// The two flags are added before the base fields, so containers that differ only in these
		/// flags produce different hash data.
		/// </summary>
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(ValueChanged);
			customHashFields.Add(FlagsChanged);
			
			base.OnGetHashData (customHashFields);
		}

		public override string ToString()
		{
			return base.ToString() + " FlagsChanged: " + FlagsChanged + " ValueChanged: " + ValueChanged;
		}
    }

}
