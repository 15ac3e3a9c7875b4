/*
 * A process-wide singleton that opens a native fieldbus session through the session factory and
 * wraps each native interface it reports in an Interface object. Open fills the interface array
 * and count, and GetInterfaceList reads them under the same instance lock. Close disposes every
 * Interface before the session itself. BuildInterfaceList runs GetInterfaceList on a thread-pool
 * worker and hands the result to a callback, marshalling it onto the callback target's thread when
 * that target is an ISynchronizeInvoke that requires it.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;

namespace DTMInterface {
using System;

//---------------------------------------------------------------------------
//  Description:
// This document contain the class definition and its methods.
// the class is to instant a constructor which is used to manage sessions
// to device/field.
//---------------------------------------------------------------------------
[ClassInterface(ClassInterfaceType.AutoDual), Guid("925F5EFC-5BB0-4098-B8B3-B1078D5BDC94")]
public class Session : IDisposable
{
/// <summary>
/// Static lock shared by Instance and DllAvailable, while the instance methods lock on the Session
/// object itself.
/// </summary>
private static readonly object InstanceLock = new object();

[ComVisible(true)]
static  Session _instance;


public delegate void InterfaceListCompletedDelegate( InterfaceListNode[] interfaces);
static public  bool DllAvailable(PFInternal.Nifb_SessionFactory.SessionType sessionType)
{
bool result = false;

lock(InstanceLock)
{
	result = PFInternal.Nifb_SessionFactory.DllAvailable(sessionType);
}

return result;
}

static public Session Instance()
{
	Session result = null;

	lock(InstanceLock)
	{
		// Creation happens inside the lock, so concurrent first callers all receive the same
		// Session.
		if(_instance == null)
			_instance = new Session();

		result = _instance;
	}
	return result;
}

private InterfaceListCompletedDelegate _interfaceListCompleted;
private PFInternal.FFSession _ffSession = null;
private Interface[] _interfaces = null;
private uint _numIntf = 0;
/// <summary>
/// Nonzero from just before a build worker is queued until its callback has returned.
/// </summary>
private int _threadCount = 0;
private PFInternal.Nifb_SessionFactory.SessionType _type;

private Session(){} // private construtor, singleton


/// <summary>
/// Returns false when the factory yields no session or the session reports zero interfaces, and
/// true only when at least one Interface wrapper was created.
/// </summary>
public bool Open(PFInternal.Nifb_SessionFactory.SessionType sessionType)
{
	bool ok = false;
	lock(this)
	{

		_type = sessionType; 	 		
		_ffSession = PFInternal.Nifb_SessionFactory.Create(_type);
		if (_ffSession != null)
		{
			_type = sessionType; 
			_numIntf = _ffSession.getNumIntf();
			if (_numIntf!=0)
			{
				ok = true;
				_interfaces = new Interface[_numIntf];
				for(uint index = 0; index < _numIntf; index++)
                {
                    _interfaces[index] = new Interface(_ffSession.getInterface(index));
                }
			}
		}
	}
	return ok;
}


public void Close()
{
lock(this)
{
	if (_interfaces != null)
	{
		foreach (Interface inf in _interfaces)
		{
			inf.Dispose();
		}
		_interfaces = null;
		// Resetting the count makes GetInterfaceList return an empty array after Close.
		_numIntf = 0;
	}

	if (_ffSession != null)
	{
		_ffSession.Dispose();
		_ffSession = null;
	}
}
}

public void BuildInterfaceList(InterfaceListCompletedDelegate del)
{
	if(_threadCount != 0)
		throw new System.ApplicationException("InterfaceListBuilder is still running");

	Interlocked.Increment(ref _threadCount);

	_interfaceListCompleted = del;
	ThreadPool.QueueUserWorkItem(new WaitCallback(InternalBuildInterfaceList));
}

private void InternalBuildInterfaceList(Object stateInfo)
{
	InterfaceListNode[] interfaceList = GetInterfaceList();

	if (_interfaceListCompleted.Target is ISynchronizeInvoke)
	{
		ISynchronizeInvoke syncTarget = _interfaceListCompleted.Target as ISynchronizeInvoke;
		// When marshalling, the callback gets a copied array, or null if listing failed, and
		// Invoke blocks this worker until the callback finishes.
		if (syncTarget.InvokeRequired)
		{
			InterfaceListNode[] interfacesCopy = null;
			if (interfaceList != null)
			{
				interfacesCopy = new InterfaceListNode[interfaceList.Length];
				interfaceList.CopyTo(interfacesCopy,0);
			}
			syncTarget.Invoke(_interfaceListCompleted, new Object[] {interfacesCopy});
		}
		else
		{
			_interfaceListCompleted(interfaceList);
		}
	}
	else
	{
		_interfaceListCompleted(interfaceList);
	}

	Interlocked.Decrement(ref _threadCount);
}

/// <summary>
/// Returns an empty array before Open and null when any interface query throws.
/// </summary>
public InterfaceListNode[] GetInterfaceList()
{
	lock(this)
	{
		try
		{
			InterfaceListNode[] list = new InterfaceListNode[_numIntf];
			for(uint index = 0; index < _numIntf; index++)
			{
				list[index] = new InterfaceListNode();
				list[index].InterfaceName = _interfaces[index].GetInterfaceName();
				list[index].Id = _interfaces[index].GetDeviceId();
				list[index].InterfaceRef = _interfaces[index];
			}
			return list;
		}
		catch(System.Exception)
		{
			return null;
		}
	}
}

public Interface GetInterface(uint num)
{
	return _interfaces[num];
}

public void Dispose()
{
	Dispose(true);
	GC.SuppressFinalize(this);
}

private void Dispose(bool disposing)
{
	if(disposing)
	{
		Close();
	}
}
} /* End class Session*/

} /* End namespace */
