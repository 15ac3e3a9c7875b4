using System;
using PrireLin.Services.ProtocolSpecific.FF;

namespace PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF
{
	/// <summary>
	/// The block parameter can be written only while the block's actual mode is one of the given
	/// modes (the FF device refuses the write in any other mode); FFOnlineBlock applies it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class DAWritableInBlockModeAttribute : PrireLin.Frameworks.DataObjects.Framework.DataObjectDecoratorAttributeBase
	{
		private readonly EBlockMode _modes;

		public DAWritableInBlockModeAttribute(EBlockMode modes)
		{
			_modes = modes;
		}

		public EBlockMode Modes
		{
			get { return _modes; }
		}
	}
}
