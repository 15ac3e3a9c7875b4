using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using BrinoLin.Infrastructure.Localization;

using ALVATEC.OpcWizard;
using AlvatecOpcRegistrator;
using BrinoLin.Infrastructure.Logging;
using System.IO;

[assembly: EmbeddedResX("ALVATEC.DcomWizard")]

namespace ALVATEC.DcomWizard
{
	public class MainClass
	{
      /// <summary>
      /// Windows Forms needs a single-threaded apartment on the UI thread; the OPC and COM dialogs
      /// depend on it.
      /// </summary>
      [STAThread()]
		static void Main()
		{
         InitializeLogging();

         // The wizard only opens when the OS check passes; otherwise the process exits without
         // showing anything.
         if (OpcWizardDlg.CheckOS())
         {
            AlvatecCtrl alvatecCtrl = new AlvatecServiceCtrl();
            
            Application.Run(new OpcWizardDlg(alvatecCtrl.GetExePath(), alvatecCtrl.GetExeName(), new OpcReg()));
         }
 		}

      private static void InitializeLogging()
      {
         Assembly asm = typeof(MainClass).Assembly;
         // CodeBase is a file URI; stripping the scheme prefix gives a local path. This does not
         // handle UNC or escaped characters.
         string path = Path.GetDirectoryName(asm.CodeBase.Replace("file:///", ""));
         string configFile = (path != null ? Path.Combine(path, "log4netConfig.xml") : "log4netConfig.xml");
         // The embedded logging config is used only when neither an external config beside the
         // assembly nor, in debug builds, the fixed override file exists.
         if (!File.Exists(configFile)
#if DEBUG
             && !File.Exists(@"C:\tmp\logger.conf.xml")
#endif
            )
         {
            Stream stream = asm.GetManifestResourceStream(typeof(MainClass), "log4netConfig.xml");
            if (stream == null)
               throw new ApplicationException("Failed to initialize logging");
            Log.Initialize(stream);
            stream.Close();
         }
      }
	}
}
