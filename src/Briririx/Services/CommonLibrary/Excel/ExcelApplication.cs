using System;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;

namespace Briririx.Services.CommonLibrary.Excel
{
    /// <summary>
    /// The ExcelApplication class is a wrapper for the Excel Application type.
    /// </summary>
    public class ExcelApplication : ExcelComObject
    {
        #region Constants

        /// <summary>
        /// Defines the programmatic identifier used internally to create an instance of the Excel application type.
        /// </summary>
        /// <remarks>
        /// MS Office has this <see cref="ProgID"/> since version 8.0 (Office 97), depending on the installed Excel version
        /// it is automatically remapped to the latest version. E.g. in Office XP the programmatic identifier is remapped
        /// to 'Excel.Application.10'. 
        /// For Excel 97 (version 8) the <see cref="ProgID"/> is simply 'Excel.Application', since MS Office 2007 (version 12)
        /// there is 'Excel.Application.12' to mark a version that uses the new Office XML schema for file saving.
        /// </remarks>
        public const string ProgID = "Excel.Application";

        #endregion Constants

        #region Fields

        /// <summary>
        /// The runtime type of the Excel.Application class. Must be loaded manually, since we do not have a primary interop assembly reference.
        /// </summary>
        private static Type _excelApplicationType = null;

        /// <summary>
        /// The sub collection of workbooks.
        /// </summary>
        private Workbooks _workBooks = null;

        /// <summary>
        /// Whether our Excel Application process has been terminated.
        /// </summary>
        private bool _isTerminated = false;

        /// <summary>
        /// Whether Excel Application instance will automatically quit when wrapper object is disposed.
        /// </summary>
        private bool _quitOnDispose;

        #endregion Fields

        #region ~Constructors

        /// <summary>
        /// Instantiates a new Excel application with <see cref="QuitOnDispose"/> set to false.
        /// </summary>
        public ExcelApplication()
        {
            // The ProgID lookup is cached in a static field, so later instances skip the registry
            // query; the third argument false makes a missing registration yield null instead of
            // throwing.
            Object result = null;

            // First make sure have loaded the type
            if (_excelApplicationType == null)
                _excelApplicationType = Type.GetTypeFromProgID(ProgID, "localhost", false); // Late binding

            // A null type means Excel is not registered, so no instance is created and the check
            // below raises NotSupportedException.
            if (_excelApplicationType != null)
                result = Activator.CreateInstance(_excelApplicationType);

            if (result == null)
                throw new NotSupportedException("Excel is not installed. These classes require Excel to be installed to work properly!");

            // All wrapper members call through this late-bound instance; EnsureNotDisposed guards
            // them once it is released.
            this.Instance = result;
        }

        /// <summary>
        /// Instantiates a new Excel application.
        /// </summary>
        /// <param name="quitOnDispose">The value for <see cref="QuitOnDispose"/>.</param>
        public ExcelApplication(bool quitOnDispose) : this()
        {
            // Runs after the parameterless constructor, so Excel has already been started before
            // the quit behaviour is set.
            this.QuitOnDispose = quitOnDispose;
        }

        #endregion Constructors

        #region Properties

        #region Static

        /// <summary>
        /// Gets a value indicating whether Microsoft Excel is installed.
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                // Shares the cached type with the constructor, so checking installation and then
                // constructing costs only one ProgID lookup.
                if (_excelApplicationType == null)
                {
                    try
                    {
                        _excelApplicationType = Type.GetTypeFromProgID(ProgID, "localhost", false); // Late binding
                    }
                    catch (NotImplementedException)
                    {
                        // a runtime without COM activation (Mono) has no Excel either
                    }
                }

