/*
 * Holds the Firmware.SerializeBinary switches for leaving out the signature and dissolving string
 * indirections; both default to false.
 */
namespace PrireLin.Tools.FirmwareFileFramework
{
    public class FirmwareWriterOptions
    {
		public bool OmitImageHeader
		{
			get;
			set;
		}

		public bool DissolveStringIndirections
		{
			get;
			set;
		}

		public FirmwareWriterOptions()
        {
			this.OmitImageHeader = false;
			this.DissolveStringIndirections = false;
        }
    }
}
