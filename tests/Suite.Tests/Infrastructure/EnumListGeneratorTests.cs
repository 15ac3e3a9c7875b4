/*
 * Checks CreateBitEnumerationList with a flags enum and an extension enum. The extension's label
 * replaces the base label of the bit with the same value, here 2, without adding an entry, so the
 * two base bits give exactly two entries.
 */
using System;
using System.Linq;
using PrireLin.Infrastructure.Helper;
using Xunit;

namespace Suite.Tests.Infrastructure
{
    public class EnumListGeneratorTests
    {
        [Flags]
        private enum Bits
        {
            [EnumEntryLabel("First")] First = 1,
            [EnumEntryLabel("Second")] Second = 2,
        }

        [Flags]
        private enum BitsExtension
        {
            [EnumEntryLabel("Second, renamed")] Second = 2,
        }

        [Fact]
        public void AnIntBasedExtensionEnumRelabelsTheBitOfTheSameValue()
        {
            var entries = EnumListGenerator.CreateBitEnumerationList(typeof(Bits), typeof(BitsExtension));

            Assert.Equal(2, entries.Count);
            Assert.Equal("Second, renamed", entries.Single(e => e.Value.Value == 2).Label.Value.ToString());
        }
    }
}
