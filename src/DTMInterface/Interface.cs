using System;
using System.Globalization;
using System.Threading;
using System.ComponentModel;

namespace DTMInterface {

using System;

//---------------------------------------------------------------------------
//  Description:
// This document contain the class definition and its methods.
// the interface class is to deal with interface(s) that are installed
// and managed by the PC card.
// An interface acts as a container for devices that are connected to the interface.
// All devices are identified with PD_Tag.
//---------------------------------------------------------------------------


using System.Runtime.InteropServices;
// ClassInterfaceType used so functions and properties appear in ITypeInfo
// Guid used so type lists appear as one specific type instead of multiple .NET defined interfaces
[ClassInterface(ClassInterfaceType.AutoDual), Guid("7B5770A2-1EF6-4f4e-9F3A-6B30D4A11836")]
public class Interface : IDisposable {

[ComVisible(true)]
public delegate void DevListCompletedDelegate( DeviceListNode[] devices, Status status);

private DevListCompletedDelegate _devListCompleted ;

// thread Builds DeviceList
public event DevListCompletedDelegate AutoUpdate;

public Interface(PFInternal.FFInterface ffInterface)
{
	_ffInterface = ffInterface;
}

private readonly PFInternal.FFInterface _ffInterface;

private bool _autoUpdate = false;

private int _threadCount = 0;
private int _updateThreadCount = 0;

public void OpenInterface()
{
	_ffInterface.open();
}

/// <summary>
/// Returns the interface name.
/// </summary>
/// <returns></returns>
public string GetInterfaceName()
{
	return _ffInterface.getInterfaceName();
}

/// <summary>
/// Returns the Id of the interface card as a string.
/// </summary>
/// <returns></returns>
public string GetDeviceId()
{
	return _ffInterface.getDeviceId();
}

/// <summary>
/// Builds the device list for the interface on a worker thread
/// and passes it to the given delegate when completed.
/// </summary>
/// <returns></returns>

public void BuildDeviceList(DevListCompletedDelegate del)
{
	// Only one build may run at a time. A second call before the callback returns throws.
	if(_threadCount == 0)
	{
		Interlocked.Increment(ref _threadCount);

		_devListCompleted = del;
		ThreadPool.QueueUserWorkItem(new WaitCallback(InternalBuildDeviceList));
	}
	else
	{
		throw new System.ApplicationException("DeviceListBuilder is still running");
	}
}

private void InternalBuildDeviceList(Object stateInfo)
{
	DeviceListNode[] newDevices = null;
	Status status;
	GetDeviceList( ref newDevices, out status);

	// Marshalled handlers get a copied array and a new Status with the same number, not the
	// worker's own instances.
	if (_devListCompleted.Target is ISynchronizeInvoke)
	{
		ISynchronizeInvoke syncTarget = _devListCompleted.Target as ISynchronizeInvoke;
		if (syncTarget.InvokeRequired)
		{
			DeviceListNode[] devicesCopy =
				new DeviceListNode[newDevices.Length];
			newDevices.CopyTo(devicesCopy,0);
			Status statusCopy = new Status(status.GetNum());
			syncTarget.Invoke(_devListCompleted, new Object[] {devicesCopy, statusCopy});
		}
		else
		{
			_devListCompleted(newDevices, status);
		}
	}
	else
	{
		_devListCompleted(newDevices, status);
	}

	Interlocked.Decrement(ref _threadCount);
}

/// <summary>
/// Holds the instance lock across the native update and read, so polling and one-shot builds do not
/// interleave. Returns the list's revision number, or 0 when reading a device throws. Status is set
/// before the try, so it holds the native error even then.
/// </summary>
public uint GetDeviceList(ref DeviceListNode[] devices, out Status status)
{
	lock(this)
	{
		PFInternal.FFDevListStatus list = _ffInterface.updateDevices();
		uint revNum = list.getRevNum();
		PFInternal.FFError err = list.getError();
		status = new Status(err.getNum());

		try
		{
			uint deviceCount = _ffInterface.getNumDevices();

			devices = new DeviceListNode[deviceCount];

			for(uint index = 0; index < deviceCount; index ++)
			{
				PFInternal.FFDevice foundFFDevice = _ffInterface.getDevice(index);
				devices[index] = new DeviceListNode();

				// A null native device leaves an empty node in its slot, so indexes still match
				// the native list.
				if (foundFFDevice != null)
				{
					// Invariant culture keeps the address text independent of the user's locale.
					devices[index].Address = foundFFDevice.getAddress().ToString(CultureInfo.InvariantCulture);
					devices[index].Tag = foundFFDevice.getPdTag();
					devices[index].Id = foundFFDevice.getDeviceId();
					devices[index].Status = foundFFDevice.getDeviceFlags();
				}
			}
			return revNum;
		}
		catch(System.Exception)
		{
			return 0; //not safe stop the autorefresh
		}

	}
}

public void EnableAutoUpdate()
{
	if(_updateThreadCount == 0)
	{
		Interlocked.Increment(ref _updateThreadCount);
		lock(this)
		{
			_autoUpdate = true;
		}

		ThreadPool.QueueUserWorkItem(new WaitCallback(InternalEnableAutoUpdate));
	}
	else
	{
		throw new System.ApplicationException("DeviceListAutoUpdater is still running");
	}
}

private void InternalEnableAutoUpdate(Object stateInfo)
{
	// Starting from 0, a pass reports only on a revision change or a nonzero status. Example: with
	// no errors, revisions 0, 5, 5, 7 report on the second and fourth passes.
	uint currentRevisionNumber = 0;

	while(true)
	{
		DeviceListNode[] newDevices = null;
		Status status;
		uint newRevisionNumber = GetDeviceList( ref newDevices, out status);

		if((newRevisionNumber != currentRevisionNumber) ||
			(status.GetNum() != 0))
		{
			currentRevisionNumber = newRevisionNumber;
			DevListCompletedDelegate handlers = AutoUpdate;
			foreach (Delegate curHandler in (handlers == null ? new Delegate[0] : handlers.GetInvocationList()))
			{
				DevListCompletedDelegate curMemberHandler =
					curHandler as DevListCompletedDelegate;

				if (curMemberHandler.Target is ISynchronizeInvoke)
				{
					ISynchronizeInvoke syncTarget = curMemberHandler.Target as ISynchronizeInvoke;
					{
						if (syncTarget.InvokeRequired)
						{
							DeviceListNode[] devicesCopy =
								new DeviceListNode[newDevices.Length];
							newDevices.CopyTo(devicesCopy,0);
							Status statusCopy = new Status(status.GetNum());
							syncTarget.Invoke(curMemberHandler, new Object[] {devicesCopy, statusCopy});
						}
						else
						{
							curMemberHandler(newDevices, status);
						}
					}
				}
				else
				{
					curMemberHandler(newDevices, status);
				}
			}
		}

		// Checked after each pass, so DisableAutoUpdate takes effect once the current pass has
		// finished. Passes follow each other without delay.
		lock(this)
		{
			if(!_autoUpdate)
			{
				break;
			}
		}
	}
	// Released only after the loop exits, so EnableAutoUpdate cannot start a second poller before
	// then.
	Interlocked.Decrement(ref _updateThreadCount);
}

public void DisableAutoUpdate()
{
	lock(this)
	{
		_autoUpdate = false;
	}
}

/// <summary>
/// Stops polling after its current pass, then disposes the native interface.
/// </summary>
public virtual void Dispose()
{
	lock(this)
	{
		_autoUpdate = false;
	}
	_ffInterface.Dispose();
}

}

} /* End namespace */
