/*
 * Data-object container with one field, a Uuid2DtmReferenceDataObject marked Persistent, and an
 * empty constructor.
 */
using BrinoLin.Frameworks.BasicDataObjects;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Shared.FdtTopologyAdapter
{
    public class Uuid2DtmReferenceContainer : BasicDataObjectContainerBase
    {
        [Persistent()]
        public Uuid2DtmReferenceDataObject Table;

        public Uuid2DtmReferenceContainer()
        {
        }

    }
}
