/*
 * Prepares and undoes machine state for the Alvatec tests. The constructor saves the values under
 * two local machine registry keys, then points the service's ImagePath at ALVATECService.exe in
 * the test output folder and sets port, manual startup and no minimized start. Dispose stops the
 * service if it runs and writes the saved values back. Static helpers supply the control center's
 * resource manager, a device model wired to a MessageRecorder, a message-pumping wait, a wait for
 * the server's status call and reflective field access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALVATEC;
using ALVATEC.NorleRix;
using BrinoLin.Infrastructure.Localization;
using Microsoft.Win32;

namespace Suite.Tests.Alvatec
{
    /// <summary>
    /// Installs the stand-in ALVATEC server (ALVATECService.exe beside the tests) as the service
    /// ALVATECService, points the settings at a test port and restores the registry afterwards.
    /// </summary>
    internal sealed class AlvatecTestSetup : IDisposable
    {
        /// <summary>
        /// Port written to the settings and the default for WaitForServer; a test that needs a port
        /// with nothing listening passes a different number.
        /// </summary>
        public const ushort Port = 25161;

        private const string SettingsKey = AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS;
        private const string ServiceKey = AlvatecConst.RegistrySettings.REGKEY_ALVATEC_SERVICE;

        /// <summary>
        /// Saved values of each key, or null when the key did not exist before; Restore then
        /// deletes the key instead.
        /// </summary>
        private readonly Dictionary<string, object> _savedSettings;
        private readonly Dictionary<string, object> _savedService;

        public AlvatecTestSetup()
        {
            _savedSettings = Save(SettingsKey);
            _savedService = Save(ServiceKey);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceKey))
            {
                // The path is quoted so that a base directory containing spaces still forms a
                // single command path.
                key.SetValue("ImagePath", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATECService.exe") + "\"");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SettingsKey))
            {
                // The values are written as ints, so the registry stores them as DWORDs.
                key.SetValue("Port", (int)Port);
                key.SetValue("StartALVATECAutomatic", (int)EnumAlvatecStartupType.Manually);
                key.SetValue("StartMinimize", 0);
            }
        }

        /// <summary>
        /// The resource manager of the control center, registered by Entry with the control
        /// center's resource files.
        /// </summary>
        public static IResourceManager Resources()
        {
            // Constructing Entry registers the NorleRix device type with its resource files; the
            // check limits this to the first call.
            if (!CodiaResourceManager.IsDeviceTypeRegistered("NorleRix"))
            {
                new Entry();
            }
            return CodiaResourceManager.GetResourceManager("NorleRix", "SingleInstance");
        }

        /// <summary>
        /// A device model wired as the UAC helper wires it, with recorders for its messages and
        /// change notifications.
        /// </summary>
        public static DeviceModel NewModel(MessageRecorder messages)
        {
            DeviceModel model = new DeviceModel(Resources());
            model.MsgBox = messages;
            // The model serves as its own settings provider, and one recorder serves as both
            // message box and change notification target.
            model.SettingsProvider = model;
            model.ChangeNotificationTarget = messages;
            return model;
        }

        /// <summary>
        /// Returns false on timeout instead of asserting; between checks it pumps messages and
        /// sleeps 50 ms, so UI work on this thread keeps running.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Waits until the server started as the service answers GetStatus with OK.
        /// </summary>
        public static bool WaitForServer(int port = Port)
        {
            // Each poll calls GetStatus through the web service client. A WebException while the
            // server is not yet listening counts as not ready, and other exceptions propagate.
            ALVATECServer.ALVATEC client = new ALVATECServer.ALVATEC();
            client.Url = "http://127.0.0.1:" + port;
            return WaitFor(() =>
            {
                try
                {
                    return client.GetStatus() == ALVATECServer.ALVATECStatus.OK;
                }
                catch (System.Net.WebException)
                {
                    return false;
                }
            }, 10000);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public void Dispose()
        {
            // The service is stopped first when running, then both keys are restored.
            AlvatecServiceCtrl service = new AlvatecServiceCtrl();
            if (service.IsRunning())
            {
                service.Stop();
            }
            Restore(SettingsKey, _savedSettings);
            Restore(ServiceKey, _savedService);
        }

        /// <summary>
        /// Copies every value name and value of the key, or returns null when the key is absent.
        /// </summary>
        private static Dictionary<string, object> Save(string keyName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
            {
                if (key == null)
                {
                    return null;
                }
                Dictionary<string, object> values = new Dictionary<string, object>();
                foreach (string name in key.GetValueNames())
                {
                    values[name] = key.GetValue(name);
                }
                return values;
            }
        }

        /// <summary>
        /// With no saved values, the whole key tree is removed, without error if it is already
        /// missing. Otherwise each current value is deleted first, so values added by the test do
        /// not survive, and the saved ones are written back; subkeys are left as they are.
        /// </summary>
        private static void Restore(string keyName, Dictionary<string, object> values)
        {
            if (values == null)
            {
                Registry.LocalMachine.DeleteSubKeyTree(keyName, false);
                return;
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyName))
            {
                foreach (string name in key.GetValueNames())
                {
                    key.DeleteValue(name, false);
                }
                foreach (KeyValuePair<string, object> value in values)
                {
                    key.SetValue(value.Key, value.Value);
                }
            }
        }
    }

    /// <summary>
    /// Records the message boxes and change notifications of a device model.
    /// </summary>
    internal sealed class MessageRecorder : IMsgBox, IChangeNotification
    {
        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// The add is locked on the list, so readers that lock it see a consistent list.
        /// </summary>
        void IMsgBox.ShowMessageBox(string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            lock (Messages)
            {
                Messages.Add(text);
            }
        }

        /// <summary>
        /// Change notifications are accepted and ignored.
        /// </summary>
        void IChangeNotification.ChangeNotification()
        {
        }
    }
}
