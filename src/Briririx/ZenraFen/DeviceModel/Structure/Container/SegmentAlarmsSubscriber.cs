/*
 * Keeps the container's H1_SEGMENT_ALARMS refresh request in step with a set of dependency
 * objects. It asks for a refresh when at least one dependency has refresh enabled, and withdraws
 * the request once none do. A flag records whether a request is outstanding, so RefreshDesired and
 * NoRefreshDesired are each called only on a transition.
 */
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    public class SegmentAlarmsSubscriber : ISyncSubscriber
    {
        private readonly TBAdmSegmentOnlineContainer _container;
        /// <summary>
        /// True between a RefreshDesired call and the next NoRefreshDesired call; it starts false,
        /// so a NoRefreshDesired notification before any request does nothing.
        /// </summary>
        private bool _segmentAlarmsRefreshDesired = false;
        private readonly IDataObjectBase[] _segmentAlarmsDependecies;
        public SegmentAlarmsSubscriber(TBAdmSegmentOnlineContainer container, IDataObjectBase[] segmentAlarmsDependecies)
        {
            _container = container;
            _segmentAlarmsDependecies = segmentAlarmsDependecies;
        }
        
        #region ISyncSubscriber Members

        /// <summary>
        /// Only the RefreshDesired and NoRefreshDesired reasons are handled; any other reason
        /// leaves the state unchanged.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (reason.RefreshDesired)
            {
                // Starts false, so an empty dependency array never triggers a request.
                bool refrEnabled = false;
                foreach (IDataObjectBase dependency in _segmentAlarmsDependecies)
                {
                    refrEnabled |= dependency.RefreshEnabled;
                    // Stops at the first dependency with refresh enabled, since the OR cannot
                    // become false again.
                    if (refrEnabled)
                    {
                        break;
                    }
                }
                // The flag check stops a second RefreshDesired call while one is already
                // outstanding.
                if (refrEnabled && !_segmentAlarmsRefreshDesired)
                {
                    _segmentAlarmsRefreshDesired = true;
                    _container.H1_SEGMENT_ALARMS.RefreshDesired();
                }
            }
            else if (reason.NoRefreshDesired)
            {
                // Starts true, so an empty dependency array counts as no refresh needed and
                // withdraws an outstanding request.
                bool noRefresh = true;
                foreach (IDataObjectBase dependency in _segmentAlarmsDependecies)
                {
                    noRefresh &= !dependency.RefreshEnabled;
                    // Stops at the first dependency that still has refresh enabled; the request is
                    // then kept.
                    if (!noRefresh)
                    {
                        break;
                    }
                }
                if (noRefresh && _segmentAlarmsRefreshDesired)
                {
                    _segmentAlarmsRefreshDesired = false;
                    _container.H1_SEGMENT_ALARMS.NoRefreshDesired();
                }
            }
        }

        #endregion
    }
}
