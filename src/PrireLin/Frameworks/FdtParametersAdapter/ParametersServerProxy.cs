using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.FdtParametersAdapter.ChannelParameters;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
    /// <summary>
    /// The parameters servers of a DTM's channels, by channel name: the frame's channel parameter
    /// requests go to the server registered for the channel.
    /// </summary>
    public class ParametersServerProxy
    {
        private readonly Dictionary<string, BasicChannelParametersServer> _channelServers = new Dictionary<string, BasicChannelParametersServer>();

        public void RegisterChannelParametersServer(string channelName, BasicChannelParametersServer server)
        {
            DbC.RequireParameterNotNull(this, server);
            DbC.Require(this, !_channelServers.ContainsKey(channelName), "Channel parameters server registered twice: " + channelName);
            _channelServers.Add(channelName, server);
        }

        /// <summary>
        /// The server of the channel, null where none is registered for it.
        /// </summary>
        public BasicChannelParametersServer GetChannelParametersServer(string channelName)
        {
            BasicChannelParametersServer server;
            _channelServers.TryGetValue(channelName, out server);
            return server;
        }

        public IEnumerable<string> ChannelNames
        {
            get { return _channelServers.Keys; }
        }
    }
}
