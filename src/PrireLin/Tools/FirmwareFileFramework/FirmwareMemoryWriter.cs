// ReSharper disable CheckNamespace

namespace PrireLin.Tools.FirmwareFileFramework {
    using System.IO;



    /// <summary>
    /// A FirmwareWriter into memory, used to build a part of the image whose length must be known
    /// before it is written to the parent writer.
    /// </summary>
    public class FirmwareMemoryWriter : FirmwareWriter {
        public FirmwareMemoryWriter(uint imageVersion, IndirectionResolver indirectionResolver)
            : base(new MemoryStream(), imageVersion, indirectionResolver) {
        }


        public void WriteTo(Stream stream) { ((MemoryStream)this.BaseStream).WriteTo(stream); }
    }
}
