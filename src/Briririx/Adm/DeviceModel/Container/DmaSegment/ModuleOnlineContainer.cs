/*
 * Declares the online module data objects of a DMA segment as attributed public fields of a
 * DataObjectContainerBase subclass, with no methods of its own. The C_ and D_ objects come in A
 * and B variants. The B variants add the board's redundancy parameter to their Dependency paths,
 * so their applicability depends on board type and redundancy, while the A variants use board type
 * alone. C_ fields read the board's C_ parameters and D_ fields its D_ parameters. The A_ fields
 * have no attributes here.
 */
namespace Briririx.Adm.DeviceModel.Container.DmaSegment
{
    using System;
	using BrinoLin.Infrastructure.DesignByContract;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Filters;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using System.ComponentModel;
    using PrireLin.Services.Units;
    using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
    
    #pragma warning disable 1591, 0414

    /// Definition of the ModuleOnline container.
    /// 
    /// The ModuleOnline container contains the following DataObjects:
    /// C_H1_MODULE_TYPE_A
    /// C_H1_MODULE_TYPE_B
    /// D_H1_MODULE_TYPE_A
    /// D_H1_MODULE_TYPE_B
    /// D_H1_MODULE_FAILURE_A
    /// D_H1_MODULE_FAILURE_B
    /// A_H1_MODULE_MISMATCH_A
    /// A_H1_MODULE_MISMATCH_B
    /// A_H1_MODULE_MISMATCH
    /// A_H1_MODULE_FAILURE_A
    /// A_H1_MODULE_FAILURE_B
    /// 
    /// Used namespaces:
    /// Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
    /// PrireLin.Frameworks.DataObjects
    /// PrireLin.Frameworks.DataObjects.Filters
    /// PrireLin.Frameworks.DataObjects.RulesAndDependencies
    public class ModuleOnlineContainer : DataObjectContainerBase
	{
		/// <summary>
		/// Applicability comes from DataObjectNotApplicableOnStandaloneBoard, which reads only
		/// $.Board.C_BOARD_TYPE. ApplicablePropagationInhibited appears on each C_ and D_ field in
		/// this class.
		/// </summary>
		[ApplicablePropagationInhibited()]
		[ProcessClassAttributes()]
		[Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.C_BOARD_TYPE")]
		public ParameterTemplates.System.C_H1_MODULE_TYPE_A C_H1_MODULE_TYPE_A;


		/// <summary>
		/// Unlike the A variant, this one also has a ModuleBoardTypeBConstraint over
		/// C_H1_MODULE_TYPE_A and ^.^.Board.C_BOARD_RED, with Usage set so that its warnings count
		/// as write obstructions. The ErrorHelp dynamic attribute appears only on this field.
		/// </summary>
		[ApplicablePropagationInhibited()]
		[Dependency(typeof(DataObjectNotApplicableOnStandaloneAndNonRedundantBoard), "$.Board.C_BOARD_TYPE", "$.Board.C_BOARD_RED")]
		[DynamicAttribute(new object[] {
			"ErrorHelp"})]
		[ProcessClassAttributes()]
		[Constraint(typeof(ModuleBoardTypeBConstraint), new string[] {
			"C_H1_MODULE_TYPE_A", "^.^.Board.C_BOARD_RED"}, Usage=EConstraintDependencyUsage.WarningsAsWriteObstruction)]
		public ParameterTemplates.System.C_H1_MODULE_TYPE_B C_H1_MODULE_TYPE_B;


		/// <summary>
		/// The device value passes through the U16ToI32 filter into an enumeration typed by
		/// ModuleTypeEnum, with 255 as the default. Unlike the C_ fields, its Dependency reads
		/// D_BOARD_TYPE.
		/// </summary>
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_MODULE_TYPE_A.Label", "e03c0882-f661-4c13-8de6-c6fdceec8e6f", "Module Type (A)", "Device Model Parameter")]
		[DynamicEnumerationEnum(typeof(Briririx.DataTypes.ModuleTypeEnum))]
		[ConstantDeviceFilter(typeof(U16ToI32))]
		[ApplicablePropagationInhibited()]
		[DeviceParameter()]
		[NoConstraints()]
		[Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.D_BOARD_TYPE")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_MODULE_TYPE_A.Help", "8585efd3-bbc2-43fc-a06b-a95b2acebddb", "Module Type (A)", "Device Model Parameter")]
		[ConstantEnumerationDefault(255)]
		public EnumerationDataObject D_H1_MODULE_TYPE_A;


