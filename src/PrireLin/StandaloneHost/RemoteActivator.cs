using System;
using System.ServiceProcess;


namespace PrireLin.StandaloneHost
{
	/// <summary>
	/// Remotable object through which a configuration tool controls the host.
	/// </summary>
	public class RemoteActivator : MarshalByRefObject
	{
	   /// <summary>
	   /// Delegate for methods with 1 string parameter.
	   /// </summary>
	   public delegate void SaveLoadDelegate(string filename);

	   /// <summary>
	   /// Occurs when a configuration shall be loaded.
	   /// </summary>
	   public static event SaveLoadDelegate OnLoad;
			
	   /// <summary>
	   /// Occurs when a configuration shall be saved.
	   /// </summary>
	   public static event SaveLoadDelegate OnSave;
			
	   /// <summary>
	   /// Delegate for closing all visible GUIs.
	   /// </summary>
	   public delegate void CloseVisibleGuiDelegate();
			
	   /// <summary>
	   /// Occurs when the configuration profile interface shall close all visible GUIs.
	   /// </summary>
	   public static event CloseVisibleGuiDelegate OnCloseVisibleGui;

		/// <summary>
		/// Delegate for getting list of all open guis
		/// </summary>
		public delegate string[] GetOpenGuiListDelegate();

		/// <summary>
		/// Occurs when the configuration profile interface shoulf return a list of all open windows (guis).
		/// </summary>
		public static event GetOpenGuiListDelegate OnGetOpenGuiList;

		/// <summary>
		/// Delegate for bringing a gui to front
		/// </summary>
		public delegate void BringGuiToFrontDelegate(string name);

		/// <summary>
		/// Occurs when the configuration profile interface should bring a window (gui) to front.
		/// </summary>
		public static event BringGuiToFrontDelegate OnBringGuiToFront;

		/// <summary>
		/// Delegate for setting the state of communication.
		/// </summary>
		public delegate void CommAllowedDelegate(bool allowed);

		/// <summary>
		/// Occurs when the state of communication has to be set.
		/// </summary>
		public static event CommAllowedDelegate OnSetCommAllowed;

		/// <summary>
		/// Delegate for executing a function on the host.
		/// </summary>
		public delegate void ExecuteFunctionDelegate(string name);

		/// <summary>
		/// Occurs when the visu should execute a function.
		/// </summary>
		public static event ExecuteFunctionDelegate OnExecuteFunction;

		/// <summary>
		/// Delegate for getting progress in percent from the host.
		/// </summary>
		public delegate int OnGetProgressDelegate();

		/// <summary>
		/// Occurs when the Profiler wants to receive the progress in
		/// percent from the host.
		/// </summary>
		public static event OnGetProgressDelegate OnGetProgress;

		/// <summary>
		/// Delegate for setting a new language on the host.
		/// </summary>
		public delegate bool SetLanguageDelegate( int lcid );

		/// <summary>
		/// Occurs when a new language shall be set on the host.
		/// </summary>
		public static event SetLanguageDelegate OnSetLanguage;

      /// <summary>
      /// Delegate for generating fatal error (debug purpose).
      /// </summary>
      public delegate void OnFatalErrorDelegate();

      /// <summary>
      /// Occurs when the profiler wants to have a new fatal error (debug purpose).
      /// </summary>
      public static event OnFatalErrorDelegate OnProvokeFatalError;

      /// <summary>
      /// Delegate fo setting the user capabilities on the host.
      /// </summary>
      public delegate void OnSetUserCapsDelegate( PrireLin.DataTypes.EUserCapabilities caps );

      /// <summary>
      /// Occurs when the profiler wants to set the user caps on the host.
      /// </summary>
      public static event OnSetUserCapsDelegate OnSetUserCapabilities;


      /// <summary>
      /// Gives this remote object an infinite lifetime.
      /// </summary>
      public override object InitializeLifetimeService()
      {
          // Returning null means the remoting lease never expires, so the object stays reachable
          // for as long as the host process runs.
          return null;
      }


	   /// <summary>
		/// Load configuration.
		/// </summary>
		/// <param name="fileName">Name of configuration file to be loaded.</param>
		public void Load( string fileName )
		{
			// Every forwarding method below calls its static event without a null check, so a
			// remote call throws NullReferenceException when the host has not subscribed a
			// handler.
			OnLoad(fileName);
		}

		/// <summary>
		/// Save configuration.
		/// </summary>
		/// <param name="fileName">Name of configuration file to be saved.</param>
		public void Save( string fileName )
		{
			OnSave(fileName);
		}

		/// <summary>
		/// Gets a string array of all open windows in the host application 
		/// </summary>
		/// <returns>all open windows</returns>
		public string[] GetOpenGuiList()
		{
			// With several handlers subscribed, only the return value of the last one reaches the
			// caller.
			return OnGetOpenGuiList();
		}

		/// <summary>
		/// Set windows that is shoud be actvated (shown) within the remote configuration tool.
		/// <param name="name">Name of window.</param>
		/// </summary>
		public void BringGuiToFront(string name)
		{
			OnBringGuiToFront(name);
		}

		/// <summary>
		/// Set the state of communication.
		/// </summary>
		/// <param name="allowed">True for communication allowed, false for blocked.</param>
		public void SetCommunicationAllowed( bool allowed )
		{
			OnSetCommAllowed( allowed );
		}

		/// <summary>
		/// Execute a function on the host.
		/// </summary>
		/// <param name="name">Name of function</param>
		public void ExecuteFunction( string name ) 
		{
			OnExecuteFunction( name );
		}

		/// <summary>
		/// Close all visible GUIs.
		/// </summary>
		public void CloseVisibleGui()
		{
			// The handlers run on the remoting thread that received the call, not on the GUI
			// thread.
			OnCloseVisibleGui();
		}


      /// <summary>
      /// Returns the version of the runtime
      /// </summary>
      public string GetEnvironmentVersion()
      {
         // This reports the runtime version of the host process, not the version of this
         // application.
         return System.Environment.Version.ToString();
      }

		/// <summary>
		/// Get progress in percent from the host.
		/// </summary>
		/// <returns>Progress in percent.</returns>
		public int GetProgress()
		{
			// The value returned here is whatever the handler returns; no range check limits it to
			// 0 to 100.
			return OnGetProgress();
		}

		/// <summary>
		/// Set the new language for the host.
		/// </summary>
		/// <param name="lcid">Locale ID of the language.</param>
		/// <returns>True if the language is spported, false otherwise.</returns>
		public bool SetLanguage( int lcid )
		{
			// With several handlers subscribed, only the last handler's result decides whether the
			// language counts as supported.
			return OnSetLanguage( lcid );
		}

      /// <summary>
      /// Generate a fatal error in the host.
      /// </summary>
      public void ProvokeFatalError()
      {
         // The remote caller receives any exception raised by the handler.
         OnProvokeFatalError();
      }

      /// <summary>
      /// Set new user capabilities in host.
      /// </summary>
      public void SetUserCapabilities( PrireLin.DataTypes.EUserCapabilities caps )
      {
         OnSetUserCapabilities( caps );
      }

	}
}
