/*
 * Holds two standalone-host helper types. ControlInformation records which module function created
 * a Windows Forms control, along with its control port identifier. ExceptionsHandler turns an
 * exception into a formatted fatal message that is logged, optionally shown in a message box and
 * optionally rethrown. The ProcessExceptionHandling overloads all pass through to the
 * five-argument version, with null for a missing parent or method.
 */
using System;
using System.Windows.Forms;
using CoDIA;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Services.Application.StartStopServerService;


namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types
{
	// *********************************
	// *** Start of CoRoutine section ***
	// *********************************

	/// <summary>
	/// Holds information about the function control currently created by a function.
	/// </summary>
	public class ControlInformation
	{
		private System.Windows.Forms.Control _Control;

		private int _ControlPortId;

		public readonly string ModuleName;

		public readonly string FunctionName;


		/// <summary>
		/// Reading this before it is set fails the member-not-null requirement, and it can be
		/// assigned only once, with a non-null value.
		/// </summary>
		public System.Windows.Forms.Control Control
		{
			get
			{
				DbC.RequireMemberNotNull (this, _Control);
				return _Control;
			}
			set
			{
				DbC.Require (this, _Control == null, "control already set");
				DbC.RequireParameterNotNull (this, value);
				_Control = value;
			}
		}
		

		public int ControlPortIdentifier 
		{
			get
			{
				return _ControlPortId;
			}
			set
			{
				_ControlPortId = value;
			}
		}


		public ControlInformation (string moduleName, string functionName)
		{
			ModuleName = moduleName; 
			FunctionName = functionName;
		}

		public override string ToString ()
		{
			// Reads the Control property, so calling this before a control is assigned fails that
			// property's requirement.
			return "ControlInformation(" + "ModuleName: " + ModuleName + ", " + "ControlPortIdentifier: " + ControlPortIdentifier + ", " + "Control: " + Control + (")");
		}
	}


    public sealed class ExceptionsHandler
	{
		readonly string _programName, _programVersion;

		bool _exitOnError = true;



		public ExceptionsHandler (string programName, string programVersion)
		{
			_programName = programName;
			_programVersion = programVersion;
		}

		/// <summary>
		/// Takes the program name and version from the entry assembly; when there is none, both
		/// stay null.
		/// </summary>
		public ExceptionsHandler ()
		{
			System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly ();
			if (entryAssembly != null)
			{
				_programName = entryAssembly.GetName ().Name;
				_programVersion = entryAssembly.GetName ().Version.ToString ();
			}
		}


		public bool ExitOnError
		{
			get
			{
				return _exitOnError;
			}
			set
			{
				_exitOnError = value;
			}
		}


		public void ProcessExceptionHandling (Exception ex)
		{
			// Defaults to showing the message and rethrowing.
			ProcessExceptionHandling (null, ex, true, true);
		}
		public void ProcessExceptionHandling (Exception ex, bool showMessage, bool propagateException)
		{
			ProcessExceptionHandling (null, ex, showMessage, propagateException);
		}
		public void ProcessExceptionHandling (System.Reflection.MethodBase method, Exception ex, bool showMessage, bool propagateException)
		{
			ProcessExceptionHandling (null, method, ex, showMessage, propagateException);
		}
		public void ProcessExceptionHandling(Control parent, System.Reflection.MethodBase method, Exception ex, bool showMessage, bool propagateException)
		{
			string exceptionMessage = Infrastructure.Exceptions.ExceptionFormatter.CreateStandaloneErrorMessage (_programName, _programVersion, ex, method);
			Log.Fatal (this, exceptionMessage);
			if (showMessage)
			{
				CustomMessageBox.Show (parent, exceptionMessage,
				                       "Dordevel+Quadalio Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// With ExitOnError left true, showing the message ends the process with exit code
				// 1. The rethrow below is then reached only when no message is shown or exiting is
				// turned off.
				if (_exitOnError) 
				{
					Environment.ExitCode = 1;
					Environment.Exit(1);
				}
			}
			if (propagateException)
			{
				// The original exception becomes the inner exception of the CoDIAException.
				throw new CoDIAException ("Exception occured", ex);
			}
		}
	}
}
