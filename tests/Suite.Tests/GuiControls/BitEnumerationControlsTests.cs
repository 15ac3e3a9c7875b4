/*
 * Tests the mode selectors and the universal label against a fake control manager that keeps the
 * observers they register and the values they write. Each test connects a control to a data path
 * and publishes the value and its bit enumeration list. It then reads what the control shows and
 * what it wrote. The tests separate values that only came from the device from those chosen by the
 * user or set through the control's Value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Briririx.ZenraFen.Controls;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Xunit;

namespace Suite.Tests.GuiControls
{
    public class BitEnumerationControlsTests
    {
        /// <summary>The GUI's control manager as the mode selector sees it: keeps its observer and the values written.</summary>
        private class Manager : IControlManager
        {
            public readonly List<Observer> Observers = new List<Observer>();
            /// <summary>
            /// Every Write call in order, with the path as text, so tests can assert both where and
            /// what was written.
            /// </summary>
            public readonly List<KeyValuePair<string, CoDIAValue>> Written = new List<KeyValuePair<string, CoDIAValue>>();

            public IResourceManager ResourceManager
            {
                get
                {
                    // Registers the device type on each read, before fetching the matching
                    // resource manager.
                    CodiaResourceManager.RegisterDeviceType("Suite.Tests.GuiControls", "1");
                    return CodiaResourceManager.GetResourceManager("Suite.Tests.GuiControls", "1");
                }
            }

            public IInteractionManager InteractionManager
            {
                // Returns a new interaction manager without a form on every read.
                get { return new PrireLin.Frameworks.GUIBase.BaseControls.InteractionManager(null); }
            }

            public void RegisterManageableControl(IManageableControl control) { }

            public void UnregisterManageableControl(IManageableControl control) { }

            public void RegisterObserver(Observer observer) { Observers.Add(observer); }

            public void Write(DataPath dataPath, CoDIAValue value) { Written.Add(new KeyValuePair<string, CoDIAValue>(dataPath.ToString(), value)); }

            public void Publish(string path, CoDIAValue value)
            {
                Publish(path, value, null);
            }

            public void Publish(string path, CoDIAValue value, IBasicDataObjectFlagsValue flags)
            {
                // Single throws unless exactly one observer subscribes to the path, compared by
                // its string form. The key found next is that observer's reference for the path.
                Observer observer = Observers.Single(o => o.Subscriptions.Values.Any(p => p.ToString() == path));
                int reference = observer.Subscriptions.Single(s => s.Value.ToString() == path).Key;
                // The flags travel with the value; the target mode tests use them to mark the
                // block writable or read-only.
                observer.Publish(new SubscriptionData(flags, reference, value, true, false, path));
            }
        }

        /// <summary>
        /// Flag stub whose only varying answer is IsDAWritable; Clone can hand back the same
        /// instance because its one field is readonly.
        /// </summary>
        private sealed class Flags : IBasicDataObjectFlagsValue
        {
            private readonly bool _writable;

            public Flags(bool writable) { _writable = writable; }
            public bool IsDAWritable { get { return _writable; } }
            public bool IsNotApplicable { get { return false; } }
            public bool IsApplicable { get { return true; } }
            public bool TestBinaryAnd(IBasicDataObjectFlagsValue other) { return true; }
            public IBasicDataObjectFlagsValue Clone() { return this; }
        }

        private static LocalizedStringValue Text(string text)
        {
            // Uses the given text for all three text arguments, so the assertions can compare
            // against that text directly.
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
                // No entry exists yet, so nothing is selected, though 0x10 is kept for later.
                Assert.Equal(-1, combo.SelectedIndex);
                manager.Publish("MODE_BLK.NORMAL.BitEnumerationList", new BitEnumerationListValue(new[]
                {
                    new BitEnumerationListEntry(Text("Auto"), Text(string.Empty), 0x08),
                    new BitEnumerationListEntry(Text("Hidden"), Text(string.Empty), 0x20, false),
                    new BitEnumerationListEntry(Text("OOS"), Text(string.Empty), 0x80),
                    new BitEnumerationListEntry(Text("Man"), Text(string.Empty), 0x10),
                }));
                // Four entries arrive but only three are listed: the Hidden entry, built with
                // false, is left out.
                Assert.Equal(3, combo.Items.Count);
                Assert.Equal("Man", combo.SelectedItem.ToString());
                // Selecting the kept value when the list arrives writes nothing.
                Assert.Empty(manager.Written);

                // a later value from the device selects its entry without writing it back
                manager.Publish("MODE_BLK.NORMAL", new U32Value(0x80));
                Assert.Equal("OOS", combo.SelectedItem.ToString());
                Assert.Empty(manager.Written);

                // the user's choice goes to the data object
                combo.SelectedIndex = 0;
                KeyValuePair<string, CoDIAValue> written = Assert.Single(manager.Written);
                Assert.Equal("MODE_BLK.NORMAL", written.Key);
                // Index 0 is Auto, whose bit 0x08 is written as 8.
                Assert.Equal(8u, ((U32Value)written.Value).Value);
            }
        }

        private static BitEnumerationListValue Modes()
        {
            return new BitEnumerationListValue(new[]
            {
                new BitEnumerationListEntry(Text("Auto"), Text(string.Empty), 0x08),
                new BitEnumerationListEntry(Text("Man"), Text(string.Empty), 0x10),
                new BitEnumerationListEntry(Text("OOS"), Text(string.Empty), 0x80),
            });
        }

        [Fact]
        public void TheTargetModeSelectorShowsTheBlocksModeAndWritesTheModeSetByTheUserOrTheGui()
        {
            using (FFTargetModeSelector selector = new FFTargetModeSelector())
            {
                selector.DataPath = new DataPath("MODE_BLK.TARGET");
                Manager manager = new Manager();
                selector.Connect(manager);
                RadioButtonGroup group = selector.Controls.OfType<RadioButtonGroup>().Single();

                // Published as writable, which lets the GUI set the mode through Value below.
                manager.Publish("MODE_BLK.TARGET", new U32Value(0x08), new Flags(true));
                manager.Publish("MODE_BLK.TARGET.BitEnumerationList", Modes());
                Assert.Equal(new[] { "Auto", "Man", "OOS" }, group.Items.Select(i => i.Text).ToArray());
                Assert.Equal("Auto", group.SelectedItems.Single().Text);
                Assert.Empty(manager.Written);

                // a mode of several bits set by the GUI chooses its highest bit and is written
                selector.Value = 0x18u;
                // 0x18 is 0x08 plus 0x10. The highest set bit, 0x10, selects Man and is the value
                // written, not 0x18.
                Assert.Equal("Man", group.SelectedItems.Single().Text);
                Assert.Equal(0x10u, ((U32Value)manager.Written.Last().Value).Value);

                // the user's choice is written once the session holds no unapplied changes
                group.Items[2].Checked = true;
                Assert.Equal("MODE_BLK.TARGET", manager.Written.Last().Key);
                Assert.Equal(0x80u, ((U32Value)manager.Written.Last().Value).Value);
                // Two writes in all: one from the Value setter, and one from the user's choice of
                // OOS at index 2, written as 0x80.
                Assert.Equal(2, manager.Written.Count);
            }
        }

        [Fact]
        public void TheGuiCannotSetTheModeOfAReadOnlyBlock()
        {
            using (FFTargetModeSelector selector = new FFTargetModeSelector())
            {
                selector.DataPath = new DataPath("MODE_BLK.TARGET");
                Manager manager = new Manager();
                selector.Connect(manager);
                manager.Publish("MODE_BLK.TARGET", new U32Value(0x08), new Flags(false));
                manager.Publish("MODE_BLK.TARGET.BitEnumerationList", Modes());

                // The flags mark the block read-only, so setting Value throws and nothing is
                // written.
                Assert.Throws<System.InvalidOperationException>(() => selector.Value = 0x10u);
                Assert.Empty(manager.Written);
            }
        }

        [Fact]
        public void TheBlockErrorDescriptionShowsTheLabelsOfItsSetBitsOneALine()
        {
            using (UniversalLabel label = new UniversalLabel())
            {
                label.DataPath = new DataPath("BLOCK_ERR_DESC_1");
                label.DataType = UniversalLabel.DataObjectType.Bitfield32Enumeration;
                label.BitEnumerationSeparator = "\n";
                Manager manager = new Manager();
                label.Connect(manager);

                // 0x05 sets bits 0x01 and 0x04, which the list below names Sensor failure and
                // Output failure.
                manager.Publish("BLOCK_ERR_DESC_1", new U32Value(0x05));
                manager.Publish("BLOCK_ERR_DESC_1.BitEnumerationList", new BitEnumerationListValue(new[]
                {
                    new BitEnumerationListEntry(Text("No error"), Text(string.Empty), 0x00),
                    new BitEnumerationListEntry(Text("Sensor failure"), Text(string.Empty), 0x01),
                    new BitEnumerationListEntry(Text("Simulation active"), Text(string.Empty), 0x02),
                    new BitEnumerationListEntry(Text("Output failure"), Text(string.Empty), 0x04),
                }));
                // Reads the private inner label by field name, so renaming _label breaks this
                // test.
                Control shown = (Control)typeof(UniversalLabel).GetField("_label", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(label);
                // The labels of both set bits are shown, joined by the newline separator set
                // above.
                Assert.Equal("Sensor failure\nOutput failure", shown.Text);

                manager.Publish("BLOCK_ERR_DESC_1", new U32Value(0));
                // With no bit set, the entry with value 0x00 supplies the text.
                Assert.Equal("No error", shown.Text);
                // its value is the data object's
                Assert.Equal(0u, label.Value);
            }
        }
    }
}