                return (_excelApplicationType != null);
            }
        }

        #endregion Static

        /// <summary>
        /// A value that indicates whether Excel Application instance will automatically quit when wrapper object is disposed.
        /// </summary>
        /// <value><c>true</c> if Excel Application instance will be quit on dispose of wrapper object; otherwise, <c>false</c>.</value>
        /// <remarks>The default value for this property is <c>false</c>. This property is useful for automating the process
        /// of terminating a non-visible instance of Microsoft Excel by using the <see langword="using"/> syntax.</remarks>
        public bool QuitOnDispose
        {
            get { return _quitOnDispose; }
            set { _quitOnDispose = value; }
        }

        /// <summary>
        /// A value that indicates whether our handle to the Excel Application process has been terminated.
        /// </summary>
        /// <value><c>true</c> if the handle to the Excel Application process has been terminated; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// This should not be used to determine if the corresponding Excel application process is still running.
        /// The only to use this property is to determine if our Excel Application has been Quit using the <see cref="Quit"/> method already.
        /// </remarks>
        public bool IsTerminated
        {
            get { return _isTerminated; }
        }

        /// <summary>
        /// A value that indicates whether Excel displays alerts and messages.
        /// </summary>
        /// <value><c>true</c> if Excel displays alerts; otherwise, <c>false</c>.</value>
        public bool DisplayAlerts
        {
            get
            {
                EnsureNotDisposed();
                // Late-bound reads return object, so the cast assumes Excel reports this property
                // as a boolean.
                return (bool)ComWrapper.GetProperty(Instance, "DisplayAlerts");
            }
            set 
            {
                EnsureNotDisposed();
                ComWrapper.SetProperty(Instance, "DisplayAlerts", value);
            }
        }

        /// <summary>
        /// Gets a collection of all the <see cref="Workbook"/> objects that are currently open in the Excel application.
        /// </summary>
        public Workbooks Workbooks
        {
            get
            {
                EnsureNotDisposed();
                // The Workbooks wrapper is created once and reused; Dispose clears it so a
                // disposed application cannot hand out a stale collection.
                if (_workBooks == null)
                {
                    object instance = ComWrapper.GetProperty(Instance, "Workbooks");
                    // If Excel returns no collection, the field stays null, this getter returns
                    // null, and the next call tries again.
                    if (instance != null)
                        _workBooks = new Workbooks(instance, this);
                }
                return _workBooks;
            }
        }

        /// <summary>
        /// Visiblity of the Excel application process.
        /// </summary>
        /// <remarks><b>Warning!</b> If you are creating Excel automation for Web or as NT-Service, make sure to set this property to <c>false</c>.</remarks>
        public bool Visible
        {
            get
            {
                EnsureNotDisposed();
                return (bool)ComWrapper.GetProperty(Instance, "Visible");
            }
            set
            {
                EnsureNotDisposed();
                ComWrapper.SetProperty(Instance, "Visible", value);
            }
        }

        /// <summary>
        /// Returns the version of Excel.
        /// </summary>
        /// <remarks> This is type string and will contain possible product suffixes such as "10" or "SR-1",
        /// which are used for internal support purposes.</remarks>
        public string VersionString
        {
            get
            {
                EnsureNotDisposed();
                return (string)ComWrapper.GetProperty(Instance, "Version");
            }
        }

        /// <summary>
        /// Gets the actual version number portion of the Excel version string.
        /// </summary>
        /// <remarks>Returns an Integer that contains the version number, i.e. '12' for Excel 2007.</remarks>
        public int VersionNumber
        {
            get
            {   // parse the actual Excel version number from version string
                // Skips any leading non-digits and takes the first run of digits, e.g. "12.0"
                // gives 12 and "SR-1 11.0" gives 1.
                Regex regEx = new Regex(@"^\D*(?<version>\d+)");
                Match result = regEx.Match(this.VersionString);
                // A string with no digits fails the match and falls through to -1.
                if (result.Success)
                {
                    try
                    {
                        // Conversion can overflow on a very long digit run; that failure is
                        // swallowed and also reported as -1.
                        return Convert.ToInt32(result.Groups["version"].Value);
                    }
                    catch (Exception) { }
                }
                // signal that we were not able to determine the Excel version number
                return -1;
            }
        }

        /// <summary>
        /// Gets the actual version number portion of the Excel version string.
        /// </summary>
        /// <remarks>Returns a member of the enum <see cref="ExcelVersion"/> that contains the version number, i.e. <see cref="ExcelVersion.v12"/> for Excel 2007.</remarks>
        public ExcelVersion Version
        {
            get
            {
                // Negative values and numbers without a matching ExcelVersion member both map to
                // Unknown, so callers never see an undefined enum value.
                int version = this.VersionNumber;
                // check if we have a valid excel version
                if (version >= 0 && Enum.IsDefined(typeof(ExcelVersion), version))
                {
                    return (ExcelVersion)version;
                }
                return ExcelVersion.Unknown;
            }
        }

        #endregion Properties

        #region ~Methods

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public override void Dispose()
        {
            // if excel app has not been terminated AND the wrapper is configured to terminate app on dispose, then terminate this app
            if (!_isTerminated && _quitOnDispose)
                Quit();

            // dispose all components
            base.Dispose();
            // Cleared after the base dispose so the Workbooks getter fetches a new collection
            // rather than reusing a released wrapper.
            _workBooks = null;
        }

        /// <summary>
        /// Quits Excel and closes the Excel Application process.
        /// </summary>
        /// <remarks>This method can only be used as long as <see cref="IsTerminated"/> is <c>false</c>.</remarks>
        public void Quit()
        {
            // Quit runs at most once; a later call, including the one from Dispose, does nothing.
            if (!_isTerminated)
            {
                // check if this object is disposed BEFORE we send "Quit" command to automation object, because some get/set methods will not work once we've
                // closed excel via "Quit" method
                EnsureNotDisposed();

                // The flag is set only after the call succeeds, so if Quit throws, Dispose with
                // QuitOnDispose will try it again.
                ComWrapper.InvokeMethod(Instance, "Quit");
                _isTerminated = true;
            }
        }

        /// <summary>
        /// Ensures that all Excel processes are closed.
        /// </summary>
        /// <param name="maxWaitTimeout">The maximum TimeSpan how long to wait for all Excel processes to close.</param>
        /// <remarks>Excel might be stuck because some alert like SaveAs-dialog was not closed. In such cases calling this method can help in cleaning up zombie Excel processes.
        /// If no Excel processes without a main window are detected, this method simply returns; otherwise, after waiting up to <paramref name="maxWaitTimeout"/>, those processes are killed.
        /// Processes which have a main window are not killed.</remarks>
        public static void EnsureExcelProcessesAreClosed(TimeSpan maxWaitTimeout)
        {
            // check if any Excel process is running
            bool zombieProcessRunning = CheckForZombieProcess();
            // if it is running, wait maximum maxWaitTimeout time until all Excel processes are closed
            DateTime startWait = DateTime.Now;
            // Polls every 500 ms; with a 3 s timeout that is about six checks before processes are
            // killed.
            while (zombieProcessRunning && DateTime.Now - startWait < maxWaitTimeout)
            {
                // Blocks the calling thread for the whole wait, so this should not be called from
                // a UI thread that must stay responsive.
                System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(500));
                zombieProcessRunning = CheckForZombieProcess();
            }
            // if there is still an Excel process running after maxWaitTimout, this instance has raised and event-dialog without a window.
            if (zombieProcessRunning)
            {
                // Kill them
                foreach (Process excelProcess in Process.GetProcessesByName("EXCEL"))
                {
                    // Only windowless Excel processes are killed, and this covers every such
                    // process on the machine, including ones this program did not start.
                    if (excelProcess.MainWindowHandle.ToInt32() == 0)
                        excelProcess.Kill();
                }
            }
        }

        /// <summary>
        /// Returns true if Excel processes without a main window are running.
        /// </summary>
        /// <returns></returns>
        private static bool CheckForZombieProcess()
        {
            // A windowless Excel process is treated as stuck, for example one showing a hidden
            // dialog; Excel windows a user can see are ignored.
            foreach (Process excelProcess in Process.GetProcessesByName("EXCEL"))
            {
                // Excel has creater an internal alert (like a dialog)
                if (excelProcess.MainWindowHandle.ToInt32() == 0)
                    return true;
            }
            // Returns false when no Excel process is running at all.
            return false;
        }

        #endregion Methods
    }
}
