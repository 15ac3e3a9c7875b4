using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Holds the ways a field device node can be identified.
    /// </summary>
    public class NodeTagSelectionEnumList
    {
        /// <summary>
        /// This class only holds the nested enumeration.
        /// </summary>
        public NodeTagSelectionEnumList()
        {
        }


        /// <summary>
        /// Selection of the field device property used to identify a node
        /// </summary>
        public enum NodeTagSelectionEnum
        {
            /// <summary>
            /// Each entry's label and help come from the resource keys in its attributes; changing
            /// a key changes the text that is shown.
            /// </summary>
            [EnumEntryHelp("Briririx.Adm.DeviceModel", "NodeTagSelectionEnum.Tag.Help", "72d30f4a-b447-4d68-9e54-77782927c9b9", "Device Tag", "NodeTagSelectionEnum Enum Value")]
            [EnumEntryLabel("Briririx.Adm.DeviceModel", "NodeTagSelectionEnum.Tag.Label", "a68b99f7-c07f-478d-a07b-538d0bdbb6c3", "Field Device Tag", "NodeTagSelectionEnum Enum Value")]
            Tag = 0,

            [EnumEntryHelp("Briririx.Adm.DeviceModel", "NodeTagSelectionEnum.DeviceID.Help", "e97368af-8d5e-4917-9e6a-4226bfb77be9", "Field Device ID", "NodeTagSelectionEnum Enum Value")]
            [EnumEntryLabel("Briririx.Adm.DeviceModel", "NodeTagSelectionEnum.DeviceID.Label", "3add068b-2089-4bbb-9980-10e68b4916af", "Field Device ID", "NodeTagSelectionEnum Enum Value")]
            DeviceID = 1,

            [EnumEntryHelp("Briririx.Adm.DeviceModel", "NodeTagSelectionEnum.DeviceType.Help", "c5efcf28-1c63-4d5a-b58a-917e2225d4f7", "Field Device Type", "NodeTagSelectionEnum Enum Value")]
            [EnumEntryLabel("Briririx.Adm.DeviceModel", "NodeTagSelectionEnum.DeviceType.Label", "8ceb4ebc-b894-472a-bad0-b6797b7e7614", "Field Device Type", "NodeTagSelectionEnum Enum Value")]
            DeviceType = 2,

            /// <summary>
            /// Follows the choices (the ZenraFen snapshot container starts with it); the node tag
            /// rule leaves the shown tag as it is for it.
            /// </summary>
            [EnumEntryVisible(false)]
            [EnumEntryLabel]
            MAX_LIFETIME = 3,

        }
    }
}
