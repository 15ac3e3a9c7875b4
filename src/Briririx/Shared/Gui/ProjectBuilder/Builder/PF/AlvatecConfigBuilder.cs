namespace Briririx.Shared.Gui.ProjectBuilder.Builder.PF
{
    using Briririx.Shared.Gui.ProjectBuilder.Data;
    using BrinoLin.Infrastructure.Localization;
    using global::AlleLix;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// Represents a config.xml file builder for the Multiplexer.
    /// </summary>
    public class AlvatecConfigBuilder : BuilderBase
    {
        #region Interface

        private const string ALVATEC_CONFIG_FILENAME = "Config.xml";
        private readonly ConfigType _configType;

        /// <summary>
        /// Initializes a new instance of <b>AlvatecConfigBuilder</b> associated with the specified <i>Alvatec</i>.
        /// </summary>
        /// <param name="alvatec">The <i>Alvatec</i> instance associated with this <b>AlvatecConfigBuilder</b> instance.</param>
        /// <param name="resourceManager">The <i>ResourceManager</i> instance.</param>
        public AlvatecConfigBuilder(ALVATEC alvatec, IResourceManager resourceManager)
            : this(alvatec, resourceManager, default(ConfigType))
        {
        }

        /// <summary>
        /// Initializes a new instance of <b>AlvatecConfigBuilder</b> associated with the specified <i>Alvatec</i>.
        /// </summary>
        /// <param name="alvatec">The <i>Alvatec</i> instance associated with this <b>AlvatecConfigBuilder</b> instance.</param>
        /// <param name="resourceManager">The <i>ResourceManager</i> instance.</param>
        /// <param name="configType">The type of the file. See <see cref="AlleLix.ConfigType"/> for details.</param>
        public AlvatecConfigBuilder(ALVATEC alvatec, IResourceManager resourceManager, ConfigType configType)
            : base(alvatec, resourceManager, ALVATEC_CONFIG_FILENAME)
        {
            _configType = configType;
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Executes the builder this method is overridden in a derived class.
        /// </summary>
        /// <param name="outputFolder">The foldername that is used for output.</param>
        public override void Execute(string outputFolder)
        {
            ALVATECConfig config = GetALVATECConfig(ALVATEC);
            TopologyConverter.CreateALVATECFile(config, Path.Combine(outputFolder, Filename));
        }

        public override bool CheckFileExists(string outputFolder)
        {
            // Only the unprefixed Filename is checked here, so a file written under any machine
            // prefix is not found by this check.
            bool result = File.Exists(Path.Combine(outputFolder, Filename)); //Do not use PrefixedFilename
            return result;
        }

        /// <summary>
        /// Gets or sets the filename of the output file.
        /// </summary>
        [Description("Filename of the ALVATEC Configuration filename. The filename always get the prefix of the machine where to install.")]
        [DefaultValue(ALVATEC_CONFIG_FILENAME)]
        [Browsable(true)]
        [Category("Output")]
        public override string Filename
        {
            get { return filename; }
            set { filename = value; }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Builds the export model as a direct copy of the tree: one ConfigPort per port, one
        /// DmaHandle per module, in collection order.
        /// </summary>
        private ALVATECConfig GetALVATECConfig(ALVATEC alvatec)
        {
            ConfigPort[] ports = new ConfigPort[alvatec.Ports.Length];
            int nPort = 0;
            foreach (Port port in alvatec.Ports)
            {
                DmaHandle[] dmaConfigurations = new DmaHandle[port.DMAs.Length];
                int nDma = 0;
                foreach (Adm dma in port.DMAs)
                {
                    string[] segments = new string[dma.Segments.Length];
                    // Always four slots, one per segment address 1 to 4. A segment with no device
                    // tags leaves its slot null, so DmaHandle gets null rather than an empty
                    // array.
                    Node[][] nodes = new Node[4][];

                    // If a module ever holds more than four segments, nodes[4] throws
                    // IndexOutOfRangeException.
                    for (int n = 0; n < segments.Length; n++)
                    {
                        segments[n] = dma.Segments[n].TagName;
                        if (dma.Segments[n].DeviceTags.Length > 0)
                        {
                            nodes[n] = new Node[dma.Segments[n].DeviceTags.Length];
                            for (int deviceIndex = 0; deviceIndex < nodes[n].Length; deviceIndex++)
                            {
                                DeviceTag deviceTag = dma.Segments[n].DeviceTags[deviceIndex];
                                // Address is truncated to a byte, so a value above 255 wraps
                                // silently; for example, 300 becomes 44.
                                nodes[n][deviceIndex] = new Node(
                                    (byte)deviceTag.Address,
                                    deviceTag.TagName,
                                    deviceTag.FFDeviceInfo,
                                    (uint)deviceTag.DeviceStatus);
                            }
                        }
                    }
                    // The module address is also cast to byte, although Adm allows addresses up to
                    // 247, which fits.
                    dmaConfigurations[nDma] = new DmaHandle((byte)dma.Address, dma.TagName, segments, nodes[0], nodes[1], nodes[2], nodes[3]);
                    nDma++;
                }
                ports[nPort] = new ConfigPort(
                    new PortHandle(port.Address.CombinedAddress, port.TagName),
                    dmaConfigurations
                );
                nPort++;
            }
            // The 1 is passed as is to ALVATECConfig; its meaning is defined there.
            return new ALVATECConfig(alvatec.TagName, 1, _configType, ports);
        }
        #endregion
    }
}
