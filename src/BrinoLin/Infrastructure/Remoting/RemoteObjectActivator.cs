using System;
using System.Reflection;
using System.Runtime.Remoting.Activation;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.Infrastructure.Remoting
{
	/// <summary>
	/// Remotes object activator to create remote service objects with constructors taking parameters
	/// </summary>
	public class RemoteObjectActivator : MarshalByRefObject
	{
    /// <summary>
    /// Wrapper / convenience method to create instances of server object
    /// </summary>
    /// <param name="objectType">The server object type</param>
    /// <returns>Instance of server object type</returns>
    public static object CreateInstance(Type objectType)
    {
      // A null channel URI makes the object in the local process instead of through remoting.
      return CreateInstance(null, objectType, null);
    }
    
    /// <summary>
    /// Create instance of server object decoratet with UrlAttribute
    /// </summary>
    /// <param name="channelUri">The channel URI for remoting</param>
		/// <param name="objectType">The server object type</param>
    /// <param name="args">The constructors arguments</param>
    /// <returns>Instance of server object type</returns>
    public static object CreateInstance(string channelUri, Type objectType, object[] args)
		{
      // Without a channel the type is created locally from its own assembly, choosing the public
      // constructor that matches the arguments.
      if(channelUri == null)
      {
        return objectType.Assembly.CreateInstance(objectType.FullName, false,
                                                  BindingFlags.Instance | BindingFlags.Public, null, args, null, null);
      }
      
      // The UrlAttribute makes Activator create the activator at the given channel, so the server
      // object is then built in that remote process.
      object[] attributes = new object[] { new UrlAttribute(channelUri) };
      RemoteObjectActivator activator = null;
      Exception exception = null;
      try
      {
        // A failure is kept rather than rethrown so the assertion below can report it together
        // with its message.
        activator = Activator.CreateInstance(typeof(RemoteObjectActivator), null, attributes) as
                RemoteObjectActivator;
      }
      catch(Exception ex)
      {
        exception = ex;
      }
      
      DbC.Assert(typeof(RemoteObjectActivator), activator != null, "Remote object RemoteObjectActivator cannot be created.", exception);
			// Runs on the remote activator, which then creates the object locally in its own
			// process.
			return activator.CreateInstance(objectType, args);
		}
    
    /// <summary>
    ///  Wrapper to create instances using instance method
    /// </summary>
    public object CreateInstance(Type objectType, object[] args)
    {
      return CreateInstance(null, objectType, args);
    }
	}
}
