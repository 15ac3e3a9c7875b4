using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using Suite.Tests.Alvatec;
using Suite.Tests.AdmDtm;
using Xunit;

namespace Suite.Tests.AdmGui
{
    /// <summary>
    /// The ADM's commissioning wizard (020) in the frame's topology (ALVATEC / port / ADM, the ADM
    /// stand-in on the port), on the device model's commissioning port: the segment commissioning's
    /// start goes to the device (its first step reads the system's RAW_DATA, C_RAW: the stand-in's
    /// system was never commissioned, so with system commissioning first, as the wizard starts, the
    /// start is canceled without error), and the wizard closes (its port's deactivation kills the
    /// commissioning).
    /// </summary>
    [Collection("Alvatec")]
    public class CommissioningGuiTests
    {
        [Fact]
        public void TheSegmentCommissioningStartsOnTheAdmAndTheWizardCloses()
        {
            OnlineGuiTests.WithAdmGui("CommissioningGui", (gui, port) =>
            {
                Assert.IsType<global::Briririx.Adm.Gui.Commissioning.CommissioningGui>(gui);
                Assert.True(AlvatecTestSetup.WaitFor(() => port.FindSessionDataObject("Commissioning.Segment.StartCommissioning") != null, 60000), "no session");
                CommandDataObject start = (CommandDataObject)port.FindSessionDataObject("Commissioning.Segment.StartCommissioning");
                var result = (GenericNonExtendableEnumerationDataObject<CommissioningResultEnumList.CommissioningResultEnum>)port.FindSessionDataObject("Commissioning.CommissioningResult");
                start.StartCommand("1");
                Assert.True(AlvatecTestSetup.WaitFor(() => start.State == ECommandState.Success || start.State == ECommandState.Error || start.State == ECommandState.Canceled, 60000), "the start never ends: " + start.State);
                Assert.Equal(ECommandState.Canceled, start.State);
                Assert.NotEqual(CommissioningResultEnumList.CommissioningResultEnum.Error, result.Value);
            });
        }
    }
}
