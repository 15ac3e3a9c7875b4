/*
 * Declares the failure margin test values as device parameters in a container used only by the
 * device model and built on ProgessStatusCommandContainer.
 */
using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Components.GUI.NativeControls;
using BrinoLin.Infrastructure.Logging;
using Briririx.DataTypes.Fdh1;

using PrireLin.Frameworks.DataObjects.Communication;

using BrinoLin.Infrastructure;
using Briririx.Adm;

namespace Briririx.Fdh1.DeviceModel.FailureMarginTest
{
  [DeviceModelOnlyContainer]
  [TreenodeCommContext("Area", "Segment")]
  public class FailureMarginTestDeviceModelContainer : ProgessStatusCommandContainer
  {
		/// <summary>
		/// The raw device value goes through the U16ToI32 filter before it is mapped onto the
		/// enumeration, and CheckNotSupported is declared as the default entry.
		/// </summary>
		[NoConstraints]
		[ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U16ToI32))]
		[DynamicEnumerationDefaultAttribute((int)Briririx.DataTypes.Fdh1.FailureMarginTestStateEnum.CheckNotSupported)]
		[DeviceParameter]
		public GenericEnumerationDataObject<Briririx.DataTypes.Fdh1.FailureMarginTestStateEnum> D_H1_FAILURE_MARGIN_TEST_STATE;
		[NoConstraints]
		[DeviceParameter]
		public U16DataObject D_H1_FAILURE_MARGIN_TEST_PROGRESS;
    /// <summary>
    /// Unlike the state field above, this raw byte block has no filter and no default attribute.
    /// </summary>
    [DeviceParameter]
    [NoConstraints]
    public ByteArrayDataObject FAILURE_MARGIN_TEST;
  }
}
