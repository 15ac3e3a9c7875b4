using System.Linq;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
  /// <summary>
  /// Represents the commissioning for a FF node
  /// </summary>
  [SessionOnlyContainer]
  public class CommissioningNodeTagContainer : CommissioningNodeBaseContainer
  {

    ///<summary>
    ///upon compare comparison with fieldbus configured device tag, comparison results, shows if comparison was ok, additional or missing (Symbol=X)
    ///</summary>
    /// <symbolName>N_TAG_STATE</symbolName>
    /// <cdpNumber>610r</cdpNumber>
    /// <displayRange>--</displayRange>
    /// <minMax>-255 ... 255</minMax>
    /// <range>--</range>
    ///
    [ConstantLabel("Briririx.Adm.DeviceModel", "Commissioning.NodeTagState.Label", "bc87062e-a954-4e2e-8ddd-bf1645fe9016", "State", "Device Model Parameter")]
    [ConstantHelp("Briririx.Adm.DeviceModel", "Commissioning.NodeTagState.Help", "dabe951d-8780-4c80-85c9-d1de57fe41a9", "Node State", "Device Model Parameter")]
    [NoConstraints]
    [Dependency(typeof(NodeTagStateRule), "Address", "Active", "Imported", "Optional", "^.AlvatecTagsImported")]
    public GenericNonExtendableEnumerationDataObject<NodeTagStateEnumList.TagStateEnum> TagState;

    /// <summary>
    /// Imported, Active and Optional, together with Address and the parent's AlvatecTagsImported flag,
    /// are the inputs of NodeTagStateRule; changing any of them recalculates TagState.
    /// </summary>
    [NoConstraints]
    public BooleanDataObject Imported;

    [NoConstraints]
    public BooleanDataObject Active;

    [NoConstraints]
    public BooleanDataObject Optional;

    /// <summary>
    /// set by user if device tag loaded by fdt-dtm was changed
    /// </summary>
    [NoConstraints]
    public BooleanDataObject UserModifiedDeviceTag;

    /// <summary>
    /// set by user if device id loaded by fdt-dtm was changed
    /// </summary>
    [NoConstraints]
    public BooleanDataObject UserModifiedDeviceId;

    /// <summary>
    /// Rule for calculating the node tag state
    /// </summary>
    private class NodeTagStateRule : ArgumentListeningDependencyBase
    {
      #region Implementation of ArgumentListeningDependencyBase

      /// <summary>
      /// Override this method in order to implement required dbc checks
      /// </summary>
      public override void PerformDbCChecks()
      {
        // The argument order must match the Dependency attribute on TagState: Address, Active,
        // Imported, Optional, AlvatecTagsImported. Calculate reads them by position.
        DbC.Require(this, Arguments.Length == 5, "NodeTagStateRule requires exactly four arguments - Address, Active, Imported, Optional, AlvatecTagsImported");

        DbC.Require(this, Arguments[0] is U8DataObject, "Argument shall be from type U8DataObject");
        DbC.Require(this, Arguments[1] is BooleanDataObject, "Argument shall be from type BooleanDataObject");
        DbC.Require(this, Arguments[2] is BooleanDataObject, "Argument shall be from type BooleanDataObject");
        DbC.Require(this, Arguments[3] is BooleanDataObject, "Argument shall be from type BooleanDataObject");
        DbC.Require(this, Arguments[4] is BooleanDataObject, "Argument shall be from type BooleanDataObject");

        DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
        DbC.Require(this, DataObject is GenericNonExtendableEnumerationDataObject<NodeTagStateEnumList.TagStateEnum>,
                     "Destination data object must from type GenericNonExtendableEnumerationDataObject<NodeTagStateEnumList.TagStateEnum>");
      }

      /// <summary>
      /// Returns true when this object is calculatable
      /// (ie. all input values usable for calculating: they are not N/A and all data are set)
      /// </summary>
      /// <returns></returns>
      public override bool Calculatable()
      {
        // Always calculatable, so the state is also set when inputs are not applicable; Undefined
        // then serves as the result.
        return true;
      }

      /// <summary>
      /// Calculate function for calculating the node tag state
      /// </summary>
      /// <param name="sender">Sender</param>
      public override void Calculate(object sender)
      {
        var addressNode = (U8DataObject)Arguments[0];
        var active = (BooleanDataObject)Arguments[1];
        var imported = (BooleanDataObject)Arguments[2];
        var optional = (BooleanDataObject)Arguments[3];
        var fdtTagsImported = (BooleanDataObject)Arguments[4];
        var tagState = (GenericNonExtendableEnumerationDataObject<NodeTagStateEnumList.TagStateEnum>)DataObject;

        var state = NodeTagStateEnumList.TagStateEnum.Undefined;

        // An imported optional node that is not active is skipped and stays Undefined. Example:
        // imported, optional, inactive gives Undefined, not Missing.
        if (!imported.Value || !optional.Value || active.Value)
        {
          // With ALVATEC tags imported, a node that is neither imported nor active stays Undefined.
          if (fdtTagsImported.Value)
          {
            // OK (either identical, or compared with FDT device tags)
            if (imported.Value && active.Value) state = NodeTagStateEnumList.TagStateEnum.Ok;
            // Missing
            else if (imported.Value && !active.Value) state = NodeTagStateEnumList.TagStateEnum.Missing;
            // Additional
            else if (!imported.Value && active.Value) state = NodeTagStateEnumList.TagStateEnum.Additional;
          }
          else
          {
            // Without imported tags every active node counts as Ok, even one that was not
            // imported, so Additional never comes from this branch.
            if (active.Value) state = NodeTagStateEnumList.TagStateEnum.Ok;
            else if (imported.Value && !active.Value) state = NodeTagStateEnumList.TagStateEnum.Missing;
          }
        }

        ((DataObjectBase)addressNode).IsNotApplicable = state == NodeTagStateEnumList.TagStateEnum.Undefined;

        // The address is hidden as not applicable exactly when the state is Undefined; this is set
        // before the state value is written.
        tagState.Value = state;
      }
      #endregion
    }
  }
}
