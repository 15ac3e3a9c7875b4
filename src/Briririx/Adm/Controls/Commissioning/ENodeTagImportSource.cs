using System;

namespace Briririx.Adm.Controls.Commissioning
{
    /// <summary>
    /// The kind of a node tag import source, as the bits of the device model's NodeTagImportSource
    /// entry values tell it (the low bits number the entry of its kind): a PH/CM host interface
    /// (read with the ReadFieldDeviceTags command) or the fieldbus monitor (tags heard on the bus).
    /// </summary>
    [Flags]
    public enum ENodeTagImportSource
    {
        PhCm = 0x10000000,

        Fieldbus = 0x20000000
    }
}
