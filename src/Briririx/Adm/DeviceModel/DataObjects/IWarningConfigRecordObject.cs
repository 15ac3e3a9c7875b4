/*
 * Gives read-only access to a BooleanDataObject that each implementing record supplies.
 */
#region NameSpaces

using PrireLin;
using PrireLin.Frameworks.DataObjects;

#endregion

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public interface IWarningConfigRecordObject
    {
        BooleanDataObject WarningDataObject
        {
            get;
        }
    }
}
