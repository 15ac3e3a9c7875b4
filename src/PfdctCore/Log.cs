/*
 * Keeps a process-wide log. Info and Error wrap each call in a LogEntry, and LogIt formats it into
 * one line in an in-memory cache. LogIt folds an immediate repeat into the previous line with a
 * count, and raises LogItemAdded for errors, or for every entry in detailed mode. Older lines go
 * to the file chosen by Initialize or SetLogFile once the cache fills, or all at once through
 * DumpLog, and GetLog returns the newest lines. All static state is guarded by locking the cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.IO;


namespace PfdctCore {
    public class Log
    {
        #region LogEntry

        /// <summary>
        /// One log call. Everything but Repetitions is fixed at construction, and the id comes from
        /// a static counter shared by all entries that rises by one per entry.
        /// </summary>
        public class LogEntry : ICloneable
        {
            public LogEntry(LogEntryType type, object sender, string message, params object[] messageArgs)
            {
                this.timestamp = DateTime.Now;
                this.repetitions = 0;

                this.id = idCounter; idCounter++;

                this.type = type;
                this.sender = sender;
                this.message = message;
                this.messageArgs = messageArgs;
            }


            private static int idCounter;


            private int id;
            private LogEntryType type;
            private object sender;
            private DateTime timestamp;
            private string message;
            private object[] messageArgs;
            private int repetitions;


            public int Repetitions { get { return this.repetitions; } set { this.repetitions = value; } }
            public int Id { get { return this.id; } }
            public LogEntryType Type { get { return this.type; } }
            public object Sender { get { return this.sender; } }
            public DateTime Timestamp { get { return this.timestamp; } }
            public string Message { get { return this.message; } }
            public object[] MessageArgs { get { return this.messageArgs; } }


            /// <summary>
            /// Compares content only: id, timestamp and repetitions are ignored. Sender is compared
            /// by reference through object ==, message by string value, and arguments pairwise with
            /// object.Equals. A null otherEntry gives false, which covers LogIt's first call.
            /// </summary>
            public bool ContentEqual(LogEntry otherEntry)
            {
                if (otherEntry != null &&
                    this.type == otherEntry.type &&
                    this.sender == otherEntry.sender &&
                    this.message == otherEntry.message &&
                    this.messageArgs.Length == otherEntry.messageArgs.Length)
                {
                    for (int i = 0; i < this.messageArgs.Length; i++)
                        if (!object.Equals(this.messageArgs[i], otherEntry.messageArgs[i]))
                            return false;

                    return true;
                }
                else
                    return false;
            }


            /// <summary>
            /// Builds one line such as "! 12  &gt;  time [3]  &gt;  sender  &gt;  text" for an
            /// error whose Repetitions is 2. The bracket shows Repetitions + 1 and is left out at
            /// 0. The first character is always the type indicator, which GetLog reads to pick out
            /// errors.
            /// </summary>
            public override string ToString()
            {
                string repetitionsIndicator = "";
                if (this.repetitions > 0)
                   repetitionsIndicator = string.Format(" [{0}]", this.repetitions + 1);

                char typeIndicator = Log.InfoIndicator;
                if (this.type == LogEntryType.Error)
                    typeIndicator = Log.ErrorIndicator;

                return string.Format("{0} {1}  >  {2}{3}  >  {4}  >  {5}",
                    typeIndicator, this.id, this.timestamp.ToLongTimeString(), repetitionsIndicator,
                    this.sender,
                    string.Format(this.message, this.messageArgs));
            }


            /// <summary>
            /// Shallow copy: the clone shares the sender and the messageArgs array.
            /// </summary>
            public object Clone()
            {
                return this.MemberwiseClone();
            }
        }

        #endregion
        #region LogEntryType

        public enum LogEntryType
        {
            Info,
            Error
        }

        #endregion
        #region LogEntryEventArgs & Handler

        public delegate void              LogEntryEventHandler(object sender, LogEntryEventArgs e);

        public class LogEntryEventArgs : EventArgs
        {
            private LogEntry entry;
            public LogEntryEventArgs(LogEntry entry) { this.entry = entry; }
            public LogEntry Entry { get { return entry; } }
        }

        #endregion

        /// <summary>
        /// Formatted lines not yet written, oldest first. It is also the lock object for all static
        /// state.
        /// </summary>
        static private StringCollection logCache = new StringCollection();
        static private string logFile = null;

        static private bool isInitialized = false;
        static private bool detailedLog = false;
        static private LogEntry lastLogEntry = null;


        public static event LogEntryEventHandler LogItemAdded;
        public static event EventHandler LogFileChanged;


        public const char ErrorIndicator = '!';
        public const char InfoIndicator = ' ';
        /// <summary>
        /// Lines kept after a flush, and the most that GetLog looks at.
        /// </summary>
        public const int BufferSize = 500;
        public const string DefaultFileName = "PFDCT.log";


        private Log() { }


        /// <summary>
        /// Falls back to PFDCT.log in the temp folder when the given file is rejected: null, empty,
        /// the current path, or not creatable. IsInitialized becomes true even if the fallback also
        /// fails.
        /// </summary>
        public static void Initialize(string logFile)
        {
            if(!SetLogFile(logFile))
            {
                SetLogFile(Path.Combine(Path.GetTempPath(), Log.DefaultFileName));
            }

            isInitialized = true;
        }
        public static bool IsInitialized        { get { return isInitialized; } }
        public static string LogFile            { get { return logFile; } }
        public static bool DetailedLog          { get { return detailedLog; } set { if (value != detailedLog) { detailedLog = value; } } }


        /// <summary>
        /// Returns false for null, empty or the current path. The file is created or truncated to
        /// prove it is writable, then the existing log file is copied over it so earlier lines
        /// carry over. Either failure keeps the old file and returns false. Cached lines reach the
        /// new file on the next flush. LogFileChanged fires inside the lock, with typeof(Log) as
        /// sender.
        /// </summary>
        public static bool SetLogFile(string file)
        {
            if(!string.IsNullOrEmpty(file) && file!=logFile)
            {
                lock (logCache)
                {
                    try
                    {
                        StreamWriter sw = new StreamWriter(file, false);
                        sw.Close();
                    }
                    catch
                    {
                        file = null;
                    }

                    if (file != null && Log.logFile != null) 
                    {
                        try
                        {
                            File.Copy(Log.logFile, file, true);
                        }
                        catch
                        {
                            file = null;
                        }
                    }

                    if (file != null)
                    {
                        Log.logFile = file;
                        if (LogFileChanged!=null)
                            LogFileChanged(typeof(Log), EventArgs.Empty);

                        return true;
                    }
                }
            }

            return false;
        }


        private delegate void PrintDelegate(LogEntry logEntry);

        public static void Info(object sender, string message, params object[] args)
        {
            LogIt(new LogEntry(LogEntryType.Info, sender, message, args));
        }
        public static void Error(object sender, string message, params object[] args)
        {
            LogIt(new LogEntry(LogEntryType.Error, sender, message, args));
        }

        /// <summary>
        /// Appends every cached line to the file and empties the cache. If opening fails, LogFile
        /// becomes null, so later flushes skip writing until SetLogFile succeeds.
        /// </summary>
        public static void DumpLog()
        {
            if (Log.LogFile != null)
            {
                lock (logCache)
                {
                    StreamWriter sw = null;

                    try
                    {
                        sw = new StreamWriter(Log.logFile, true);
                    }
                    catch
                    {
                        sw = null;
                        Log.logFile = null;
                    }

                    if (sw != null)
                    {
                        try
                        {
                            // A line is removed only after it is written, so a throwing write
                            // leaves the rest cached and the writer still closes.
                            while (Log.logCache.Count > 0)
                            {
                                sw.WriteLine(Log.logCache[0]);
                                Log.logCache.RemoveAt(0);
                            }
                        }
                        finally
                        {
                            sw.Close();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads at most the newest BufferSize lines: with 700 cached, it starts at index 200.
        /// Unless DetailedLog is set, only lines starting with ErrorIndicator are kept. The
        /// trailing newline is trimmed.
        /// </summary>
        public static string GetLog()
        {
            string result;

            lock (logCache)
            {
                StringBuilder builder = new StringBuilder();
                
                for (int i = Math.Max(0, Log.logCache.Count - Log.BufferSize); i < Log.logCache.Count; i++)
                {
                    if (detailedLog || Log.logCache[i][0] == Log.ErrorIndicator)
                    {
                        builder.Append(Log.logCache[i]);
                        builder.Append(Environment.NewLine);
                    }
                }

                if (builder.Length > 0)
                    builder.Remove(builder.Length - Environment.NewLine.Length, Environment.NewLine.Length);

                result = builder.ToString();
            }

            return result;
        }


        /// <summary>
        /// If the entry matches the previous one, the previous line is replaced with a higher
        /// count: three identical errors in a row leave one line showing [3], with the newest id
        /// and time. With an empty cache, such as right after DumpLog, counting restarts. Event
        /// handlers get a clone, not the stored entry.
        /// </summary>
        private static void LogIt(LogEntry logItem)
        {
            lock (logCache)
            {
                if (logItem.ContentEqual(lastLogEntry) && Log.logCache.Count > 0)
                {
                    logItem.Repetitions = lastLogEntry.Repetitions + 1;
                    logCache.RemoveAt(Log.logCache.Count - 1);
                }

                Log.logCache.Add(logItem.ToString());
                lastLogEntry = logItem;

                if (logItem.Type == LogEntryType.Error || Log.detailedLog)
                {
                    if (LogItemAdded != null)
                        LogItemAdded(typeof(Log), new LogEntryEventArgs((LogEntry)logItem.Clone()));
                }

                // At 1000 lines with a file set, the oldest are appended until 500 remain. Without
                // a file, nothing is written and the cache is not trimmed here.
                if (Log.logCache.Count >= 1000 && Log.logFile != null)
                {
                    StreamWriter sw = null;

                    try
                    {
                        sw = new StreamWriter(Log.logFile, true);
                    }
                    catch
                    {
                        sw = null;
                        Log.logFile = null;
                    }

                    if (sw != null)
                    {
                        try
                        {
                            while (Log.logCache.Count > Log.BufferSize)
                            {
                                sw.WriteLine(Log.logCache[0]);
                                Log.logCache.RemoveAt(0);
                            }
                        }
                        finally
                        {
                            sw.Close();
                        }
                    }
                }
            }
        }


    }
}
