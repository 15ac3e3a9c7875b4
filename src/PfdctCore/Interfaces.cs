using System;
using System.Collections;
using System.Collections.Generic;
using LORVINOR.FT.Net;


namespace PfdctCore
{
  #region public types

  /// <summary>
  /// Custom data.
  /// </summary>
  public class CustomValuesCollection : System.Collections.ObjectModel.ReadOnlyCollection<IPfdctCustomValue>
  {
    public CustomValuesCollection(IList<IPfdctCustomValue> list)
              : base(list)
    {
    }

    /// <summary>
    /// Returns the PfdctCustomValue with the given id.
    /// </summary>
    /// <param name="id">ID of object to be returned.</param>
    /// <returns>Custom value.</returns>
    public IPfdctCustomValue this[string id]
    {
      // This is a linear search, and the first match wins if IDs are duplicated. It returns null
      // when no match is found rather than throwing. The comparison is ordinal and case-sensitive.
      get
      {
        foreach (IPfdctCustomValue customValue in this)
        {
          if (customValue.Id == id)
            return customValue;
        }
        return null;
      }
    }

    /// <summary>
    /// Checks if a custom value with the given id is contained in this collection.
    /// </summary>
    /// <param name="id">ID to check</param>
    /// <returns><c>True</c> if such a custom value is contained in this collection</returns>
    public bool Contains(string id)
    {
      foreach (IPfdctCustomValue customValue in this)
      {
        if (customValue.Id == id)
          return true;
      }
      return false;
    }
  }

  #endregion


  /// <summary>
  /// Asynchronous IP address resolver.
  /// </summary>
  public class HostnameResolver
  {
    /// <summary>
    /// Delegate type for result delegate.
    /// </summary>
    /// <param name="sender">Calling HostNameResolver instance</param>
    /// <param name="hostName">Resolved hostname or null if an error occured or no hostname available</param>
    public delegate void ResolveResultDelegate(HostnameResolver sender, string hostName);

    /// <summary>
    /// Result delegate.
    /// </summary>
    private ResolveResultDelegate resultDelegate;

    /// <summary>
    /// Address to resolve.  
    /// </summary>
    private IPAddress hostAddress;

    /// <summary>
    /// Tag to be used by client.
    /// </summary>
    private object tag;


    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="hostAddress">IP address of device</param>
    /// <param name="resultDelegate">Delegate to be called when finished.</param>
    public HostnameResolver(IPAddress hostAddress, ResolveResultDelegate resultDelegate)
    {
      this.hostAddress = hostAddress;
      this.resultDelegate = resultDelegate;
    }

    /// <summary>
    /// IP address of device.
    /// </summary>
    public IPAddress HostAddress
    {
      get { return hostAddress; }
    }

    /// <summary>
    /// Tag to be used by client.
    /// </summary>
    public object Tag
    {
      get { return tag; }
      set { tag = value; }
    }


    /// <summary>
    /// Resolves a hostname from an ip address (and is called thread the worker thread).
    /// </summary>
    public void Start()
    {
      string hostName;
      // Any failure, including no reverse entry or no network, is reported the same way as "no
      // hostname": a null result. Exceptions never reach the caller.
      try
      {
        // This call blocks until the DNS lookup ends, so it should run on a worker thread.
        System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(hostAddress.DotNetIpAddress);
        hostName = hostEntry.HostName;
      } catch
      {
        hostName = null;
      }
      // The delegate is called on the thread that ran Start, not the UI thread. It is cleared
      // after the call, so a second Start throws NullReferenceException.
      resultDelegate.Invoke(this, hostName);
      resultDelegate = null;
    }

    public override string ToString()
    {
      return "PFDCT.HostnameResolver " + hostAddress.ToString();
    }
  }
}
