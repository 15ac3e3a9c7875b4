namespace Briririx.Adm.DeviceModel
{
    using Briririx.Adm.DeviceModel;
    using Briririx.Adm.DeviceModel.DataObjects;
    using PrireLin.Services.Units;
    using PrireLin.Frameworks.DataObjects;

    public static partial class ParameterTemplates
    {
        public static partial class Segment
        {
            public static partial class H1_I
            {
            }
        }
    }
}
