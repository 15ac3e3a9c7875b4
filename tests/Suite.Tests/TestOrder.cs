using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Suite.Tests.TestOrder", "Suite.Tests")]

namespace Suite.Tests
{
    /// <summary>
    /// The test classes run in the order of their names: xunit's own order is drawn anew each run,
    /// so one run would not repeat the one before it.
    /// </summary>
    public class TestOrder : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
        }
    }
}
