/*
 * Checks that a segment's diagnosis area turns a published diagnostic state into a message whose
 * command opens the diagnosis DTM function, and that the command follows the function's enabled
 * state. A fake data manager hands each value to the one subscription that holds its path. The GUI
 * manager holds the function descriptor that the command checks. The test publishes one state,
 * runs the command, disables the function and runs it again. It then publishes a state that yields
 * a message with no command.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Briririx.Adm.Controls;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Xunit;

namespace Suite.Tests.AdmControls
{
    public class SegmentDiagnosisAreaTests
    {
        /// <summary>The GUI's data manager as the diagnosis area sees it: keeps its observers.</summary>
        private class DataManager : IDataManager
        {
            /// <summary>
            /// Filled by the area through AddObserver during its Initialize; Publish searches this
            /// list.
            /// </summary>
            public readonly List<Observer> Observers = new List<Observer>();

            public void AddObserver(Observer observer) { Observers.Add(observer); }

            public void AddObserver(ObserverCollection observers) { Observers.AddRange(observers); }

            public void Read(int clientReference, DataPath dataPath, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference[] references, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference reference, ReadCompleteNotificationDelegate done) { }

            public void Write(int clientReference, DataPath dataPath, CoDIAValue value) { }

            public void Write(int clientReference, DataPath dataPath, CoDIAValue value, WriteCompleteNotificationDelegate done) { }

            public void Publish(string path, CoDIAValue value)
            {
                // Single throws unless exactly one observer subscribes to the path, so each
                // publish also checks that the area subscribed to it once.
                Observer observer = Observers.Single(o => o.Subscriptions.Values.Any(p => p.ToString() == path));
                int reference = observer.Subscriptions.Single(s => s.Value.ToString() == path).Key;
                observer.Publish(new SubscriptionData(null, reference, value, true, false, path));
            }
        }

        /// <summary>
        /// Builds a function descriptor named "Diagnostics" whose enabled state is set from the
        /// argument; the test swaps it in through SetDtmFunction to change that state.
        /// </summary>
        private static FunctionDescriptor Diagnostics(FunctionState state)
        {
            FunctionDescriptor function = new FunctionDescriptor("Diagnostics", LocalizedString.Empty, LocalizedString.Empty, 1,
                FunctionDescriptor.EApplicationId.None, true, false);
            function.SetEnabledState(state);
            return function;
        }

        [Fact]
        public void ASegmentNeedingMaintenanceOffersToOpenItsDiagnosisWhileTheDtmFunctionIsEnabled()
        {
            using (Form form = new Form())
            {
                InteractionManager interaction = new InteractionManager(form);
                GuiManager gui = new GuiManager(form, interaction);
                gui.SetDtmFunction(Diagnostics(FunctionState.Enabled));
                List<string> invoked = new List<string>();
                // Each invocation is logged as the function name followed by its arguments joined
                // with commas.
                interaction.DtmFunctionInvoked += (sender, e) => invoked.Add(e.FunctionName + " " + string.Join(",", e.Arguments));
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.AdmControls", "1");
                DataManager data = new DataManager();
                SegmentDiagnosisArea area = new SegmentDiagnosisArea { DataPath = new DataPath("Segment[1]"), DataPathValid = true };
                form.Controls.Add(area);
                ((IManagedDataComponent)area).Initialize(data, interaction, gui, CodiaResourceManager.GetResourceManager("Suite.Tests.AdmControls", "1"));

                data.Publish("Segment[1].General.DiagnosticState", new I32Value(4));
                MessageTemplate message = area.Messages.Single();
                MessageCommand openDiagnosis = message.Commands.Single();
                Assert.True(openDiagnosis.Enabled);
                openDiagnosis.Execute();
                // The command invoked "Diagnostics" once, with the single argument 2.
                Assert.Equal(new[] { "Diagnostics 2" }, invoked);

                gui.SetDtmFunction(Diagnostics(FunctionState.DisabledMaxInstancesExceeded));
                // Replacing the function with a disabled one turns the existing command off
                // without any new state being published.
                Assert.False(openDiagnosis.Enabled);
                openDiagnosis.Execute();
                // Executing a disabled command invokes nothing, so the log still holds only the
                // earlier call.
                Assert.Single(invoked);

                data.Publish("Segment[1].General.DiagnosticState", new I32Value(3));
                // A new state replaces the message object rather than changing the old one, and
                // state 3 gives a message with no commands.
                Assert.NotSame(message, area.Messages.Single());
                Assert.Empty(area.Messages.Single().Commands);
            }
        }
    }
}
