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
    }
}
