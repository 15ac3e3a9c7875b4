using System;

namespace PrireLin.Frameworks.DataObjects.Communication
{
	/// <summary>
	/// What the explicit data object communication tells of its work with the device.
	/// </summary>
	public class CommunicationEventArgs : EventArgs
	{
	}
}
