/*
 * Lets a remoting object have its method calls carried out by an exchangeable provider, which gets
 * the target, the call message, an object name and a system-failure client.
 */
using System;
using System.Runtime.Remoting.Messaging;
using BrinoLin.Services.Infrastructure.Base.SystemFailureService;

namespace BrinoLin.Infrastructure.Remoting
{
    public interface IRemoteServiceCallProvider
    {
        void Invoke(MarshalByRefObject targetObject, IMethodCallMessage methodCallMessage, string objectName, ISystemFailureClient sysFailClient);
    }

    public interface IRemoteServiceSupport
    {
        IRemoteServiceCallProvider RemoteServiceCallProvider { get; set; }
        string RemoteModuleName { get; set; }
    }
}
