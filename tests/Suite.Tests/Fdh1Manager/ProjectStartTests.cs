using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Fdh1.Shared;
using Briririx.Fdh1.Shared.Controls;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The FDH-1 Manager started with a file that is no project: it refuses the file with its
    /// message and asks for a project to create or open.
    /// </summary>
    public class ProjectStartTests
    {
        [Fact]
        public void AFileThatIsNoProjectIsRefusedAtStartAndAProjectIsAskedFor()
        {
            string file = Path.Combine(Path.GetTempPath(), "fdh1-" + Guid.NewGuid().ToString("N") + ".fdh1");
            File.WriteAllText(file, "not a project database, just some text that fills more than one page of the file header");
            // the host finds its device application beside the program (see DeviceGuiTests)
            AppDomain domain = AppDomain.CreateDomain("Fdh1ProjectStart", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALVATEC.UacHelper.exe"), new string[0]);
                domain.SetData("project", file);
                domain.DoCallBack(Start);
                Assert.StartsWith("[The selected Project file '" + file + "' cannot be opened.", (string)domain.GetData("shown"));
                Assert.EndsWith("][CreateOrOpenProjectDialog]", (string)domain.GetData("shown"));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(file);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            return new[] { parent }.Concat(parent.Controls.Cast<Control>().SelectMany(All));
        }

        private static void Start()
        {
            using (SingleControlHostForm form = new SingleControlHostForm(new[] { (string)AppDomain.CurrentDomain.GetData("project") }))
            using (Timer answer = new Timer { Interval = 200 })
            {
                string shown = "";
                // the user closes each window shown over the form
                answer.Tick += delegate
                {
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != form).ToArray())
                    {
                        FieldInfo text = other.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        bool dialog = All(other).OfType<CreateOrOpenProjectDialog>().Any();
                        shown += "[" + (text != null ? text.GetValue(other) : dialog ? "CreateOrOpenProjectDialog" : other.GetType().Name) + "]";
                        other.Close();
                    }
                };
                answer.Start();
                form.Show();
                // the project opens as the window is first activated (by the window manager)
                typeof(SingleControlHostForm).GetMethod("SingleControlHostFormActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                DateTime end = DateTime.Now.AddSeconds(30);
                while (DateTime.Now < end && !shown.Contains("CreateOrOpenProjectDialog"))
                    Application.DoEvents();
                AppDomain.CurrentDomain.SetData("shown", shown);
            }
        }
    }
}
