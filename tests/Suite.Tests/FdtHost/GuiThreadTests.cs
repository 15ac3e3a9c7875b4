/*
 * Starts a device application that hosts the FDT host module on a thread of its own, which runs a
 * Windows Forms message loop. It then asks that module for a function from the test thread and
 * checks which thread answers. The started event is set from the main window's Load handler, so
 * the request is sent only once the loop is pumping. The client stores the answering thread and
 * the result and sets a ManualResetEvent, which the test waits on. The finally block closes the
 * window on its own thread, joins that thread and disposes the application.
 */
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using Xunit;

namespace Suite.Tests.FdtHost
{
    /// <summary>
    /// The FDT host module (PrireLin.Components.FdtHost) works on the GUI thread that created it:
    /// a function a worker thread asks it for is served on the GUI thread.
    /// </summary>
    public class GuiThreadTests
    {
        /// <summary>
        /// Takes the answer to the single request; only InvokeFunctionResponse is checked, so the
        /// other callbacks do nothing.
        /// </summary>
        private sealed class Client : IFunctionExecutionClient
        {
            /// <summary>
            /// Written on the answering thread and read by the test thread only after it has seen
            /// Answered set.
            /// </summary>
            public Thread AnsweredOn;
            public CoDIAException Result;
            public readonly ManualResetEvent Answered = new ManualResetEvent(false);

            public void InvokeFunctionResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle)
            {
                AnsweredOn = Thread.CurrentThread;
                Result = result;
                Answered.Set();
            }

            public void FunctionFinishedNotification(CoDIAException error, FunctionInstanceHandle functionHandle, FunctionResult functionResult) { }
            public void CancelResponse(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle) { }
            public void ProgressNotification(FunctionInstanceHandle functionHandle, uint percent) { }
        }

        [Fact]
        public void AFunctionAskedForOnAWorkerThreadIsServedOnTheGuiThread()
        {
            DeviceApplication application = null;
            ManualResetEvent started = new ManualResetEvent(false);
            // the GUI thread's main window: closing it on that thread ends its message loop (Mono's
            // Application.Exit from another thread neither ends it nor leaves the queues clean)
            Form window = null;
            // application and window are both assigned on this thread before Load fires and sets
            // started, so the test thread may read them once started is set.
            Thread gui = new Thread(delegate()
            {
                XmlDocument configuration = new XmlDocument();
                configuration.LoadXml("<DeviceApplication><Module instance='Host' name='PrireLin.Components.FdtHost' /></DeviceApplication>");
                application = DeviceApplication.Load(configuration);
                application.Start();
                window = new Form();
                window.Load += delegate { started.Set(); };
                Application.Run(window);
            });
            // The apartment state can only be set before the thread starts, so this call has to
            // come before Start.
            gui.SetApartmentState(ApartmentState.STA);
            gui.Start();
            try
            {
                Assert.True(started.WaitOne(10000));
                Client client = new Client();
                // The client passed to GetService is the object the host calls back with its
                // answers.
                IFunctionExecutionServer host = (IFunctionExecutionServer)application.GetModule("Host").GetService(ModuleAppWrapper.MainPortAlias, typeof(IFunctionExecutionServer), client);
                // No GUI module of that name exists, so the answer is a failure whose message has
                // to mention the name.
                host.InvokeFunctionRequest(1, new FunctionIdentifier("OfflineGui", "No.Such.Gui"), null);

                Assert.True(client.Answered.WaitOne(10000), "no answer");
                // Assert.Same compares thread objects: the answer has to come from the GUI thread,
                // not from the test thread or a pool thread.
                Assert.Same(gui, client.AnsweredOn);
                Assert.Contains("No.Such.Gui", client.Result.Message);
            }
            finally
            {
                if (window != null)
                {
                    // Invoke runs Close on the GUI thread; closing the main form ends
                    // Application.Run, so the Join below can return.
                    window.Invoke(new MethodInvoker(window.Close));
                }
                // The timeout bounds the wait to 10 seconds if the loop does not end.
                gui.Join(10000);
                application.Dispose();
            }
        }
    }
}
