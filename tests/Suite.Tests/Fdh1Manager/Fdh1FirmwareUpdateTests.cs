using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Briririx.Fdh1.Shared;
using Briririx.Fdh1.Shared.Database;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Wizard;
using PrireLin.Tools.FirmwareFileFramework.Crc;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The firmware update from the FDH-1 Manager: the host opens the firmware update GUI (062) on
    /// the device model's firmware update port, the user picks a firmware file and starts; the
    /// update manager resets the FDH-1 on USB into its bootloader, writes the file's blocks and
    /// reads the FDH-1's identification once it runs the new firmware.
    /// </summary>
    public class Fdh1FirmwareUpdateTests : IDisposable
    {
        private readonly string _stateDir = Path.Combine(Path.GetTempPath(), "fdh1-fwup-" + Guid.NewGuid().ToString("N"));

        public Fdh1FirmwareUpdateTests()
        {
            Directory.CreateDirectory(_stateDir);
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", _stateDir);
            File.WriteAllText(Path.Combine(_stateDir, "fdh1-usb"), "F0004711\tTANK-3\t1.0.0.0\n");
        }

        public void Dispose()
        {
            // The variable is process wide, so it is cleared before the directory, with the image
            // and project, is deleted recursively.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
            Directory.Delete(_stateDir, true);
        }

        private static byte[] Crc(byte[] data, int start, int end)
        {
            // The end index is exclusive: Crc(image, 256, 706) covers the 450 bytes after the
            // header.
            CrcCcittKermit crc = new CrcCcittKermit();
            crc.Write(data, start, end - start);
            return crc.CRC;
        }

        /// <summary>A firmware file as 003's AdmFirmwareFile reads it (header revision 1).</summary>
        private string FirmwareFile(string type, string version)
        {
            // A 256-byte header followed by 450 data bytes, all zero, for 706 bytes in all.
            byte[] image = new byte[256 + 450];
            Encoding.ASCII.GetBytes(type).CopyTo(image, 0);
            Encoding.ASCII.GetBytes(version).CopyTo(image, 32);
            image[66] = 1;
            // Four-byte data length at offset 250, matching the 450 bytes appended.
            BitConverter.GetBytes(450).CopyTo(image, 250);
            byte[] dataCrc = Crc(image, 256, image.Length);
            image[254] = dataCrc[0];
            image[255] = dataCrc[1];
            // The header CRC covers bytes 0 to 247 and is stored just after them at 248 and 249;
            // the data CRC sits at 254 and 255.
            byte[] headerCrc = Crc(image, 0, 248);
            image[248] = headerCrc[0];
            image[249] = headerCrc[1];
            string path = Path.Combine(_stateDir, "firmware.bin");
            File.WriteAllBytes(path, image);
            return path;
        }

        /// <summary>The FDH-1 keeps its new firmware: Check Device in the dialog opened again reads its version.</summary>
        [Fact]
        public void TheFirmwareFileIsWrittenToTheFdh1()
        {
            Assert.Equal("Firmware update successfully finished! FDH-1 2.1.0.3 F0004711, checked again: 2.1.0.3, closed", Run(FirmwareFile("FDH-1 FIRMWARE", "2.1.0.3")));
        }

        /// <summary>A file that is no firmware (its header cannot be read) cannot be started; the file name's tooltip says why.</summary>
        [Fact]
        public void AFileThatIsNoFirmwareIsRefused()
        {
            string path = Path.Combine(_stateDir, "notes.bin");
            File.WriteAllText(path, "These are notes, no firmware.");
            // No device type is read from this file, so Next never becomes usable and Update
            // reports the last line of the file name's tooltip.
            Assert.Equal("Start not available: Error reading firmware file:Invalid firmware file (error parsing header).", Run(path));
        }

        private static string Run(string file)
        {
            // The program's device handling looks for its driver beside the entry assembly, so the
            // domain first runs the helper executable, which does nothing without arguments.
            AppDomain domain = AppDomain.CreateDomain("Fdh1FirmwareUpdate", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("file", file);
                // The project lies beside the firmware file in the state directory, so Dispose
                // removes it too.
                string project = Path.Combine(Path.GetDirectoryName(file), "plant.fdh1");
                SqlDatabase database = SqlDatabase.CreateNew(project);
                database.Open();
                database.SetProjectSettings("FieldbusType", "1");
                database.Close();
                domain.SetData("project", project);
                // Update runs in the other domain and sees only what SetData passed; its string
                // comes back through GetData, and the finally clause unloads the domain even when
                // a step throws.
                domain.DoCallBack(Update);
                return (string)domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            while (field == null && type != null)
            {
                // GetField with NonPublic does not find private fields declared on a base class,
                // so the loop climbs the hierarchy; if no class declares the name, field stays
                // null and GetValue throws.
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                type = type.BaseType;
            }
            return (T)field.GetValue(owner);
        }

        private static bool Until(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Everything runs on the UI thread, so DoEvents is what lets the GUI progress while
            // waiting; the final check still counts a condition met exactly at the deadline.
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return done();
        }

        private static string Text(Control control)
        {
            // A UniversalLabel keeps its text in an inner label; any other control passed here
            // must hold an inner _textBox.
            return control is UniversalLabel ? Field<Control>(control, "_label").Text : Field<TextBox>(control, "_textBox").Text;
        }

        private static void Update()
        {
            string file = (string)AppDomain.CurrentDomain.GetData("file");
            string result = "no GUI";
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            using (Timer yes = new Timer { Interval = 50 })
            {
                // the GUI's warning that data on the FDH-1 may be lost: Yes
                yes.Tick += delegate
                {
                    // The Timer's Tick runs inside a modal box's message loop as well, so every
                    // visible MessageBoxForm is answered with Yes; "&" is stripped because a
                    // mnemonic may be marked in the text.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                        Field<Button[]>(box, "buttons").First(b => b != null && b.Text.Replace("&", "") == "Yes").PerformClick();
                };
                yes.Start();
                form.Show();
                // the project opens as the window is first activated: the attached FDH-1 connects and
                // its online GUI docks; All Functions > Update Firmware/Language... once it is enabled
                typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                global::Briririx.Fdh1.Gui.FirmwareUpdate.FirmwareUpdateGui gui = null;
                // Used for both openings: it waits up to 30 s for the menu item to exist and be
                // enabled, opens All Functions, then waits for the modal dialog to host the
                // firmware update GUI, leaving it in gui.
                Func<bool> open = () =>
                {
                    ToolStripMenuItem menuItem = null;
                    Until(() => (menuItem = All(form).Where(c => c.GetType().Name == "IdentificationArea").Select(c => Field<ToolStripMenuItem>(c, "menuitemOpenFirmwareUpdate")).FirstOrDefault()) != null && menuItem.Enabled, 30);
                    ((Button)All(form).First(c => c.Text == "All Functions...")).PerformClick();
                    menuItem.PerformClick();
                    return Until(() => (gui = Field<Form>(form, "_modalDialog") == null ? null : Field<Form>(form, "_modalDialog").Controls.OfType<global::Briririx.Fdh1.Gui.FirmwareUpdate.FirmwareUpdateGui>().SingleOrDefault()) != null, 30);
                };
                if (open())
                {
                    RadioButtonGroup source = Field<RadioButtonGroup>(Field<EnumRadioGroup>(gui, "enumRadioGroupInternalOrFile"), "radioGroupValue");
                    // The choice list fills asynchronously; the entry whose enumeration value is 1
                    // is picked once both entries are there.
                    Until(() => source.Items.Count == 2, 20);
                    source.Items.Cast<RadioButtonGroupItem>().Single(i => ((EnumerationListEntry)i.Tag).Value.Value == 1).Checked = true;
                    StringTextbox fileName = Field<StringTextbox>(gui, "fileName");
                    TextBox box = Field<TextBox>(fileName, "_textBox");
                    Until(() => !box.ReadOnly && box.Enabled, 20);
                    box.Text = file;
                    // Setting the inner box's text alone does not hand the path to the
                    // StringTextbox; Commit does this as leaving the box would.
                    typeof(StringTextbox).GetMethod("Commit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fileName, null);
                    StringTextbox deviceType = Field<StringTextbox>(gui, "fileDeviceType");
                    // A readable header fills in the device type; for an unreadable file this wait
                    // simply runs out after 20 s.
                    Until(() => Text(deviceType) != "", 20);
                    Button next = null;
                    if (!Until(() => (next = Buttons(gui).FirstOrDefault(b => b.Text == "Next >" && b.Visible && b.Enabled)) != null, 5))
                        result = "Start not available: " + Field<ToolTip>(fileName, "tooltipProxy").GetToolTip(fileName).Split('\n').Last();
                    else
                    {
                        next.PerformClick();
                        UniversalLabel finished = Field<UniversalLabel>(gui, "universalLabelMessageFinishedSuccessOrError");
                        // the wizard shows its last page, which tells how the update ended
                        if (!Until(() => All(gui).Any(c => c.Visible && c.Text == "Firmware Update - Step 3 of 3"), 60))
                            result = "no result page";
                        else // the dialog shows the connected FDH-1: its product code, new revision and serial
                            result = Text(finished) + " " + Text(Field<StringTextbox>(gui, "protocolRevision")) + " " + Text(Field<StringTextbox>(gui, "softwareRevision"))
                            + " " + Text(Field<StringTextbox>(gui, "serialNumber"));
                        // the user closes the dialog with its Close button, opens it again and checks the device
                        Buttons(gui).First(b => b.Text == "Close" && b.Visible).PerformClick();
                        // The dialog must be gone or hidden before open clicks the menu item a
                        // second time.
                        Until(() => Field<Form>(form, "_modalDialog") == null || !Field<Form>(form, "_modalDialog").Visible, 30);
                        if (open())
                        {
                            // The command button is a composite; the first Button inside it is the
                            // one clicked.
                            Button check = Buttons(Field<CommandButton>(gui, "commandButtonCheckDevice")).First();
                            Until(() => check.Enabled, 20);
                            check.PerformClick();
                            // (the dialog shows the values it read last until the check has read the device)
                            Until(() => !check.Enabled, 5);
                            Until(() => check.Enabled, 30);
                            result += ", checked again: " + Text(Field<StringTextbox>(gui, "softwareRevision"));
                            Buttons(gui).First(b => b.Text == "Close" && b.Visible).PerformClick();
                        }
                        // ", closed" or ", open" is appended even when the reopening failed.
                        result += Until(() => Field<Form>(form, "_modalDialog") == null || !Field<Form>(form, "_modalDialog").Visible, 30) ? ", closed" : ", open";
                    }
                }
                AppDomain.CurrentDomain.SetData("result", result);
                // Messages are pumped for five more seconds before the form is disposed.
                Until(() => false, 5);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Depth first, each control before its children, with the parent itself included.
            return new[] { parent }.Concat(parent.Controls.Cast<Control>().SelectMany(All));
        }

        private static System.Collections.Generic.IEnumerable<Button> Buttons(Control parent)
        {
            // Unlike All it leaves out the parent itself and yields each level's buttons before
            // those of deeper levels.
            return parent.Controls.OfType<Button>().Concat(parent.Controls.Cast<Control>().SelectMany(Buttons));
        }
    }
}
