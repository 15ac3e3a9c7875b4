using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Security.Permissions;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Remoting;

namespace BrinoLin.Services.Infrastructure.Base.ServiceProvider
{
    /// <summary>
    /// Interface for application specific information that has to be passed to a service provider during communication port initialization.
    /// </summary>
    [Serializable]
    public abstract class PortInitializationData : BasicDataTypes.CustomHashDataServiceParameterBase
    {
      /// <summary>
      /// Creates a new instance.
      /// </summary>
        protected PortInitializationData()
        {
        }
    }

    /// <summary>
    /// Application specific information which has to be passed to a service provider during communication port initialization.
    /// </summary>
    [Serializable]
    public class ControlPortInitializationData : PortInitializationData
    {
        /// <summary>
        /// Instance of System.Windows.Forms.Control which has to be passed to the service provider.
        /// </summary>
        public readonly System.Windows.Forms.Control Control;

        /// <summary>
        /// May be null, as the constructor documentation states.
        /// </summary>
        public readonly string RemotingChannelUri;

        public readonly string ProviderModuleName;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="control">Instance of a System.Windows.Forms.Control.</param>
        /// <param name="providerModuleName">Name of a service provider module.</param>
        /// <param name="remotingChanelUri">Remoting chanel uri for divisible ports. Can be null!</param>
        public ControlPortInitializationData(System.Windows.Forms.Control control, string providerModuleName, string remotingChanelUri)
        {
            // Control and module name are required. The module name also must not be empty, while
            // the channel uri may be null.
            DbC.RequireParameterNotNull(this, control);
            DbC.RequireParameterNotNull(this, providerModuleName);
            DbC.Require(this, providerModuleName != String.Empty, "Parameter cannot be empty.");
            this.Control = control;
            this.RemotingChannelUri = remotingChanelUri;
            this.ProviderModuleName = providerModuleName;
        }

        protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
        {
            // The Control is not part of the hash, so two instances differing only by control hash
            // equally.
            customHashFields.Add(this.RemotingChannelUri);
            customHashFields.Add(this.ProviderModuleName);
        }
    }
}
