using System.Collections.Generic;
using System.Linq;
using Briririx.Adm.Controls.Oscilloscope;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using Xunit;

namespace Suite.Tests.AdmControls
{
    public class OscilloscopeRecorderTests
    {
        private sealed class Flags : IBasicDataObjectFlagsValue
        {
            public bool IsDAWritable { get { return true; } }
            public bool IsNotApplicable { get { return false; } }
            public bool IsApplicable { get { return true; } }
            public bool TestBinaryAnd(IBasicDataObjectFlagsValue other) { return true; }
            public IBasicDataObjectFlagsValue Clone() { return this; }
        }

        /// <summary>The GUI's managers as the recorder uses them: the device model's values by path.</summary>
        private class Manager : IControlManager, IDataManager
        {
            public readonly List<Observer> Observers = new List<Observer>();
            public readonly Dictionary<string, CoDIAValue> Values = new Dictionary<string, CoDIAValue>();
            public readonly List<string> Commands = new List<string>();

            public IResourceManager ResourceManager { get { return null; } }
            public IInteractionManager InteractionManager { get { return null; } }
            public void RegisterManageableControl(IManageableControl control) { ((CommandAdapter)control).Connect(this); }
            public void UnregisterManageableControl(IManageableControl control) { }
            public void RegisterObserver(Observer observer) { Observers.Add(observer); }
            public void Write(DataPath dataPath, CoDIAValue value) { Commands.Add(dataPath + " " + (int)((CommandValue)value).State); }
            public void AddObserver(Observer observer) { Observers.Add(observer); }
            public void AddObserver(ObserverCollection observers) { Observers.AddRange(observers); }
            public void Read(int clientReference, DataPath dataPath, ReadCompleteNotificationDelegate done) { }
            public void Read(DataReference reference, ReadCompleteNotificationDelegate done) { Read(new[] { reference }, done); }
            public void Write(int clientReference, DataPath dataPath, CoDIAValue value) { }
            public void Write(int clientReference, DataPath dataPath, CoDIAValue value, WriteCompleteNotificationDelegate done) { Commands.Add(dataPath + " " + (int)((CommandValue)value).State); }

            public void Read(DataReference[] references, ReadCompleteNotificationDelegate done)
            {
                done(CoDIAException.Success, references.Select(r => new ReadResponseData(new Flags(), r.ClientReference,
                    Values[string.Join(".", r.DataObjectReference.Value)], string.Join(".", r.DataObjectReference.Value))).ToArray());
            }

            public void Publish(string path, CoDIAValue value)
            {
                foreach (Observer observer in Observers.ToList())
                {
                    foreach (KeyValuePair<int, DataPath> subscription in observer.Subscriptions.Where(s => s.Value.ToString() == path).ToList())
                    {
                        observer.Publish(new SubscriptionData(new Flags(), subscription.Key, value, true, true, path));
                    }
                }
            }
        }

        [Fact]
        public void ARecordingIsStartedReceivedInPassesAndHandedOnWhenTheDeviceIsDone()
        {
            Manager manager = new Manager();
            manager.Values["Osci.RecordSettings.RecordCount"] = new U32Value(1);
            manager.Values["Osci.RecordSettings.ShowNewRecordings"] = new BooleanValue(true);
            manager.Values["Osci.RecordSettings.C_OSZI_MEASUREMENT.ExternalRecording"] = new BooleanValue(false);
            manager.Values["Osci.Recording.RecordingData"] = new GenericValue<OsciRecordingData>(
                new OsciRecordingData { DataSize = 8, RecordingLength = 3, RecordingAmplitude = 2 });
            OscilloscopeRecorder recorder = new OscilloscopeRecorder { DataPath = new DataPath("Osci"), DataPathValid = true };
            recorder.Initialize((IControlManager)manager, null, null, null);
            recorder.Initialize((IDataManager)manager, null, null, null);
            List<string> events = new List<string>();
            OscilloscopeRecorder.RecordingDoneEventArgs done = null;
            recorder.RecordingStarted += (s, e) => events.Add("started " + e.CurrentRecording + "/" + e.TotalRecordings);
            recorder.RecordDataUpdated += (s, e) => events.Add("received " + e.ReceivedBytes + "/" + e.TotalBytes);
            recorder.RecordingDone += (s, e) => done = e;

            manager.Publish("Osci.Recording.StartRecording", new CommandValue(ECommandState.Inactive));
            Assert.True(recorder.StartRecording());
            Assert.Equal(new[] { "Osci.Recording.StartRecording " + (int)ECommandState.Start }, manager.Commands);

            manager.Publish("Osci.Recording.RecordingState", new I32Value((int)OsciRecordingState.RecorderRecording));
            manager.Publish("Osci.Recording.RecordedData", new ByteArrayValue(new byte[] { 0xFF, 0xFF, 0x80, 0x00 }));
            manager.Publish("Osci.Recording.RecordedData", new ByteArrayValue(new byte[] { 0xFF, 0xFF, 0x80, 0x00, 0x00, 0x00, 0x80, 0x00 }));
            Assert.Null(done);
            manager.Publish("Osci.Recording.RecordingState", new I32Value((int)OsciRecordingState.RecorderDone));

            Assert.Equal(new[] { "started 1/1", "received 4/8", "received 8/8" }, events);
            Assert.False(done.Canceled);
            Assert.True(done.ShowRecording);
            Assert.Equal(new[] { 0.99997, 0.0, -1.0, 0.0 }, done.Data.Samples.Select(v => System.Math.Round(v, 5)));
        }
    }
}
