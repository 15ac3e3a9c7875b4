/*
 * Recomputes the overvoltage alarm limits for the primary and secondary power supply of a
 * snapshot. CalculateAlarmLimits resets the two session nodes held by the commissioning container,
 * fills them from the system and quality stores, runs the base class calculation on each node, and
 * writes the maintenance-required limits back into the quality store. Every step works on the same
 * container nodes, so the steps must run in that order.
 */
using PrireLin.DataTypes;
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes.Snapshot.DataStore;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.Algorithms.Commissioning.AlarmLimitCalculator
{
	public class SystemAlarmLimitCalculator : AlarmLimitCalculatorBase
	{
		/// <summary>
		/// Holds the session nodes D_U_PWR_PRI and D_U_PWR_SEC, the working copy that every step
		/// reads or writes.
		/// </summary>
		private readonly CommissioningSystemContainer _commissioningSystem;

		public SystemAlarmLimitCalculator(CommissioningSystemContainer commissioningSystem)
		{
			this._commissioningSystem = commissioningSystem;
		}

		public override void CalculateAlarmLimits(SnapshotDataStore dataStore)
		{
			SystemDataStore systemDataStore = dataStore.System;
			QualityDataStore qualityDataStore = dataStore.Quality;
			
			// Resetting runs before copying, so the copied store values land on trees the visitor
			// has already processed.
			ResetSessionLimitObjects();
			CopyStoreToSession(systemDataStore, qualityDataStore);

			// The board type affects only the secondary calculation.
			CalculateSystemAlarmLimits(systemDataStore.D_BOARD_TYPE);

			CopyLimitsToStore(qualityDataStore);
		}

		public override void ResetSessionLimitObjects()
		{
			var objDefaultVisitor = new SetDefaultVisitorNotSessionModified();
			// One visitor instance serves both trees.
			this._commissioningSystem.D_U_PWR_PRI.Treenode.VisitHierarchy(objDefaultVisitor);
			this._commissioningSystem.D_U_PWR_SEC.Treenode.VisitHierarchy(objDefaultVisitor);
		}


		private void CopyStoreToSession(SystemDataStore systemDataStore, QualityDataStore qualityDataStore)
		{
			//Copy some values from the data store (which are not part of the alarm limits)
			CopyMinMaxValues(systemDataStore.D_U_PWR_PRI, this._commissioningSystem.D_U_PWR_PRI);
			CopyAlarmLimits(qualityDataStore.D_U_PWR_PRI.Item, this._commissioningSystem.D_U_PWR_PRI);
			
			CopyMinMaxValues(systemDataStore.D_U_PWR_SEC, this._commissioningSystem.D_U_PWR_SEC);
			CopyAlarmLimits(qualityDataStore.D_U_PWR_SEC.Item, this._commissioningSystem.D_U_PWR_SEC);
		}

		private void CalculateSystemAlarmLimits(BoardTypeEnumList.BoardTypeEnum boardType)
		{
			// Only PC3E sets isPerform to true, which passes false for the secondary node. Every
			// other board type passes true, the same as the primary.
			bool isPerform = boardType == BoardTypeEnumList.BoardTypeEnum.PC3E;
			
			//overvoltage primary
			CalculateAlarmLimits(this._commissioningSystem.D_U_PWR_PRI, true);

			//overvoltage secondary
			CalculateAlarmLimits(this._commissioningSystem.D_U_PWR_SEC, !isPerform);
		}

		private void CopyLimitsToStore(QualityDataStore qualityDataStore)
		{
			//overvoltage primary
			SetMaintenanceRequiredLimits(this._commissioningSystem.D_U_PWR_PRI, qualityDataStore.D_U_PWR_PRI.Item);
			
			//overvoltage secondary
			SetMaintenanceRequiredLimits(this._commissioningSystem.D_U_PWR_SEC, qualityDataStore.D_U_PWR_SEC.Item);
		}
	}
}
