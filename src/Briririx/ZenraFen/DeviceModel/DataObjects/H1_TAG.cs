namespace Briririx.ZenraFen.DeviceModel.DataObjects
{
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Filters;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

    /// <summary>
    /// Represents the SegmentTag.
    /// </summary>
    [ConstantContextEntry("RefreshType",
        CommunicationContext.RefreshType.ReadOutOfProcess)]
    [ConstantStringValidationRegex(@"[A-Za-z0-9()_\-$]*", 1, 16)]
    [ConstantDeviceFilter(DeviceDataFilterEvent.Set, typeof(StringPadAndTrimRight), 16)]
    [Constraint(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.Allowed)]
    [ConstantDeviceFilter(DeviceDataFilterEvent.Get,  typeof(ByteArrayToASCIIString))]
    [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Segment.H1_TAG", "4abca7d9-96cc-4dd1-8e54-6436020baa8f", "Segment Tag", "Device Parameter")]
    [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "TBAdm.Segment.H1_TAG.Help", "9164d816-1c4d-49d5-91d8-5060312e9307", "Segment Tag", "Device Parameter Help")]
    public class H1_TAG : StringDataObject
    {                                                                            
        /// <summary>
        /// Initializes a new instance of the <see cref="H1_TAG"/> class.
        /// </summary>
        public H1_TAG()
        {                
        }
    }
}
