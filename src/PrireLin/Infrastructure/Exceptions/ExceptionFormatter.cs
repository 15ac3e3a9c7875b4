/*
 * Builds plain-text bug reports from an exception. Both public Create methods write a header: DTM
 * and frame names and versions, or program, command line, directory, user and machine.
 * AddCommonInfo then adds OS and CLR versions, and CreateErrorMessage adds the innermost message,
 * the whole exception chain via FormatExceptionStack, and a list of loaded assemblies.
 * FormatExceptionStack lists the chain innermost first, and formatExceptionInformation renders
 * each exception with its type, message, throwing method and a condensed stack.
 * FormatExceptionInformationSimple gives a one-line summary instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using static BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Infrastructure.Exceptions
{
  /// <summary>
  /// Creates an exception information that contains the full exception call information
  /// from the innermost exception encountered to the main method call.
  /// </summary>
  public static class ExceptionFormatter
  {
    /// <summary>
    /// Creates an error message containing DTM information and topmost Component information.
    /// </summary>
    public static string CreateDtmErrorMessage(string dtmName, string dtmVersion,
      string frameName, string frameVersion, Exception ex,
      MethodBase method = null)
    {
      var exceptionInformation = new System.Text.StringBuilder();
      exceptionInformation.Append("Please copy this text and include it in your bug report:");
      exceptionInformation.Append(Environment.NewLine);
      exceptionInformation.Append("DTM: ");
      exceptionInformation.Append(dtmName);
      exceptionInformation.Append(" ");
      exceptionInformation.Append(dtmVersion);
      exceptionInformation.Append(" Frame: ");
      exceptionInformation.Append(frameName);
      exceptionInformation.Append(" ");
      exceptionInformation.Append(frameVersion);
      exceptionInformation.Append(Environment.NewLine);
      AddCommonInfo(exceptionInformation);
      CreateErrorMessage(exceptionInformation, ex, method);

      return exceptionInformation.ToString();
    }


    public static string CreateStandaloneErrorMessage(Exception ex, MethodBase method = null)
    {
      var assembly = Assembly.GetEntryAssembly();
      var assemblyName = assembly.GetName();
      // Name and version come from the process's entry assembly; GetFileNameWithoutExtension also
      // drops anything after the last dot of the simple name, so "My.App" becomes "My".
      return CreateStandaloneErrorMessage(
        System.IO.Path.GetFileNameWithoutExtension(assemblyName.Name),
        assemblyName.Version.ToString(), ex, method);
    }

    public static string CreateStandaloneErrorMessage(
      string programName, string programVersion,
      Exception ex, MethodBase method = null)
    {
      var exceptionInformation = new System.Text.StringBuilder();
      exceptionInformation.Append("Please copy this text and include it in your bug report:");
      exceptionInformation.Append(Environment.NewLine);
      exceptionInformation.Append("Application: ");
      exceptionInformation.Append(programName);
      exceptionInformation.Append(" ");
      exceptionInformation.Append(programVersion);
      exceptionInformation.Append(Environment.NewLine);

      exceptionInformation.Append("Commandline: ");
      exceptionInformation.Append(Environment.CommandLine);
      exceptionInformation.Append(Environment.NewLine);

      exceptionInformation.Append("Directory: ");
      exceptionInformation.Append(Environment.CurrentDirectory);
      exceptionInformation.Append(" User: ");
      exceptionInformation.Append(Environment.UserName);
      exceptionInformation.Append(" Machine: ");
      exceptionInformation.Append(Environment.MachineName);
      exceptionInformation.Append(Environment.NewLine);
      AddCommonInfo(exceptionInformation);
      CreateErrorMessage(exceptionInformation, ex, method);

      return exceptionInformation.ToString();
    }

    static void AddCommonInfo(StringBuilder exceptionInformation)
    {
      // execution environment OS and CLR
      exceptionInformation.Append("OS: ");
      exceptionInformation.Append(Environment.OSVersion);
      exceptionInformation.Append(" CLR: ");
      exceptionInformation.Append(Environment.Version);
      exceptionInformation.Append(Environment.NewLine);
    }

    public static string FormatExceptionInformationSimple(Exception ex)
    {
      DbC.RequireParameterNotNull(typeof (ExceptionFormatter), ex);
      var exceptionInformation = string.Empty;
      do
      {
        if (exceptionInformation.Length > 0)
        {
          exceptionInformation += "; Inner exception: ";
        }
        // Each level adds "Type: Message", outermost first. For example, an
        // InvalidOperationException wrapping an IOException gives
        // "System.InvalidOperationException: a; Inner exception: System.IO.IOException: b".
        exceptionInformation += ex.GetType() + ": " + ex.Message;
        ex = ex.InnerException;
      }
      while (ex != null);

      return exceptionInformation;
    }


    static void CreateErrorMessage(StringBuilder exceptionInformation, Exception ex,
      MethodBase method)
    {
      // ex must not be null; the headline is the message of the last exception in the
      // InnerException chain.
      Exception innermostException = ex;
      while (innermostException.InnerException != null)
      {
        innermostException = innermostException.InnerException;
      }

      exceptionInformation.Append("The application has encountered a critical error:");
      exceptionInformation.Append(Environment.NewLine);
      exceptionInformation.Append(innermostException.Message);
      exceptionInformation.Append(Environment.NewLine);
      exceptionInformation.Append(Environment.NewLine);

      FormatExceptionStack(exceptionInformation, ex, method);

      exceptionInformation.Append(Environment.NewLine);
      exceptionInformation.Append("Loaded assemblies: ");
      exceptionInformation.Append(Environment.NewLine);

      List<Assembly> assemblyList = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
      // Assemblies are sorted by ordinal comparison of their full names, so the listed order does
      // not depend on load order.
      assemblyList.Sort((assembly, assembly1) => (string.CompareOrdinal(assembly.FullName, assembly1.FullName)));
      var invalidVersion = new Version(0, 0, 0, 0);
      foreach (var assembly in assemblyList)
      {
        if (!assembly.GlobalAssemblyCache && assembly.GetName().Version != invalidVersion)
        {
          exceptionInformation.Append(assembly.FullName);
          // Reading Location can throw, as it does for dynamic assemblies. The full name and "
          // Location: " are already written by then, so such an entry reads "Name Location: Error
          // on getting info for Name: message".
          try
          {
            exceptionInformation.Append(" Location: ");
            exceptionInformation.Append(assembly.Location);
            exceptionInformation.Append(Environment.NewLine);
          }
          catch (Exception e)
          {
            exceptionInformation.Append("Error on getting info for ");
            exceptionInformation.Append(assembly.FullName);
            exceptionInformation.Append(": ");
            exceptionInformation.Append(e.Message);
            exceptionInformation.Append(Environment.NewLine);
          }
        }
      }
    }

    public static void FormatExceptionStack(StringBuilder exceptionInformation, Exception ex,
      MethodBase method = null)
    {
      var exceptionList = new ArrayList();
      //order exceptions Inner to Outer
      while (ex != null)
      {
        exceptionList.Add(ex);
        ex = ex.InnerException;
      }
      // The chain is collected outer to inner and then reversed, so index 0 is the innermost
      // exception; for A wrapping B wrapping C, the list becomes C, B, A.
      exceptionList.Reverse();

      exceptionInformation.Append("Innermost exception:");
      exceptionInformation.Append(Environment.NewLine);

      // ex must not be null, because with an empty chain this index read throws. The innermost
      // entry is removed here, so the later loop prints only B and A.
      ex = exceptionList[0] as Exception;
      exceptionList.RemoveAt(0);
      formatExceptionInformation(exceptionInformation, ex, method, true);

      exceptionInformation.Append(Environment.NewLine);

      exceptionInformation.Append("Sequence stacks:");
      exceptionInformation.Append(Diagnostic.GetSequenceStacks());

      exceptionInformation.Append(Environment.NewLine);

      exceptionInformation.Append("Outer exceptions in the order Innermost -> Outermost:");
      exceptionInformation.Append(Environment.NewLine);

      foreach (Exception innerException in exceptionList)
      {
        // Each outer exception gets the "Raised because of" heading because firstException is
        // false; the method argument is passed along but is only used for the innermost exception.
        formatExceptionInformation(exceptionInformation, innerException, method, false);
      }
    }

    static void formatExceptionInformation(StringBuilder exceptionInformation, Exception ex,
      MethodBase method, bool firstException)
    {
      // TargetSite can be null, for example for an exception that was created but never thrown;
      // only the innermost exception then falls back to the method given by the caller.
      MethodBase site = ex.TargetSite;
      if (site == null)
      {
        if (firstException)
        {
          // the site _should_ be set but isnt always sometimes but we got an overall method
          site = method;
        }
      }

      exceptionInformation.Append(Environment.NewLine);

      if (!firstException)
      {
        exceptionInformation.Append("Raised because of");
        exceptionInformation.Append(Environment.NewLine);
      }

      exceptionInformation.Append(
        "---------------------------------------------------------------------------------------------------------        ");
      exceptionInformation.Append(Environment.NewLine);
      exceptionInformation.Append(Environment.NewLine);

      exceptionInformation.Append("Type:    ");
      exceptionInformation.Append(ex.GetType().ToString());
      exceptionInformation.Append(Environment.NewLine);
      exceptionInformation.Append("Message: ");
      exceptionInformation.Append(ex.Message);
      exceptionInformation.Append(Environment.NewLine);

      if (site != null)
      {
        exceptionInformation.Append("Class:   ");
        // DeclaringType is null for global module methods, and the Class line is then left empty.
        if (site.DeclaringType != null)
        {
          exceptionInformation.Append(site.DeclaringType.FullName);
        }

        exceptionInformation.Append(Environment.NewLine);
        exceptionInformation.Append("Method:  ");
        exceptionInformation.Append(site);
        exceptionInformation.Append(Environment.NewLine);
      }

      if (ex.StackTrace != null)
      {
        exceptionInformation.Append("Place:   ");

        // Splitting on carriage return and line feed separately leaves empty entries between the
        // two characters of each line break; the loop skips these and any whitespace-only lines.
        string[] stackTrace = ex.StackTrace.Split(new char[]
        {
          (char) 0x0D, (char) 0x0A
        });
        bool firstLine = true;
        foreach (var stackLocation in stackTrace)
        {
          if (stackLocation == null || stackLocation.Trim() == string.Empty)
          {
            continue;
          }

          if (!firstLine)
          {
            // The first frame follows "Place:   " directly, and each later frame starts with six
            // spaces instead.
            exceptionInformation.Append("      ");
          }
          firstLine = false;
          var location = stackLocation;
          var insert = location.IndexOf(" at ", StringComparison.Ordinal);
          if (insert > 0)
          {
            location = location.Remove(0, insert + " at ".Length);
          }

          // Only the text before the first parenthesis is kept and "()" is appended, so the
          // parameter list is dropped: N.C.M(Int32 x) becomes N.C.M().
          var methodWithParameters = location.Split(new[] {'('});
          var methodName = methodWithParameters[0];
          exceptionInformation.Append(methodName);
          exceptionInformation.Append("()");
          insert = stackLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
          if (insert > 0)
          {
            exceptionInformation.Append(" at ");
            var fileAndLine = stackLocation.Remove(0, insert);
            exceptionInformation.Append(fileAndLine);
          }
          exceptionInformation.Append(Environment.NewLine);
        }

        exceptionInformation.Append(Environment.NewLine);
      }
    }
  }
}
