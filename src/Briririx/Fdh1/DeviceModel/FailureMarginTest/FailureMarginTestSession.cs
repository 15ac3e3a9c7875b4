/*
 * Session that adds failure-margin testing to the online system session; activating it also
 * activates the failure-margin test container with the same port and this session.
 */
using System.Windows;
using Briririx.DataTypes;
using Briririx.Fdh1.DeviceModel.Online;
using Briririx.Services;
using Briririx.Services.CommonLibrary;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Fdh1.DeviceModel.FailureMarginTest
{
    public class FailureMarginTestSession : Fdh1SystemOnlineSession
    {
        public FailureMarginTestSessionContainer FailureMarginTest;

        public override void Activate(StaticMainPort mainPort)
        {
            base.Activate(mainPort);

            // The base session is activated first, so the container receives a session whose own
            // activation has already run.
            FailureMarginTest.Activate(mainPort, this);
        }
    }
}
