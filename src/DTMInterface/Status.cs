using System;
using System.Runtime.InteropServices;

namespace DTMInterface {

//---------------------------------------------------------------------------
//  Description:
// The class holds the error number of a device list update (0: no error).
//---------------------------------------------------------------------------
[ClassInterface(ClassInterfaceType.AutoDual), Guid("2E7A4C91-5F3B-4D86-B1A2-8C6E0D9F3B47")]
public class Status {

private readonly uint _num;

public Status(uint num)
{
	_num = num;
}

public uint GetNum()
{
	return _num;
}

} /* End class Status*/

} /* End namespace */
