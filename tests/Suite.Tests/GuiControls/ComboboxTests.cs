using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Briririx.ZenraFen.Controls;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using Xunit;

namespace Suite.Tests.GuiControls
{
    public class ComboboxTests
    {
        /// <summary>The GUI's control manager as the mode selector sees it: keeps its observer and the values written.</summary>
        private class Manager : IControlManager
        {
            public readonly List<Observer> Observers = new List<Observer>();
            public readonly List<KeyValuePair<string, CoDIAValue>> Written = new List<KeyValuePair<string, CoDIAValue>>();

            public IResourceManager ResourceManager
            {
                get
                {
                    CodiaResourceManager.RegisterDeviceType("Suite.Tests.GuiControls", "1");
                    return CodiaResourceManager.GetResourceManager("Suite.Tests.GuiControls", "1");
                }
            }

            public IInteractionManager InteractionManager
            {
                get { return null; }
            }

            public void RegisterManageableControl(IManageableControl control) { }

            public void RegisterObserver(Observer observer) { Observers.Add(observer); }

            public void Write(DataPath dataPath, CoDIAValue value) { Written.Add(new KeyValuePair<string, CoDIAValue>(dataPath.ToString(), value)); }

            public void Publish(string path, CoDIAValue value)
            {
                Observer observer = Observers.Single(o => o.Subscriptions.Values.Any(p => p.ToString() == path));
                int reference = observer.Subscriptions.Single(s => s.Value.ToString() == path).Key;
                observer.Publish(new SubscriptionData(null, reference, value, true, false, path));
            }
        }

        private static LocalizedStringValue Text(string text)
        {
            return new LocalizedStringValue(new LocalizedString("Suite.Tests.GuiControls", text, text, text, string.Empty));
        }

        [Fact]
        public void TheNormalModeSelectorShowsTheModeOfTheBlockAndWritesTheModeTheUserChooses()
        {
            using (FFNormalModeSelector selector = new FFNormalModeSelector())
            {
                selector.DataPath = new DataPath("MODE_BLK.NORMAL");
                Manager manager = new Manager();
                selector.Connect(manager);
                ComboBox combo = selector.Controls.OfType<ComboBox>().Single();

                // the value arrives before the entries: it is kept and selected once they are there
                manager.Publish("MODE_BLK.NORMAL", new U32Value(0x10));
                Assert.Equal(-1, combo.SelectedIndex);
                manager.Publish("MODE_BLK.NORMAL.BitEnumerationList", new BitEnumerationListValue(new[]
                {
                    new BitEnumerationListEntry(Text("Auto"), Text(string.Empty), 0x08),
                    new BitEnumerationListEntry(Text("Hidden"), Text(string.Empty), 0x20, false),
                    new BitEnumerationListEntry(Text("OOS"), Text(string.Empty), 0x80),
                    new BitEnumerationListEntry(Text("Man"), Text(string.Empty), 0x10),
                }));
                Assert.Equal(3, combo.Items.Count);
                Assert.Equal("Man", combo.SelectedItem.ToString());
                Assert.Empty(manager.Written);

                // a later value from the device selects its entry without writing it back
                manager.Publish("MODE_BLK.NORMAL", new U32Value(0x80));
                Assert.Equal("OOS", combo.SelectedItem.ToString());
                Assert.Empty(manager.Written);

                // the user's choice goes to the data object
                combo.SelectedIndex = 0;
                KeyValuePair<string, CoDIAValue> written = Assert.Single(manager.Written);
                Assert.Equal("MODE_BLK.NORMAL", written.Key);
                Assert.Equal(8u, ((U32Value)written.Value).Value);
            }
        }
    }
}
