/*
 * Holds the addressing fields shared by Profinet requests (api, slot, subslot and index) on top of
 * the base transaction request's reference and may-fail flag. All four are readonly and set only
 * by the constructor.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Services.Application.Communication.TransactionManagementService;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
	/// <summary>
	/// Profinet request base class
	/// </summary>
	[Serializable]
	public abstract class ProfinetRequest : TransactionRequestBase
	{
        public readonly uint Api;
        public readonly ushort Slot;
        public readonly ushort Subslot;
        public readonly ushort Index;

        protected ProfinetRequest(uint reference, bool mayFail,
            uint api, ushort slot, ushort subslot, ushort index)
            : base(reference, mayFail)
		{
            Api = api;
            Slot = slot;
            Subslot = subslot;
            Index = index;
		}

        public override string ToString()
        {
            // Api is not included in this text, although it is part of the hash data.
            return base.ToString() + " Slot: " + Slot + " Subslot: " + Subslot + " Index: " + Index;
        }

        /// <summary>
        /// The base fields are added first, then these four in a fixed order. Subclasses extend the
        /// list by calling this method before adding their own fields.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            customHashFields.Add(Api);
            customHashFields.Add(Slot);
            customHashFields.Add(Subslot);
            customHashFields.Add(Index);
        }
	}
}
