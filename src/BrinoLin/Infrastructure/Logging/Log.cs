using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using log4net;
using log4net.Config;
using log4net.Core;

namespace BrinoLin.Infrastructure.Logging
{
  /// <summary>
  /// Static facade over log4net. Every logging or level-check call configures log4net on first use
  /// by searching for log4netConfig.xml, so callers never need to initialize explicitly.
  /// </summary>
  public static class Log
  {
    private static bool _initialized;
    private static string _configFilePath;
    
    /// <summary>
    /// Level checks that let callers skip building expensive messages. A null caller always reports
    /// false and never triggers initialization.
    /// </summary>
    public sealed class IsEnabledFor
    {
      public static bool Trace(Type o)
      {
        return Level(o, log4net.Core.Level.Trace);
      }

      public static bool Trace(string o)
      {
        return Level(o, log4net.Core.Level.Trace);
      }

      public static bool Trace(object o)
      {
        return Level(o, log4net.Core.Level.Trace);
      }

      public static bool Debug(Type o)
      {
        return Level(o, log4net.Core.Level.Debug);
      }

      public static bool Debug(string o)
      {
        return Level(o, log4net.Core.Level.Debug);
      }

      public static bool Debug(object o)
      {
        return Level(o, log4net.Core.Level.Debug);
      }

      public static bool Info(Type o)
      {
        return Level(o, log4net.Core.Level.Info);
      }

      public static bool Info(string o)
      {
        return Level(o, log4net.Core.Level.Info);
      }

      public static bool Info(object o)
      {
        return Level(o, log4net.Core.Level.Info);
      }

      public static bool Warn(Type o)
      {
        return Level(o, log4net.Core.Level.Warn);
      }

      public static bool Warn(string o)
      {
        return Level(o, log4net.Core.Level.Warn);
      }

      public static bool Warn(object o)
      {
        return Level(o, log4net.Core.Level.Warn);
      }

      public static bool Error(Type o)
      {
        return Level(o, log4net.Core.Level.Error);
      }

      public static bool Error(string o)
      {
        return Level(o, log4net.Core.Level.Error);
      }

      public static bool Error(object o)
      {
        return Level(o, log4net.Core.Level.Error);
      }

      public static bool Fatal(Type o)
      {
        return Level(o, log4net.Core.Level.Fatal);
      }

      public static bool Fatal(string o)
      {
        return Level(o, log4net.Core.Level.Fatal);
      }

      public static bool Fatal(object o)
      {
        return Level(o, log4net.Core.Level.Fatal);
      }

      /// <summary>
      /// The object overload keys the logger by the runtime type of the caller. A string or Type
      /// passed as object still resolves here to System.String or System.RuntimeType, not to the
      /// named hierarchy.
      /// </summary>
      internal static bool Level(object caller, Level level)
      {
        var ret = false;
        if (caller != null)
        {
          // This may leave _initialized false when no config file is found. log4net then falls
          // back to its unconfigured default repository.
          if (!_initialized)
          {
            Initialize();
          }

          Type callerClass = caller.GetType();
          var log = LogManager.GetLogger(callerClass).Logger;
          ret = log.IsEnabledFor(level);
        }

        return ret;
      }

      internal static bool Level(Type callerClass, Level level)
      {
        var ret = false;
        if (callerClass != null)
        {
          if (!_initialized)
          {
            Initialize();
          }

          var log = LogManager.GetLogger(callerClass).Logger;
          ret = log.IsEnabledFor(level);
        }

        return ret;
      }

      internal static bool Level(string logHierarchy, Level level)
      {
        var ret = false;
        if (logHierarchy != null)
        {
          if (!_initialized)
          {
            Initialize();
          }

          var log = LogManager.GetLogger(logHierarchy).Logger;
          ret = log.IsEnabledFor(level);
        }

        return ret;
      }
    }

    public static bool IsInitialized()
    {
      return _initialized;
    }

