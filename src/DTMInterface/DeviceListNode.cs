using System;
using System.Runtime.InteropServices;

namespace DTMInterface {

//---------------------------------------------------------------------------
//  Description:
// The class is one entry of an interface's device list: a device that is live
// on the link, with its node address, PD_Tag, device id and device flags.
//---------------------------------------------------------------------------
[ClassInterface(ClassInterfaceType.AutoDual), Guid("6C1F8B3A-9D2E-4A74-8E5B-3F7A2C1D6E90")]
public class DeviceListNode {

public string Address { get; set; }

public string Tag { get; set; }

public string Id { get; set; }

public uint Status { get; set; }

} /* End class DeviceListNode*/

} /* End namespace */
