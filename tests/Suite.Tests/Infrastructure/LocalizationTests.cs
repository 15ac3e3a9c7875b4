/*
 * Registers a device type instance and a compiled resources file from the test assembly, then
 * resolves LocalizedStrings through the resulting ResourceManager. It checks a text from the table
 * with formatted arguments, one of which is itself localized, and the fallback to a default text.
 */
using BrinoLin.Infrastructure.Localization;
using Xunit;

namespace Suite.Tests.Infrastructure
{
    public class LocalizationTests
    {
        [Fact]
        public void ResourceManagerResolvesLocalizedStringWithArguments()
        {
            CodiaResourceManager.RegisterDeviceType("LocalizationTests", "instance-1");
            try
            {
                CodiaResourceManager.RegisterResourceFile("LocalizationTests", typeof(LocalizationTests).Assembly.FullName,
                    "Suite.Tests.Infrastructure.Texts.resources");
                ResourceManager resources = CodiaResourceManager.GetResourceManager("LocalizationTests", "instance-1");

                LocalizedString devices = new LocalizedString("Texts", "Devices", "5d0e1b7e-0000-4000-8000-000000000001", "units", "");
                // The arguments are 3 and the LocalizedString devices, which is resolved through
                // the same table before it is formatted into the text.
                LocalizedString progress = new LocalizedString("Texts", "Progress", "5d0e1b7e-0000-4000-8000-000000000002", "{0}/{1}", "", 3, devices);

                // the table's text is used, its arguments formatted, a localized argument resolved too
                Assert.Equal("3 of devices read", resources.GetString(progress));
                // a string the table lacks falls back to its default text
                Assert.Equal("not here 7", resources.GetString(new LocalizedString("Texts", "Missing", "5d0e1b7e-0000-4000-8000-000000000003", "not here {0}", "", 7)));
            }
            finally
            {
                // Unregistering in finally keeps the registration from leaking into other tests
                // even when an assertion fails.
                CodiaResourceManager.UnregisterDeviceType("LocalizationTests", "instance-1");
            }
        }
    }
}