    /// <summary>
    /// Initializes the Logging subsystem via log4net from a configuration stream.
    /// Configuring it again only emits a trace message before the new configuration is applied.
    /// </summary>
    /// <param name="configStream">a log4net compatible configuration XML document as stream</param>
    public static void Initialize(Stream configStream)
    {
      // Reconfiguring is not blocked. The trace message is emitted and the new stream still
      // replaces the current configuration.
      if (_initialized)
      {
        Trace.WriteLine("It is not allowed to configure logging multiple\ttimes");
      }

      try
      {
        XmlConfigurator.Configure(configStream);
        // The path is cleared so a later Initialize(string) call is not rejected as a duplicate of
        // a stream configuration.
        _configFilePath = null;
        InitializeCommon("Config Stream");
      }
      catch (Exception e)
      {
        Trace.WriteLine("Exception during logging init: " + e.Message + Environment.NewLine + e.StackTrace);
        throw;
      }
    }
    
    /// <summary>
    /// Initializes the Logging subsystem via log4net. The config file can only be specified once.
    /// The configuration file is chosen in the following order:
    /// 1) in debug builds only, if the file C:\tmp\logger.conf.xml exists, take this one as configuration file
    /// 2) in debug builds only, if the file C:\tmp\log4netconfig.xml exists, take this one as configuration file
    /// 3) otherwise the file specified by the call
    /// </summary>
    /// <param name="filePath">
    /// a file path to the config file used for configuring the logging subsystem, may be absolute or relative
    /// </param>
    public static void Initialize(string filePath)
    {
      // Only the first file path wins. A repeated call with the same path returns silently; a
      // different path is traced and ignored.
      if (_configFilePath != null)
      {
        if (_configFilePath != filePath)
        {
          Trace.WriteLine("It is not allowed to configure logging multiple\ttimes " +
                          "with different paths");
        }

        return;
      }

      // The path is recorded before the override files are checked, so ConfigFilePath reports the
      // requested path even when a C:\tmp file is actually used.
      _configFilePath = filePath;

      FileInfo configFile = new FileInfo(filePath);
#if DEBUG
      if (File.Exists("C:\\tmp\\logger.conf.xml"))
      {
        configFile = new FileInfo("C:\\tmp\\logger.conf.xml");
      }
      else if (File.Exists("c:\\tmp\\log4netconfig.xml"))
      {
        configFile = new FileInfo("C:\\tmp\\log4netconfig.xml");
      }
#endif

      try
      {
        // log4net watches the file, so edits to it are reapplied at runtime without a restart.
        XmlConfigurator.ConfigureAndWatch(configFile);
        InitializeCommon(configFile.FullName);
      }
      catch (Exception e)
      {
        Trace.WriteLine("Exception during logging init: " + e.Message +
                        Environment.NewLine + e.StackTrace);
        throw;
      }
    }

    public static string ConfigFilePath()
    {
      return _configFilePath;
    }

    /// <summary>
    /// Tries to find the default config file. 
    /// </summary>
    static void Initialize()
    {
      // The working directory is searched before the assembly directory. With neither file
      // present, nothing is configured and every later call searches again.
      var currentWorkingDirectory = Environment.CurrentDirectory;
      var configFilePath = Path.Combine(currentWorkingDirectory, "log4netConfig.xml");
      if (File.Exists(configFilePath))
      {
        Initialize(configFilePath);
        return;
      }

      var thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
      var thisAssemblyDir = new FileInfo(thisAssembly.Location);
      configFilePath = Path.Combine(thisAssemblyDir.DirectoryName, "log4netConfig.xml");
      if (File.Exists(configFilePath))
      {
        Initialize(configFilePath);
        return;
      }

      Trace.WriteLine("No config file found in: " + thisAssembly.Location);
    }

    static void InitializeCommon(string configSource)
    {
      // Both initialization paths end here, so the trace message is written only once.
      if (!_initialized)
      {
        _initialized = true;
        Trace.WriteLine("Logging\tinitialized\tfrom: " + configSource);
      }
    }

    public static void Debug(object o, object message, Exception exception = null)
    {
      DoLog(log4net.Core.Level.Debug, o, message, exception);
    }

