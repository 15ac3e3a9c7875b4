/*
 * Checks that a null required parameter throws PreconditionException, that a false Require throws
 * AssertionException carrying the given text, and that a true condition returns normally.
 */
using BrinoLin.Infrastructure.DesignByContract;
using Xunit;

namespace Suite.Tests.Infrastructure
{
    public class DesignByContractTests
    {
        [Fact]
        public void BrokenContractsThrow()
        {
            Assert.Throws<PreconditionException>(() => DbC.RequireParameterNotNull(this, "set", null, "set"));
            AssertionException failed = Assert.Throws<AssertionException>(() => DbC.Require(this, 1 > 2, "one is not greater than two"));
            Assert.Contains("one is not greater than two", failed.Message);
            DbC.Require(this, 2 > 1, "kept contracts pass");
        }
    }
}
