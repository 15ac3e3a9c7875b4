/*
 * Sets a target's DA-writable flag from a write-lock enumeration argument, the reverse of the
 * not-write-locked rule. The checks require one argument and a writable DataObjectBase target, and
 * each Calculate sets IsDAWritable from the argument's current value.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes.ZenraFen;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
   public class DAWritableIfWriteLockedDependency : ArgumentListeningDependencyBase
   {
      #region ParameterDependencyBase Members

      public override void PerformDbCChecks()
      {
         DbC.Require(this, Arguments.Length == 1, "DAWritableIfNotWriteLockedDependency requires at least one argument");
         DbC.Require(this, DataObject is DataObjectBase, "DAWritableIfNotWriteLockedDependency can only be applied to DataObjectBase");
         // The target must already be writable, because this rule only sets its IsDAWritable flag.
         DbC.Require(this, DataObject.Writable, "Target DataObject must be writable");
      }

      public override void Calculate(object sender)
      {
         // The argument is cast directly, so an argument that is not a
         // NonExtendableEnumerationDataObject throws here. Example: WRITE_LOCK gives true, and any
         // other value gives false.
         NonExtendableEnumerationDataObject write_lock = (NonExtendableEnumerationDataObject)Arguments[0];
         // This is the reverse of the not-write-locked rule: the target is DA-writable only while
         // the argument equals WRITE_LOCK. Any other value blocks writing.
         bool set_DA_writable = write_lock.Value == (int)WriteLockEnum.WRITE_LOCK;
         (DataObject as DataObjectBase).IsDAWritable = set_DA_writable;
      }


      #endregion
   }
}
