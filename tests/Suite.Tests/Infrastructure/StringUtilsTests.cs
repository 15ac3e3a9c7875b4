/*
 * Checks that escaping and joining with '.' as separator and '\' as escape, then splitting back,
 * returns the same elements. This holds even when an element ends in the escape character, whose
 * trailing backslash must not swallow the following separator.
 */
using PrireLin.Infrastructure.Helper;
using Xunit;

namespace Suite.Tests.Infrastructure
{
    public class StringUtilsTests
    {
        [Fact]
        public void AnElementEndingWithTheEscapeCharSurvivesJoinAndSplit()
        {
            string[] elements = { @"Folder\", "Item" };
            string joined = StringUtils.EscapeAndJoinStrings(elements, '.', '\\', ".");
            Assert.Equal(elements, StringUtils.SplitAndUnescapeString(joined, '.', '\\', "."));
        }
    }
}
