using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using System.Drawing;

namespace PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService
{
    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
	/// 
    /// Base for subscription parameters (requests and responses for subscription management services)
    /// @remarks concrete classes should implement extra Subscription props like list of source tags, etc.
    /// </summary>
    [Serializable]
	public abstract class GuiBaseSubscriptionRequestResponseBase
		: CustomHashDataServiceParameterBase
    {
		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="GuiBaseSubscriptionRequestResponseBase"/> class.
		/// </summary>
		/// <param name="clientReference">Value of ClientReference for the new struct instance.</param>
		protected GuiBaseSubscriptionRequestResponseBase(int clientReference)
		{
			// Set once; the subclasses rely on it for their hash data.
			this.ClientReference = clientReference;
		}

		#endregion

		#region Fields

		/// <summary>
		/// Caller's reference value; it goes into the hash data of every subclass.
		/// </summary>
		public readonly int ClientReference;

		#endregion

		/// <summary>
		/// The base is not called; ClientReference is the only field this level adds.
		/// </summary>
		protected override void OnGetHashData( ArrayList customHashFields )
		{
			// Subclasses that override this method must call it, or ClientReference drops out of
			// their hash data.
			customHashFields.Add(ClientReference);
		}
    }
}
