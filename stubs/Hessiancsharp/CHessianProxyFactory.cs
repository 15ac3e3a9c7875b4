// Stand-in for the Hessian client library the suite ships under ALVATEC.Tools.Hessiancsharp
// (not served by a package registry): creates proxies that call a Hessian service over a plain
// TCP connection (the gateways' "socket" transport, ports 25063/25064).
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;

namespace ALVATEC.Tools.Hessiancsharp.Client
{
	public class CHessianProxyFactory
	{
		private readonly List<HessianSocketProxy> proxies = new List<HessianSocketProxy>();

		/// <summary>
		/// A proxy of the interface type whose calls go to host:port; the connection is opened on
		/// the first call and kept.
		/// </summary>
		public object CreateSocketProxy(Type type, string host, int port)
		{
			HessianSocketProxy proxy = new HessianSocketProxy(type, host, port);
			lock (this.proxies)
			{
				this.proxies.Add(proxy);
			}
			return proxy.GetTransparentProxy();
		}

		/// <summary>
		/// How long a call waits for the reply.
		/// </summary>
		public void SetReceiveTimeout(object proxy, uint timeoutMs)
		{
			Get(proxy).ReceiveTimeoutMs = (int)Math.Min(timeoutMs, int.MaxValue);
		}

		public void SetReceiveTimeout(object proxy, TimeSpan timeout)
		{
			SetReceiveTimeout(proxy, (uint)Math.Min(timeout.TotalMilliseconds, uint.MaxValue));
		}

		/// <summary>
		/// How often a call is sent again on a new connection after a connection failure.
		/// </summary>
		public void SetRetryCount(object proxy, int retries)
		{
			Get(proxy).Retries = retries;
		}

		/// <summary>
		/// Closes the proxy's connection; no proxy (null) leaves nothing to close.
		/// </summary>
		public void CloseProxy(object proxy)
		{
			if (proxy == null)
			{
				return;
			}
			HessianSocketProxy realProxy = Get(proxy);
			realProxy.Close();
			lock (this.proxies)
			{
				this.proxies.Remove(realProxy);
			}
		}

		public void CloseAll()
		{
			lock (this.proxies)
			{
				foreach (HessianSocketProxy proxy in this.proxies)
				{
					proxy.Close();
				}
				this.proxies.Clear();
			}
		}

		private static HessianSocketProxy Get(object proxy)
		{
			HessianSocketProxy realProxy = RemotingServices.GetRealProxy(proxy) as HessianSocketProxy;
			if (realProxy == null)
			{
				throw new ArgumentException("Not a proxy of this factory.", "proxy");
			}
			return realProxy;
		}
	}
}
