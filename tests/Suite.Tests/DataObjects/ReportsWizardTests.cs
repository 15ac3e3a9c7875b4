/*
 * A wizard subclass replaces the report sequence with a proxy that finishes at once with an empty
 * ReportResult. A recording timer stands in for the module timer and notes the request id of each
 * delay and synchronisation request. The test starts the create command, resumes the sequence once
 * for each recorded request id, and finally decodes ReportData from Base64 and deserializes it
 * with the SOAP formatter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using Briririx.DataTypes.Reports;
using Briririx.Shared.DataObjects.ReportsWizard;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.DataTypes;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using Xunit;

namespace Suite.Tests.DataObjects
{
    /// <summary>
    /// The shared report wizard (092): its create command runs the report sequence between two
    /// synchronisations with the module timer and stores the result SOAP serialized in ReportData.
    /// </summary>
    public class ReportsWizardTests
    {
        private sealed class RecordingTimer : IModuleTimerServer
        {
            /// <summary>
            /// Ids from both kinds of request go into one list in call order, so the test can
            /// resume the sequence with each id in turn.
            /// </summary>
            public readonly List<int> Requests = new List<int>();

            public void DelayRequest(int requestId, TimeSpan delay)
            {
                Requests.Add(requestId);
            }

            public void SynchronizeRequest(int requestId)
            {
                Requests.Add(requestId);
            }
        }

        /// <summary>
        /// A wizard whose report is done at once: the result names the report type.
        /// </summary>
        private sealed class ImmediateReportsWizard : ReportsWizardContainerBase
        {
            protected override void Sequence_Execute(SequenceContext context, int reportType)
            {
                // The sequence function must be set before ExecuteSequence, so that the coroutine
                // runs the proxy with the report type as its argument.
                context.ContextInformation.SequenceFunction = new SequenceFunction(Sequence_Execute_Proxy);
                CoRoutine.ExecuteSequence(context, new object[] { reportType });
            }

            [SequenceImplementationFound]
            private void Sequence_Execute_Proxy(SequenceContext context)
            {
                context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
                // The result is set while the state is still Executing, and only then is the state
                // moved to Finished.
                context.SetSequenceResult(CoDIAException.Success, new ReportResult());
                context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
            }
        }

        [Fact]
        public void CreateReportStoresTheSerializedResult()
        {
            RecordingTimer timer = new RecordingTimer();
            ImmediateReportsWizard wizard = new ImmediateReportsWizard();
            wizard.Decorate(string.Empty, false, null, true);
            Hashtable initData = new Hashtable();
            initData["SequenceDomain"] = "ReportsWizardTests";
            initData["ModuleTimerServer"] = timer;
            // Initialize reads the sequence domain and the timer from these keys, and the timer is
            // where the wizard's requests are recorded.
            wizard.Initialize(initData);

            wizard.Progress.CreateReport.VariantValue = new CommandValue(ECommandState.Start);
            Assert.Equal(ECommandState.Active, wizard.Progress.CreateReport.Value.State);
            // Progress stays at 0 until the first synchronisation is resumed.
            Assert.Equal(0u, wizard.Progress.Progress.Value);

            // first synchronisation, then the report, then the second synchronisation
            CoRoutine.ContinueSequence(Assert.Single(timer.Requests), CoDIAException.Success);
            Assert.Equal(2, timer.Requests.Count);
            Assert.Equal(100u, wizard.Progress.Progress.Value);
            CoRoutine.ContinueSequence(timer.Requests[1], CoDIAException.Success);

            Assert.Equal(ECommandState.Success, wizard.Progress.CreateReport.Value.State);
            // ReportData holds the SOAP stream as Base64 text.
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(wizard.ReportData.Value)))
            {
                Assert.IsType<ReportResult>(new SoapFormatter().Deserialize(stream));
            }
        }
    }
}
