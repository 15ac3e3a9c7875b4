using BrinoLin.BasicDataTypes;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using PrireLin.DataTypes;
using Xunit;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// The IO board's transducer block (TBIO) as the ZenraFen and AlvatecPort online sessions hold it:
    /// the NAMUR status of a binary input from the field diagnostic bitfields the device sends (bits
    /// in reversed order), and the logic block configuration command that sets the inputs' maps.
    /// </summary>
    public class IoBoardTests
    {
        private const uint Input1 = 0x80000000; // BINARY_INPUT_1 in the device's bit order

        private static TBIOOnlineSessionContainer DecoratedSession()
        {
            TBIOOnlineSessionContainer tbio = new TBIOOnlineSessionContainer();
            tbio.Decorate("TransducerBlockIO", false, null, true);
            return tbio;
        }

        [Fact]
        public void BinaryInputMaintenanceStatusFollowsTheActiveAndMapBits()
        {
            TBIOParametersOnlineSessionContainer io = DecoratedSession().IOParameters;

            io.FD_BINARY_MR_MAP.DeviceValue = new U32Value(Input1);
            io.FD_MR_ACTIVE.DeviceValue = new U32Value(Input1);
            Assert.Equal(ENamurStatus.LimitBreach1, io.BINARY_INPUT_1.MRActive.Value);
            Assert.Equal(ENamurStatus.Disabled, io.BINARY_INPUT_2.MRActive.Value);

            io.FD_MR_ACTIVE.DeviceValue = new U32Value(0);
            Assert.Equal(ENamurStatus.Ok, io.BINARY_INPUT_1.MRActive.Value);

            io.FD_BINARY_MR_MAP.DeviceValue = new U32Value(0);
            io.FD_MR_ACTIVE.DeviceValue = new U32Value(Input1);
            Assert.Equal(ENamurStatus.Disabled, io.BINARY_INPUT_1.MRActive.Value);
        }

        [Fact]
        public void ConfiguringABlinkingOutputBlockMapsItsBinaryInputForMaintenance()
        {
            TBIOParametersOnlineSessionContainer io = DecoratedSession().IOParameters;

            io.ConfigureBlocksCommand.StartCommand(
                "<CabinetBlocks><Block class='BinaryInputToBlinkingOutput' name='Blink'>" +
                "<Input class='Binary' id='2' name='BI2'/><Output class='BuzzerOutput' id='1' name='Buzzer'/></Block></CabinetBlocks>");

            Assert.Equal(ECommandState.Success, io.ConfigureBlocksCommand.Value.State);
            Assert.Equal(Input1 >> 1, ((U32Value)io.FD_BINARY_MR_MAP.DeviceValue).Value);
            Assert.Equal(0u, ((U32Value)io.FD_BINARY_OOS_MAP.DeviceValue).Value);
        }
    }
}
