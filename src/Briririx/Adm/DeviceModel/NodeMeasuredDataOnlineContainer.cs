/*
 * Abstract base for node measured data containers that holds the noise and jitter level
 * containers; the protected constructor leaves creation to derived classes.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Node measured data.
    /// </summary>
    public abstract class NodeMeasuredDataOnlineContainer :
		DataObjectContainerBase
	{
		#region Public Properties

		public DmaNodeOnline_NOISE_LEVEL NOISE_LEVEL;
		public DmaNodeOnline_JITTER_LEVEL JITTER_LEVEL;

		#endregion


		#region Constructor, Destructor and Initialization / Signal Handlers


        protected NodeMeasuredDataOnlineContainer() { }

		#endregion
    }
}
