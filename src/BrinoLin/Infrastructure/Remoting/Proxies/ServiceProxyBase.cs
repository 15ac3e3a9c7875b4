/*
 * Wraps a MarshalByRefObject in a remoting proxy. The constructor registers the real object with
 * remoting and keeps its URI, and CreateObjRef hands out references that carry that URI. Invoke
 * routes each message: construction messages are answered at once, and void method calls go to the
 * subclass's OnInvoke with the URI attached. A fixed set of non-void members is invoked on the
 * real object by reflection, and any other non-void call fails the contract.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security.Permissions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Text;

namespace BrinoLin.Infrastructure.Remoting.Proxies
{
  [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
  public abstract class ServiceProxyBase : RealProxy
  {
    protected string RealObjectName;
    protected MarshalByRefObject RealObject;
    protected string Uri;


    protected ServiceProxyBase(Type serviceType,
      MarshalByRefObject targetObject,
      string name)
      : this(serviceType, targetObject)
    {
      // Runs after the chained constructor, so the given name replaces the type-based one; dots
      // become underscores, e.g. "a.b" gives "a_b".
      RealObjectName = name.Replace(".", "_");
    }

    protected ServiceProxyBase(Type serviceType,
      MarshalByRefObject targetObject)
      : base(serviceType)
    {
      DbC.RequireParameterNotNull(this, targetObject);
      RealObjectName = targetObject.GetType().FullName.Replace(".", "_");
      RealObject = targetObject;
      // Marshal registers the real object with the remoting infrastructure, and its URI is kept so
      // Invoke and CreateObjRef both refer to this same registration.
      var objectRef = RemotingServices.Marshal(RealObject);
      Uri = objectRef.URI;
    }

    public override sealed IMessage Invoke(IMessage Message)
    {
      IMessage returnMessage = null;

      var constructionCallMessage = Message as IConstructionCallMessage;
      if (constructionCallMessage != null)
      {
        InitializeServerObject(constructionCallMessage);
        // The construction case has no early return. A construction message that is also an
        // IMethodCallMessage is kept out of the method branch below.
        returnMessage = new ConstructionResponse(null, (IMethodCallMessage) Message);
      }

      var methodCallMessage = Message as IMethodCallMessage;
      if (methodCallMessage != null && constructionCallMessage == null)
      {
        var methodInfo = methodCallMessage.MethodBase as MethodInfo;
        DbC.RequireParameterNotNull(this, methodInfo);

        // if no return value expected => async method call and no exceptions thrown by
        // RealObject.Invoke are returned by design
        if (methodInfo.ReturnType == typeof (void))
        {
          // The stored URI is written into the message properties before the subclass sees it, so
          // the message passed to OnInvoke carries this object's URI.
          Message.Properties["__Uri"] = Uri;
          OnInvoke(methodCallMessage);
          // The caller gets no result, no out arguments and no exception; only the call context is
          // passed back.
          returnMessage = new ReturnMessage(null, null, 0,
            methodCallMessage.LogicalCallContext, methodCallMessage);
        }
        else
        {
          switch (methodInfo.Name)
          {
            case "GetType":
            case "InitializeLifetimeService":
            case "ToString":
            case "get_RemoteServiceCallProvider":
            case "set_RemoteServiceCallProvider":
            case "get_RemoteModuleName":
            case "set_RemoteModuleName":
            case "GetHashCode":
            {
              // These members run directly on the real object with the caller's arguments, and the
              // result is returned in the return message.
              var result = methodInfo.Invoke(RealObject, methodCallMessage.Args);
              returnMessage = new ReturnMessage(result, null, 0,
                methodCallMessage.LogicalCallContext, methodCallMessage);
            }
              break;
            default:
            {
              DbC.Fail(this, new LazyString(
                "Async method call with non-void return type, GetType, GetHashCode ",
                "and InitializeLifetimeService allowed on object: ",
                RealObject.ToString(),
                "but method: ", methodInfo.Name, " is not supported.").ToString());
            }
              break;
          }
        }
      }

      // A message that is neither a construction nor a method call leaves returnMessage null, and
      // this postcondition reports it.
      DbC.Ensure(this, returnMessage != null, "returnMessage not set");
      return returnMessage;
    }

    public override sealed ObjRef CreateObjRef(Type ServerType)
    {
      // The reference is built for the real object but takes the stored URI, which ties it to the
      // registration made in the constructor.
      var objectRef = new ObjRef(RealObject, ServerType);
      objectRef.URI = Uri;
      return objectRef;
    }

    protected abstract void OnInvoke(IMethodCallMessage methodCallMessage);
  }
}
