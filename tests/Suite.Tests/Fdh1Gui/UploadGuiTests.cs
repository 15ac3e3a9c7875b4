using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Gui.Upload;
using Briririx.Services.CommonLibrary;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.Fdh1Gui
{
    public class UploadGuiTests
    {
        /// <summary>The GUI port's servers as the GUI manager calls them: keep what was subscribed and written.</summary>
        private class Servers : IExtendedBaseSubscriptionServer, IDataAccessServer
        {
            public readonly List<KeyValuePair<int, DataReference[]>> Subscribed = new List<KeyValuePair<int, DataReference[]>>();
            public readonly List<string> Written = new List<string>();

            public void PublishRequest(int requestId, int subscriptionId) { }
            public void SubscribeRequest(int requestId, DataReference[] dataReferences) { Subscribed.Add(new KeyValuePair<int, DataReference[]>(requestId, dataReferences)); }
            public void UnsubscribeRequest(int requestId, int subscriptionId) { }
            public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests) { }
            public void SetAccessModeRequest(int requestId, DataAccessMode accessMode) { }
            public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences) { }
            public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas) { Written.AddRange(writeRequestDatas.Select(w => w.DataObjectReference.ToString())); }
            public void CommitRequest(int requestId) { }
            public void RollbackRequest(int requestId) { }
            public void FreezeRequest(int requestId) { }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void ACancelledUploadStartsTheCancelCommandAndEndsOnTheSummaryWithTheDevicesMessage()
        {
            using (Form form = new Form())
            using (UploadGui gui = new UploadGui())
            {
                gui.Dock = DockStyle.Fill;
                form.Controls.Add(gui);
                Servers servers = new Servers();
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1Gui", "1");
                gui.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1Gui", "1"), servers, servers);
                form.Show();
                Wizard wizard = Field<Wizard>(gui, "wizard");
                List<Button> buttons = wizard.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().ToList();

                buttons.Single(b => b.Text == "Next >").PerformClick();
                Assert.Equal("wizardpageUploadData", wizard.SelectedPage.Name);
                Assert.Equal(new[] { "Upload.UploadFramData" }, servers.Written);

                // the cancel runs beside the upload; the page stays until the upload has ended
                buttons.Single(b => b.Text == "Cancel").PerformClick();
                Assert.Equal(new[] { "Upload.UploadFramData", "Upload.CancelCommand" }, servers.Written);
                Assert.Equal("wizardpageUploadData", wizard.SelectedPage.Name);

                KeyValuePair<int, DataReference[]> command = servers.Subscribed.Last(s => s.Value.Any(r => r.DataObjectReference.ToString() == "Upload.UploadFramData"));
                gui.GuiManager.SubscribeResponse(command.Key, null, new[] { 0 }, 42);
                foreach (CommandValue state in new[] { new CommandValue(ECommandState.Active),
                    new CommandValue(ECommandState.Canceled, SerializationHelper.Serialize(new UnlocalizedString("Upload aborted by the device."))) })
                {
                    gui.GuiManager.PublishNotification(new[] { new PublishNotificationData(42, new[] { new SubscriptionData(null, 0, state, true, false, "UploadFramData") }) });
                }

                Assert.Equal("wizardpageFinal", wizard.SelectedPage.Name);
                string summary = Field<Control>(gui, "labelSummary").Text;
                Assert.Equal("Wizard execution was canceled." + System.Environment.NewLine + "Upload aborted by the device.", summary);
            }
        }
    }
}
