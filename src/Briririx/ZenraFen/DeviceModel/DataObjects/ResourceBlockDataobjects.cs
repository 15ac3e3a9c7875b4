/*
 * Defines the value sets the resource block uses for field diagnostics: a condition status, a
 * bitmap of diagnostic conditions, a per-condition map setting and a recommended action. Each
 * member carries a label attribute that points into the Briririx.ZenraFen.DeviceModel.Strings
 * resources with a readable default text. The status values also carry an icon from
 * DataTypes.Namur.Icons, so a display can render a value straight from its attributes. A cast from
 * a raw number matches on the integer values, not the names, so renumbering a member changes which
 * member an existing number means.
 */
using PrireLin.Frameworks;
using Briririx.ZenraFen.DeviceModel.DataObjects;
using PrireLin.Infrastructure.Helper;
#line 1 "ResourceBlockDataObjects.cs"
using System;

namespace Briririx.ZenraFen.DeviceModel.DataObjects
{
    /// <summary>
    /// Values for Field Diagnostics Condition Status
    /// </summary>
    public enum FDConditionStatusEnum
    {
        /// <summary>
        /// The status values run from 0 to 5 without gaps; casting any other integer yields an
        /// unnamed value that has no label or icon attribute to show.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionStatusEnum.Disabled", "af236a1d-2887-4598-bcbd-a05cbb03ac8e", "Disabled", "FDConditionStatusEnum")]
        [EnumEntryImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.Disabled.12px", "90c947e1-0e9e-45df-b64d-3cb7029c2f6c")]
        Disabled = 0,
        /// <summary>
        /// Inactive is the healthy state: its default text is "No Error" and it uses the Ok icon,
        /// so the member name and the shown text differ.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionStatusEnum.Inactive", "359a504c-b7f9-4528-bc2d-892c963d1787", "No Error", "FDConditionStatusEnum")]
        [EnumEntryImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.Ok.12px", "b962e7d8-7d2e-4be9-b0ad-9547fd220c5c")]
        Inactive = 1,
        /// <summary>
        /// The member name is Fail, while its resource key, default text and icon use the word
        /// Failure.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionStatusEnum.Failure", "7376e042-8e88-48ef-b12a-96107ea5787c", "Failure", "FDConditionStatusEnum")]
        [EnumEntryImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.Failure.12px", "20635a4d-eb66-4d0c-959b-7fa97a80b193")]
        Fail = 2,
        /// <summary>
        /// Oos and MR keep the abbreviations in their member names; their readable forms appear
        /// only in the label texts "Out of specification" and "Maintenance Required".
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionStatusEnum.Oos", "b20bf058-e6a5-4cd7-b083-84e880cc2909", "Out of specification", "FDConditionStatusEnum")]
        [EnumEntryImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.OutOfSpecification.12px", "6fce4300-48d7-416f-8ee9-6622b758f92f")]
        Oos = 3,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionStatusEnum.MR", "c64ac3ad-36cb-455d-833f-a104f1cfb78c", "Maintenance Required", "FDConditionStatusEnum")]
        [EnumEntryImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.MaintenanceRequired.12px", "69966186-eb56-4bb0-b46e-cdf38fc1ce12")]
        MR = 4,
        /// <summary>
        /// Check is shown with the UnderTest icon rather than an icon named after Check.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionStatusEnum.Check", "c6d8950d-1c9d-46b2-9de5-d44580dc426f", "Check", "FDConditionStatusEnum")]
        [EnumEntryImageAttribute("DataTypes.Namur.Icons", "DeviceStatus.UnderTest.12px", "ca74c74a-f056-48e5-b6b4-eb569ed1e837")]
        Check = 5
    }//EndOfEnum FDConditionStatusEnum

    /// <summary>
    /// Values for Bitmap Conditions
    /// </summary>
    [Flags]
    public enum FDConditionsEnum : uint
    {
        /// <summary>
        /// Each condition occupies one bit, from 1 up to 512, so a value can hold any mix of them.
        /// For example, AdmOos together with IOFail is 4 + 256 = 260, and (value &amp;
        /// FDConditionsEnum.IOFail) != 0 tests for one of them. A value of 0 means no condition is
        /// set and has no member of its own.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.CheckFunction", "8259d4e1-2c13-4e72-a4ab-3813966b1c33", "Check function", "Label FDConditionsEnum")]
        CheckFunction = 1,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.AdmMR", "3bdfdabd-af85-41cb-9a5c-e9c7f1f1eed8", "ADM Maintenance", "Label FDConditionsEnum")]
        AdmMR = 2,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.AdmOos", "2e0d7295-7b78-4d07-a392-b7c64468f083", "ADM Out of specification", "Label FDConditionsEnum")]
        AdmOos = 4,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.UncommissionedAdms", "a75705db-4f73-4c4c-94d1-9c4a8856fc7f", "Uncommissioned ADM", "Label FDConditionsEnum")]
        UncommissionedAdms = 8,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.AdmFailure", "3ffabc54-1ccf-4477-9958-d8dce0df7d52", "ADM Failure", "Label FDConditionsEnum")]
        AdmFailure = 16,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.NoAdmConnected", "f224f6b2-55cf-4d7d-9a37-4b4700b63a6b", "No ADM connected", "Label FDConditionsEnum")]
        NoAdmConnected = 32,
        /// <summary>
        /// Bits 1 through 32 cover the function check and the ADM conditions; bits 64 through 256
        /// cover the IO_TB conditions.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.IOOos", "05d530d4-cc93-4a1b-80b7-9034453eaa15", "IO_TB Out of specification", "Label FDConditionsEnum")]
        IOOos = 64,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.IOMaint", "26449f70-c3ef-4bce-abeb-4321964d45c6", "IO_TB Maintenance required", "Label FDConditionsEnum")]
        IOMaint = 128,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.IOFail", "bfac48c1-172b-4c1a-adab-f1f252716cb9", "IO_TB Fail", "Label FDConditionsEnum")]
        IOFail = 256,
        /// <summary>
        /// BlkConfigError is the highest defined bit, so all defined conditions together give 1023;
        /// any higher bit the uint base type allows has no label.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionsEnum.BlkConfigError", "23850fa2-8b93-44ac-b093-3da52eac558b", "Block configuration error", "Label FDConditionsEnum")]
        BlkConfigError = 512
    }//EndOfEnum FDConditionsEnum

    /// <summary>
    /// Values for Condition Map Mask
    /// </summary>
    public enum FDConditionMapMaskEnum
    {
        /// <summary>
        /// Unlike the status enum above, these three values carry labels but no icon attributes.
        /// Their resource keys (Disabled, EnableNoAlarm, EnableAndAlarm) use different words than
        /// the member names, so searching by member name will not find the key.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionMapMaskEnum.Disabled", "2dcba8fc-1383-4dcf-97e0-f011d0e5107d", "Not mapped", "FDConditionMapMaskEnum")]
        NotMapped = 0,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionMapMaskEnum.EnableNoAlarm", "191dff38-4567-430d-8472-0af9904cf461", "Map", "FDConditionMapMaskEnum")]
        Mapped = 1,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.FDConditionMapMaskEnum.EnableAndAlarm", "75766f4c-e14b-4637-9edc-4296138fae6a", "Map and Mask", "FDConditionMapMaskEnum")]
        MappedAndMasked = 2
    }//EndOfEnum FDConditionMapMaskEnum

    /// <summary>
    /// Values for Recommended Action enum
    /// </summary>
    public enum FDRecommenActEnum
    {
        /// <summary>
        /// Uninitialized is 0, so a default or zeroed field of this type reads as Uninitialized
        /// rather than as NoActionRequired.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.Uninitialized", "5abaa4b7-4dde-4b93-bee3-a29a07a87409", "Uninitialized", "Enum Value")]
        Uninitialized = 0,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.NoActionRequired", "fb70c91d-7247-4895-b62e-8f19610ea27f", "No action required", "Enum Value")]
        NoActionRequired = 1,
        /// <summary>
        /// From CheckTBMode onward each action also carries a help attribute with a longer
        /// explanation; the first two values have only a label.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.CheckTBMode", "f46ac963-71e8-45c2-9083-2548a4fc6a9b", "Check Transducer Block Modes", "Enum Value")] 
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.CheckTBMode.Help", "c1508c74-91a1-49c8-9ca5-f98e414533ad", "One or more transducer block modes are not in AUTO mode", "Enum Help")]
        CheckTBMode = 2,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.CheckTBConfig", "ba73ffc5-14db-43ff-9ffe-85478dda696f", "Check Transducer Block Configuration", "Enum Value")]
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.CheckTBConfig.Help", "36124330-3c16-4d43-bc7e-0f32bb1474e5", "One or more transducer blocks have configuration errors", "Enum Help")]
        CheckTBConfig = 3,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.CheckIOTB", "7189b546-6488-468a-8352-0e5db4efc0d2", "Check IO_TB for more details", "Enum Value")]
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.CheckIOTB.Help", "cefd1d00-ee26-4afe-b0ea-55686b1618df", "Check IO_TB for more details", "Enum Help")]
        CheckIOTB = 4,
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.CheckADMTB", "c8ded99d-9241-4960-9529-c5516b25e6a1", "Check ADM_TBs for more details", "Enum Value")]
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.CheckADMTB.Help", "d58be9bf-27fe-48dd-b85a-5b11a7c9ebed", "Check ADM_TBs for more details", "Enum Help")]
        CheckADMTB = 5,
        /// <summary>
        /// DisableFDSimulation is the highest value; the actions run from 0 to 6 without gaps.
        /// </summary>
        [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.DisableFDSimulation", "2d2a904f-d56f-4eeb-ba7b-678deb39dcbd", "Disable Field Diagnostic Simulation", "Enum Value")]
        [EnumEntryHelp("Briririx.ZenraFen.DeviceModel.Strings", "FDRecommenActEnum.DisableFDSimulation.Help", "04accc9e-fcd5-4ca6-bb01-c742b382c7ac", "Field Diagnostic Simulation is active, should be disabled during normal operation", "Enum Help")]
        DisableFDSimulation = 6
    }//EndOfEnum FDRecommenActEnum
}//EndOfNamespace Briririx.ZenraFen.DeviceModel.DataObjects
#line default