    public static void Info(object o, object message, Exception exception = null)
    {
      DoLog(log4net.Core.Level.Info, o, message, exception);
    }

    public static void Warn(object o, object message, Exception exception = null)
    {
      DoLog(log4net.Core.Level.Warn, o, message, exception);
    }

    public static void Error(object o, object message, Exception exception = null)
    {
      DoLog(log4net.Core.Level.Error, o, message, exception);
    }

    public static void Fatal(object o, object message, Exception exception = null)
    {
      DoLog(log4net.Core.Level.Fatal, o, message, exception);
    }

    internal static void DoLog(log4net.Core.Level level, object o, object message, Exception exception = null)
    {
      if (!_initialized)
      {
        Initialize();
      }

      // not else! 
      if (_initialized)
      {
        string logHierarchy = GetLog4NetLogHierarchy(o);
        var log = LogManager.GetLogger(logHierarchy).Logger;
        if (log.IsEnabledFor(level))
        {
          string IInfo = HandleIInstanceInfo(o);
          if (IInfo.Length > 0)
          {
            message = "[" + IInfo + "] " + message;
          }

          // Fatal messages get the current call stack appended, because the exception may be null
          // or may not reach the failure point.
          if (level == log4net.Core.Level.Fatal)
          {
            message = message + Environment.NewLine;
            message = message + "StackTrace: " + new StackTrace();
          }

          try
          {
            // Thread info is attached once per thread. After that the property is non-null and it
            // is not recomputed.
            if (log4net.ThreadContext.Properties["ThreadInfo"] == null)
            {
              SetThreadContext("ThreadInfo", ThreadLogInfo.GetInfo());
            }
          }
          catch
          {
          }

          try
          {
            var logevent = new LoggingEvent
                (typeof(Log), log.Repository, log.Name, level, message, exception);
            log.Log(logevent);
          }
          // Logging should not throw an exception.
          catch (Exception)
          {
          
          }
        }
      }
      else
      {
        if (level == log4net.Core.Level.Fatal || level == log4net.Core.Level.Error)
        {
          if (exception == null)
          {
            Trace.WriteLine(o + ": " + message);
          }
          else
          {
            Trace.WriteLine(
              o + ": " + message + " --- Exception: " +
              exception.Message + "; " + exception.StackTrace);
          }
        }
      }
    }

    /// <summary>
    /// Builds the bracketed prefix for messages from IInstanceInfo objects, for example "Instance
    /// name: A, Context: B". Returns an empty string when o does not implement the interface or
    /// both parts are null.
    /// </summary>
    public static string HandleIInstanceInfo(object o)
    {
      IInstanceInfo i = o as IInstanceInfo;
      // interface null-test
      if (i != null)
      {
        var sb = new StringBuilder();

        // instance name
        var name = i.InstanceName();
        if (name != null)
        {
          sb.Append("Instance name: ");
          sb.Append(name);
        }

        // context info
        var ctx = i.ContextInfo();
        if (ctx != null)
        {
          if (name != null)
          {
            sb.Append(", ");
          }

          sb.Append("Context: ");
          sb.Append(ctx);
        }

        return sb.ToString();
      }

      return string.Empty;
    }

    public static void SetThreadContext(string name, object value)
    {
      try
      {
        log4net.ThreadContext.Properties[name] = value;
      }
      catch
      {
      }
    }

    public static void RemoveThreadContext(string name)
    {
      try
      {
        log4net.ThreadContext.Properties.Remove(name);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Maps a log target to its logger name. A Type gives its full name, a string is used as is,
    /// any other object gives its runtime type name, and null gives "&lt;null&gt;".
    /// </summary>
    internal static string GetLog4NetLogHierarchy(object o)
    {
      var caller = o as Type;
      if (caller != null)
      {
        return caller.ToString();
      }

      var calleeString = o as string;
      if (calleeString != null)
      {
        return calleeString;
      }

      return o != null ? o.GetType().ToString() : "<null>";
    }
  }
}