		/// <summary>
		/// Set up the same way as D_H1_MODULE_TYPE_A, with default 255 and U16ToI32, but its
		/// applicability rule also reads $.Board.D_BOARD_RED.
		/// </summary>
		[DeviceParameter()]
		[ConstantEnumerationDefault(255)]
		[NoConstraints()]
		[Dependency(typeof(DataObjectNotApplicableOnStandaloneAndNonRedundantBoard), "$.Board.D_BOARD_TYPE", "$.Board.D_BOARD_RED")]
		[DynamicEnumerationEnum(typeof(Briririx.DataTypes.ModuleTypeEnum))]
		[ConstantDeviceFilter(typeof(U16ToI32))]
		[ApplicablePropagationInhibited()]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_MODULE_TYPE_B.Label", "a41ee411-7fe1-41f0-a208-f7ad8d4c130a", "Module Type (B)", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_MODULE_TYPE_B.Help", "0e62038d-5e6d-4cfa-8d1d-6ec33119317c", "Module Type (B)", "Device Model Parameter")]
		public EnumerationDataObject D_H1_MODULE_TYPE_B;


		/// <summary>
		/// The device U16 is turned into a boolean by U16ToBoolean. No default is declared here,
		/// unlike the two type fields.
		/// </summary>
		[Dependency(typeof(DataObjectNotApplicableOnStandaloneBoard), "$.Board.D_BOARD_TYPE")]
		[ConstantDeviceFilter(typeof(U16ToBoolean))]
		[ApplicablePropagationInhibited()]
		[DeviceParameter()]
		[NoConstraints()]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_MODULE_FAILURE_A.Label", "0ba4aa90-3284-41b3-abda-c11fccb24423", "Module Failure (A)", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_MODULE_FAILURE_A.Help", "6c6c64a2-6ab5-47ca-9a75-9228194de102", "Module Failure (A)", "Device Model Parameter")]
		public BooleanDataObject D_H1_MODULE_FAILURE_A;


		/// <summary>
		/// B counterpart of D_H1_MODULE_FAILURE_A, whose applicability rule also reads D_BOARD_RED.
		/// </summary>
		[Dependency(typeof(DataObjectNotApplicableOnStandaloneAndNonRedundantBoard), "$.Board.D_BOARD_TYPE", "$.Board.D_BOARD_RED")]
		[ConstantDeviceFilter(typeof(U16ToBoolean))]
		[ConstantHelp("Briririx.Adm.DeviceModel", "D_H1_MODULE_FAILURE_B.Help", "ffcf89bf-4d78-4c7d-8413-86e2ec80873b", "Module Failure (B)", "Device Model Parameter")]
		[DeviceParameter()]
		[NoConstraints()]
		[ApplicablePropagationInhibited()]
		[ConstantLabel("Briririx.Adm.DeviceModel", "D_H1_MODULE_FAILURE_B.Label", "6cd3404b-bcee-41cb-921b-ced30cda8995", "Module Failure (B)", "Device Model Parameter")]
		public BooleanDataObject D_H1_MODULE_FAILURE_B;


		/// <summary>
		/// This and the next four fields have no attributes in this class, so their whole
		/// definition sits in their own DmaSegmentOnline field types.
		/// </summary>
		public DmaSegmentOnline_H1_MODULE_MISMATCH_A A_H1_MODULE_MISMATCH_A;


		public DmaSegmentOnline_H1_MODULE_MISMATCH_B A_H1_MODULE_MISMATCH_B;


		/// <summary>
		/// The only mismatch entry without an A or B suffix; it is declared next to the per-side
		/// mismatch objects.
		/// </summary>
		public DmaSegmentOnline_H1_MODULE_MISMATCH A_H1_MODULE_MISMATCH;


		public DmaSegmentOnline_H1_MODULE_FAILURE_A A_H1_MODULE_FAILURE_A;


		public DmaSegmentOnline_H1_MODULE_FAILURE_B A_H1_MODULE_FAILURE_B;
    }

    #pragma warning restore 1591, 0414
} // of namespace Briririx.Adm.DeviceModel.Container.DmaSegment
