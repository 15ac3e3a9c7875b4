/*
 * Defines the Foundation Fieldbus physical-layer message parameters that the segment model reads
 * from the device, as typed fields that a container base fills in. Every field carries the same
 * dependency on the Management fieldbus type path. A change to that path must therefore be made in
 * all four places. Labels and help texts come from constant resource keys named after each field.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Units;

namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{

   /// <summary>
   /// Physical-layer parameters for Foundation Fieldbus. Each one is applicable only when the
   /// Management fieldbus type is FF.
   /// </summary>
   public class FFStatisticsOnlineContainer : DataObjectContainerBase
   {
   		#region Segment Specific
   		#region Foundation Fieldbus - Physical Layer
   		#region Foundation Fieldbus - Physical Layer Messages

   		/// <summary>
   		/// Has no unit attribute, unlike Slot Time, so the value is shown as a bare number. Its
   		/// label and help share one text.
   		/// </summary>
   		[DeviceParameter]
   		[NoConstraints, ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FF_PN_B01.Label", "99e499c0-391a-4957-a56c-1099340160ad", "Maximum inter channel signal skew", "Device Model Parameter")]
   		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FF_PN_B01.Help", "99e499c0-391a-4957-a56c-1099ab0160ad", "Maximum inter channel signal skew", "Device Model Parameter")]
   		[Dependency(typeof (ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
   		public U16DataObject D_H1_FF_PN_B01;

   		/// <summary>
   		/// The microseconds unit is only attached for display; no filter converts the raw device
   		/// value.
   		/// </summary>
   		[DeviceParameter]
   		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_ST.Label", "9ccf89ba-d777-4a13-9a16-2799910852bf", "Slot Time", "Device Model Parameter")]
   		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_ST.Help", "9ccf89ba-d777-4a13-9a16-2799945652bf", "Slot Time", "Device Model Parameter")]
   		[NoConstraints, ConstantUnit(PrireLin.Services.Units.UnitEnum.Microseconds)]
   		[Dependency(typeof (ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
   		public U16DataObject D_H1_FF_PN_V_ST;


   		/// <summary>
   		/// The device sends a U16, and this filter narrows it to the U8 that the model stores.
   		/// </summary>
   		[DeviceParameter]
   		[ConstantDeviceFilter(typeof (U16ToU8))]
   		[NoConstraints, ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_MRD.Label", "d581137d-c9d5-4fe5-a4ec-77a5fee2561d", "Maximum Response Delay", "Device Model Parameter")]
   		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_MRD.Help", "d581137d-c9d5-4fe5-a4ec-77a59462561d", "Maximum Response Delay", "Device Model Parameter")]
   		[Dependency(typeof (ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
   		public U8DataObject D_H1_FF_PN_V_MRD;

   		/// <summary>
   		/// Has no device filter, so it keeps the full U16 range of 0 to 65535. This differs from
   		/// Maximum Response Delay, which is narrowed to a U8.
   		/// </summary>
   		[DeviceParameter]
   		[NoConstraints, ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_MID.Label", "96236d7e-f685-4c8f-a7f5-828845bc09eb", "Minimum Inter PDU Delay", "Device Model Parameter")]
   		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_FF_PN_V_MID.Help", "55b64f5a-a2d9-4723-92c8-5e6bfc38c96d", "Minimum Inter PDU Delay", "Device Model Parameter")]
   		[Dependency(typeof (ApplicableIfFieldbusTypeIsFFRule), "$.Management.C_FIELDBUS_TYPE")]
   		public U16DataObject D_H1_FF_PN_V_MID;
   		#endregion Foundation Fieldbus - Physical Layer Messages
   		#endregion Foundation Fieldbus - Physical Layer
   		#endregion Segment Specific
   	}
}
