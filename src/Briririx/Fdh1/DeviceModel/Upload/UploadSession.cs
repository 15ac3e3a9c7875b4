/*
 * An online session for upload that adds an unconstrained IsPremium flag and an Upload container.
 */
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

using Briririx.Adm.DeviceModel;
using Briririx.Services;


namespace Briririx.Fdh1.DeviceModel.Upload
{
    public class UploadSession : OnlineSessionBase
    {
        [NoConstraints]
        public BooleanDataObject IsPremium;
        public UploadSessionContainer Upload;
    }
}
