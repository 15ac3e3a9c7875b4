/*
 * Builds a transfer persistence object with one module entry, converts it to bytes and back with
 * Converter, and checks that the header fields and the module's name, data and version come back
 * unchanged.
 */
using System;
using BrinoLin.Frameworks.PreCoDIATransferPersistence;
using Xunit;

namespace Suite.Tests.Infrastructure
{
    public class PersistenceTests
    {
        [Fact]
        public void TransferPersistenceRoundTrips()
        {
            PreCoDIATransferPersistence persistence = new PreCoDIATransferPersistence
            {
                TransferVersion = 2,
                TransferFormat = 1,
                CreationDate = new DateTime(2024, 5, 6),
                CreatorToolName = "Tests",
                PreCoDIAModulePersistence = new[]
                {
                    new PreCoDIATransferPersistencePreCoDIAModulePersistence { CoDIAModuleName = "Module", Data = new byte[] { 1, 2, 255 }, Version = 3, Format = 4 },
                },
            };

            Converter converter = new Converter();
            PreCoDIATransferPersistence read = converter.FromByteArray(converter.ToByteArray(persistence));

            Assert.Equal(2, read.TransferVersion);
            Assert.Equal("Tests", read.CreatorToolName);
            Assert.Equal(persistence.CreationDate, read.CreationDate);
            PreCoDIATransferPersistencePreCoDIAModulePersistence module = Assert.Single(read.PreCoDIAModulePersistence);
            Assert.Equal("Module", module.CoDIAModuleName);
            Assert.Equal(new byte[] { 1, 2, 255 }, module.Data);
            Assert.Equal(3, module.Version);
        }
    }
}
