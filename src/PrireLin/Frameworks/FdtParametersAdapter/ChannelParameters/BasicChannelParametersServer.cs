using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;

namespace PrireLin.Frameworks.FdtParametersAdapter.ChannelParameters
{
    /// <summary>
    /// Parameters of a channel that has only its tag: the tag is the dataset's data object, so
    /// what the frame sets is kept with the dataset.
    /// </summary>
    public class BasicChannelParametersServer
    {
        private readonly StringDataObject _channelTag;

        public BasicChannelParametersServer(StringDataObject channelTag)
        {
            DbC.RequireParameterNotNull(this, channelTag);
            _channelTag = channelTag;
        }

        public string ChannelTag
        {
            get { return _channelTag.Value; }
            set { _channelTag.Value = value; }
        }
    }
}
