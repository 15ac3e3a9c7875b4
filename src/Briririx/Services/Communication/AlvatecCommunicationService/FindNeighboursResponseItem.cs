/*
 * Carries the FindNeighboursStatus returned for a FindNeighboursRequestItem; the readonly field is
 * set once, in the constructor.
 */
using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to a FindNeighboursRequestItem.
	/// </summary>
	[Serializable()]
	public class FindNeighboursResponseItem : AlvatecResponseBase
	{
		public readonly FindNeighboursStatus Result;

		public FindNeighboursResponseItem(FindNeighboursStatus result)
		{
			Result = result;
		}
	}
}
