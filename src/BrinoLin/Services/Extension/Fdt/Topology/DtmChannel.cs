namespace BrinoLin.Services.Extension.Fdt.Topology
{
    /// <summary>
    /// A communication channel of a DTM in the FDT frame's topology (the parent a device DTM
    /// communicates through): the DTM's system tag (null: the DTM asking) and the frame's channel
    /// object, one of the DTM's channels.
    /// </summary>
    public class DtmChannel
    {
        public DtmChannel()
        {
        }

        public DtmChannel(string systemTag, object fdtChannel)
        {
            SystemTag = systemTag;
            FdtChannel = fdtChannel;
        }

        /// <summary>The system tag of the DTM the channel belongs to.</summary>
        public string SystemTag { get; private set; }

        /// <summary>The channel object of the DTM (e.g. its IFdtCommunication for child DTMs).</summary>
        public object FdtChannel { get; private set; }
    }
}
