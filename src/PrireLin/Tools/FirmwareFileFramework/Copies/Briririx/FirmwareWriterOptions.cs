/*
 * Holds two writer switches, OmitImageHeader and DissolveStringIndirections; each is false until
 * it is set.
 */
namespace PrireLin.Tools.FirmwareFileFramework {
    public class FirmwareWriterOptions {
        public bool OmitImageHeader {
            get;
            set;
        }

        public bool DissolveStringIndirections {
            get;
            set;
        }


        public FirmwareWriterOptions() {
            this.OmitImageHeader = false;
            this.DissolveStringIndirections = false;
        }
    }
}
