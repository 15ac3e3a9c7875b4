using PrireLin.Services.ProtocolSpecific.Profibus;
using Xunit;

namespace Suite.Tests.Infrastructure
{
    public class ProfibusHelperTests
    {
        [Fact]
        public void ManufacturerLookupReadsTheShippedTable()
        {
            // the table ships without entries: an unknown manufacturer is reported as not found
            Assert.Null(ProfibusHelper.GetManufacturerInfo(26));
        }

        [Fact]
        public void DiagnosisParseOfPaddingZerosFailsWithoutThrowing()
        {
            ProfibusHelper.DiagnosisBlock block;
            Assert.False(ProfibusHelper.DiagnosisBlock.TryParse(new byte[] { 0x00, 0x00, 0x00, 0x00 }, 0, out block));
        }

        [Fact]
        public void SettingDiagnosisKeepsTheHeaderSizeInStep()
        {
            // a PA block of 10 bytes: header, markers 0xFE 0x00, slot, 4 diagnosis bytes, 2 extended bytes
            ProfibusHelper.DiagnosisBlock block;
            Assert.True(ProfibusHelper.DiagnosisBlock.TryParse(new byte[] { 0x0A, 0xFE, 0x00, 0x01, 1, 2, 3, 4, 5, 6 }, 0, out block));
            ((ProfibusHelper.DiagnosisBlockPAProfileDiagnosis)block).Diagnosis = 7;
            Assert.True(ProfibusHelper.DiagnosisBlock.TryParse(block.Data, 0, out block));
            Assert.Equal(8, block.Size);
        }
    }
}
