/*
 * Starts the ALVATEC service after deleting its config file from the temp folder, and waits for
 * the service to come up. It then brings up the DTM and reaches its private device application
 * through reflection to get the DeviceModel module's main port. After pointing the dataset's IP
 * port at the test port, it runs two online functions through Execute, which starts a sequence and
 * blocks until the sequence's finished event delivers a result. Tests in the same xUnit
 * collection, "Alvatec", do not run in parallel with each other.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using ALVATEC;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using Briririx.Alvatec.DeviceModel.OnlineHelperFunctions;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService;
using Suite.Tests.Alvatec;
using Xunit;
using Settings = Briririx.Services.Implementation.Communication.DeviceModelCommunicationService.AlvatecCommunicationContext;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// Find neighbours and Locate gateways of the AlvatecForPrm DTM (081) against the ALVATEC server
    /// stand-in at the address of the communication settings, as the device model's online
    /// commands start them: the subnet asked for comes back without gateways, and the gateway
    /// asked for is not found.
    /// </summary>
    [Collection("Alvatec")]
    public class GatewayFunctionsTests
    {
        /// <summary>
        /// An empty frame is enough; results come back through the sequence context, not through
        /// frame callbacks.
        /// </summary>
        private sealed class Frame : IFdtContainer
        {
        }

        /// <summary>
        /// Starts the online function on a sequence context named after the module, waits up to 30
        /// seconds for the finished callback, requires a success response code, and returns the
        /// FunctionResult; the final cast throws if the result is of another type.
        /// </summary>
        private static FunctionResult Execute(global::Briririx.Alvatec.DeviceModel.StaticMainPortBase deviceModel, string function, FunctionParameters parameters)
        {
            AsyncResult result = null;
            SequenceContext context = new SequenceContext(deviceModel.ModuleName);
            // The handler only stores the result, and polling for a non-null value is how the wait
            // below knows that the sequence has finished.
            context.OnExecutionFinished += c => result = c.ExecutionResult.Result;
            deviceModel.Sequence_ExecuteOnlineFunction(context, function, parameters, true);
            // On timeout, the failure message names the function that gave no answer.
            Assert.True(AlvatecTestSetup.WaitFor(() => result != null, 30000), "no answer to " + function);
            Assert.True(result.ResponseCode.IsSuccess(), result.ResponseCode.ToString());
            return ((FunctionExecutionResultData)result).FunctionResult;
        }

        [Fact]
        public void TheServerFindsNoGatewayInTheSubnetAndLocatesNone()
        {
            using (new AlvatecTestSetup())
            {
                // The config file is deleted before Start, so the service cannot pick up one left
                // over from an earlier run.
                File.Delete(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"));
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer());
                global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
                Assert.True(dtm.Environment("Tests_G", new Frame()));
                Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
                try
                {
                    // _application is private to DTMTransparentProxyBase, so it is looked up on
                    // that type, because GetField on the DTM's own type would not return a private
                    // base field.
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                        .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                    global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort deviceModel = (global::Briririx.AlvatecForPrm.DeviceModel.StaticMainPort)application.GetModule("DeviceModel").MainPort;
                    // The port is set after InitNew and before any online function runs, so both
                    // functions address the server started above.
                    deviceModel.AlvatecDatasetPrm.CommSettings.IpPort.Value = AlvatecTestSetup.Port;

                    global::AlleLix.FindNeighboursStatus neighbours = Assert.IsType<FindNeighboursResult>(Execute(deviceModel, "FindNeighbours",
                        new FindNeighboursParameters(new Settings.FindNeighboursSettings(new[] { "127.0.0.9" })))).Result;
                    Assert.Empty(Assert.Single(neighbours.Subnets, net => net.Name == "127.0.0.9").DiagGateways);

                    // The located results must be exactly the single value 11001 for the one
                    // address asked for.
                    Assert.Equal(new uint[] { 11001 }, Assert.IsType<LocateDiagGatewaysResult>(Execute(deviceModel, "LocateDiagGateways",
                        new LocateDiagGatewaysParameters(new Settings.LocateDiagGatewaysSettings(new[] { "127.0.0.9" }, true)))).Results);
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }
    }
}
