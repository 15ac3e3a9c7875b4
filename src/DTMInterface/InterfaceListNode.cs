using System;
using System.Runtime.InteropServices;

namespace DTMInterface {

//---------------------------------------------------------------------------
//  Description:
// The class is one entry of the session's interface list: the interface's
// name, the id of its card and the interface itself.
//---------------------------------------------------------------------------
[ClassInterface(ClassInterfaceType.AutoDual), Guid("9A3D5E7C-2B1F-4C68-A4E9-5D8B7F1A2C36")]
public class InterfaceListNode {

public string InterfaceName { get; set; }

public string Id { get; set; }

public Interface InterfaceRef { get; set; }

} /* End class InterfaceListNode*/

} /* End namespace */
