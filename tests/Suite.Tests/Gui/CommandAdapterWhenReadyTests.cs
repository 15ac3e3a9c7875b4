/*
 * Connects a command adapter to a control manager that keeps its single observer and records the
 * command values it writes. Command states are then published to that observer together with a
 * writable flag. ExecuteCommandWhenReady holds its write back until a publication shows the
 * command writable, then writes it with its arguments and calls its handler once the command ends.
 * After ResetCommandCompleteHandler, the handler given to the following ExecuteCommand is not
 * called.
 */
using System.Collections.Generic;
using System.Linq;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using Xunit;

namespace Suite.Tests.Gui
{
    public class CommandAdapterWhenReadyTests
    {
        private class Manager : IControlManager
        {
            public readonly List<Observer> Observers = new List<Observer>();
            public readonly List<CommandValue> Written = new List<CommandValue>();

            public IResourceManager ResourceManager { get { return null; } }

            public IInteractionManager InteractionManager { get { return null; } }

            /// <summary>
            /// Registering connects the adapter to this manager, which is how its observer ends up
            /// in Observers.
            /// </summary>
            public void RegisterManageableControl(IManageableControl control) { ((CommandAdapter)control).Connect(this); }

            public void UnregisterManageableControl(IManageableControl control) { }

            public void RegisterObserver(Observer observer) { Observers.Add(observer); }

            public void Write(DataPath dataPath, CoDIAValue value) { Written.Add((CommandValue)value); }
        }

        /// <summary>
        /// Flags whose only varying part is writability; Clone returns the same instance because
        /// its one field is readonly.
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

        private static void Publish(Manager manager, bool writable, ECommandState state)
        {
            // Sends a command state to the adapter's only observer with reference 0; Single throws
            // if there is none or more than one.
            manager.Observers.Single().Publish(new SubscriptionData(new Flags(writable), 0, new CommandValue(state), true, true, "Command"));
        }

        [Fact]
        public void TheCommandStartsOnceItCanBeWrittenAndItsHandlerHearsHowItEnded()
        {
            Manager manager = new Manager();
            CommandAdapter start = new CommandAdapter(new DataPath("Commissioning.NodeTagging.StartFieldbusMonitor"));
            manager.RegisterManageableControl(start);
            List<ECommandState> results = new List<ECommandState>();

            start.ExecuteCommandWhenReady((result, messages) => results.Add(result), "1");
            Assert.Empty(manager.Written);
            // While the flag says not writable, the pending command stays unwritten.
            Publish(manager, false, ECommandState.Inactive);
            Assert.Empty(manager.Written);

            // The first writable publication sends the command once, carrying the argument "1".
            Publish(manager, true, ECommandState.Inactive);
            Assert.Equal(new[] { "1" }, manager.Written.Single().Arguments);
            Publish(manager, true, ECommandState.Start);
            Publish(manager, true, ECommandState.Active);
            // Start and Active are not an end, so the handler has not been called.
            Assert.Empty(results);
            Publish(manager, true, ECommandState.Canceled);
            // Publishing Canceled calls the handler once, with Cancelled as the result.
            Assert.Equal(new[] { ECommandState.Cancelled }, results.ToArray());

            start.ExecuteCommand((result, messages) => results.Add(result));
            // Resetting drops the handler just passed to ExecuteCommand, so the later Success adds
            // nothing and results keeps its single entry.
            start.ResetCommandCompleteHandler();
            Publish(manager, true, ECommandState.Start);
            Publish(manager, true, ECommandState.Success);
            Assert.Single(results);
        }
    }
}
