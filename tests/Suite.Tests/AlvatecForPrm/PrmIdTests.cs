using Briririx.AlvatecForPrm.DeviceModel.Rules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    /// <summary>
    /// The PRM id of the AlvatecForPrm device model (080), as its offline device model declares it:
    /// 0 (a topology without PRM) or 1000..4999; any other id is refused.
    /// </summary>
    public class PrmIdTests
    {
        private class DeviceModel : DataObjectContainerBase
        {
            [DAWritable]
            [Constraint(typeof(PrmIdConstraint))]
            public U32DataObject PrmId;
        }

        [Fact]
        public void APrmIdIsZeroOrFrom1000To4999()
        {
            DeviceModel model = new DeviceModel();
            model.Decorate(string.Empty, false, null, false);
            foreach (uint id in new uint[] { 0, 1000, 4999, 1, 999, 5000 })
            {
                model.PrmId.Value = id;
                Assert.Equal(id == 0 || (id >= 1000 && id <= 4999), model.PrmId.AreConstraintsSatisfied);
            }
        }
    }
}
