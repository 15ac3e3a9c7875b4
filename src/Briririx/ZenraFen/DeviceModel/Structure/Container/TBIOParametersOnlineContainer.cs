using CoDIA;
using BrinoLin.BasicDataTypes;
using PrireLin;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.DataTypes;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using Briririx.Shared.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    ///<summary>
    ///<para>This part contains all those digital parameters which are available online only.</para>
    ///</summary>
    [DeviceModelOnlyContainer]
    public class TBIOParametersOnlineContainer : TBIOParametersOfflineContainer
    {

        #region errors section

        ///<summary>
        ///tag name: XD_ERROR
        ///source block: Transducer Block
        ///help text: XD_ERROR Help
        ///</summary>
        // Transducer block
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", 
            "TBIO.XD_ERROR.Help", 
            "6baab8f6-ae35-4ee6-8d69-ff5860625857", 
            "XD_ERROR Help", 
            "Help text Device Parameter XD_ERROR")]
        [NoConstraints]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", 
            "TBIO.XD_ERROR", "1ccbb51a-a4a4-4fd2-a4d0-1a74e580ed40",
            "XD_ERROR", 
            "Label Device Parameter XD_ERROR")]
        [ConstantDeviceFilter(typeof(U8ToI32))]
        [DeviceParameter]
        [DynamicEnumerationEnum(typeof (XDErrorEnum))]
        public EnumerationDataObject XD_ERROR;


        ///<summary>
        ///tag name: (not specified)
        ///source block: Transducer Block
        ///help text: BINARY_ERRORS Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public BINARY_ERRORS_Record BINARY_ERRORS;

        ///<summary>
        ///tag name: (not specified)
        ///source block: Transducer Block
        ///help text: ANALOG_ERRORS Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public ANALOG_ERRORS_Record ANALOG_ERRORS;

        ///<summary>
        ///tag name: (not specified)
        ///source block: Transducer Block
        ///help text: FD_MR Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public FD_MR_ACTIVE_Record FD_MR_ACTIVE;

        ///<summary>
        ///tag name: (not specified)
        ///source block: Transducer Block
        ///help text: FD_OOS Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public FD_OOS_ACTIVE_Record FD_OOS_ACTIVE;

        #endregion

        #region value section


        ///<summary>
        ///tag name: TEMP_INPUT_1
        ///source block: Transducer Block
        ///help text: TEMP_INPUT_1 Help
        ///</summary>
        // Transducer block
        [ConnectionErrorDependency("ConnectionError", "ANALOG_ERRORS.TEMP_INPUT_1")]
        [DeviceParameter]
        [ApplicableIfArgumentsAndParametersEqual(EConstraintDependencyUsage.InputValueEqual, "TEMP_INPUT_1_SETTINGS_DM.PORT_USAGE", false, CalculateWhenDataObjectFires = true)]
        [RecordValueLabelDependency("TEMP_INPUT_1_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.TEMP_INPUT.Label", "def74c9c-ddb9-45f4-8a4b-f96181c04647", "TEMP_INPUT_{0}", "TEMP_INPUT_1.Value Label", 1)]
        public TempInput1DataObject TEMP_INPUT_1;

        ///<summary>
        ///tag name: TEMP_INPUT_2
        ///source block: Transducer Block
        ///help text: TEMP_INPUT_2 Help
        ///</summary>
        // Transducer block
        [RecordValueLabelDependency("TEMP_INPUT_2_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.TEMP_INPUT.Label", "c45aba9f-6fa2-43c1-adaf-6e1f8120d769", "TEMP_INPUT_{0}", "TEMP_INPUT_2.Value Label", 2)]
        [DeviceParameter]
        [ApplicableIfArgumentsAndParametersEqual(EConstraintDependencyUsage.InputValueEqual, "TEMP_INPUT_2_SETTINGS_DM.PORT_USAGE", false, CalculateWhenDataObjectFires = true)]
        [ConnectionErrorDependency("ConnectionError", "ANALOG_ERRORS.TEMP_INPUT_2")]
        public TempInput2DataObject TEMP_INPUT_2;

        ///<summary>
        ///tag name: TEMP_INPUT_INT
        ///source block: Transducer Block
        ///help text: TEMP_INPUT_INT Help
        ///</summary>
        // Transducer block
        [ConnectionErrorDependency("ConnectionError", "ANALOG_ERRORS.TEMP_INPUT_INT")]
        [DeviceParameter]
        public TempInputIntDataObject TEMP_INPUT_INT;

        ///<summary>
        ///tag name: HUMIDITY_INPUT
        ///source block: Transducer Block
        ///help text: HUMIDITY_INPUT Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("ConnectionError", "ANALOG_ERRORS.HUMIDITY_INPUT_INT")]
        public HumidityInputDS65DataObject HUMIDITY_INPUT_INT;

        ///<summary>
        ///tag name: FREQ_INPUT_1
        ///source block: Transducer Block
        ///help text: FREQ_INPUT_1 Help
        ///</summary>
        // Transducer block
        [ConnectionErrorDependency("ConnectionError", "ANALOG_ERRORS.FREQ_INPUT_1", "BINARY_INPUT_1_SETTINGS.OPTIONS", 3u)]
        [RecordValueLabelDependency("BINARY_INPUT_1_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.FREQ_INPUT.Label", "2b07023d-52b3-4625-8136-fd81507a3a9e", "FREQ_INPUT_{0}", "FREQ_INPUT_1.Value Label", 1)]
        [DeviceParameter]
        [ApplicableIfArgumentsAndParametersEqual(EConstraintDependencyUsage.InputValueEqual, "BINARY_INPUT_1_SETTINGS_DM.PORT_USAGE", true, CalculateWhenDataObjectFires = true)]
        public FreqInput1DS65DataObject FREQ_INPUT_1;

        ///<summary>
        ///tag name: FREQ_INPUT_2
        ///source block: Transducer Block
        ///help text: FREQ_INPUT_2 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("ConnectionError", "ANALOG_ERRORS.FREQ_INPUT_2", "BINARY_INPUT_2_SETTINGS.OPTIONS", 3u)]
        [ApplicableIfArgumentsAndParametersEqual(EConstraintDependencyUsage.InputValueEqual, "BINARY_INPUT_2_SETTINGS_DM.PORT_USAGE", true, CalculateWhenDataObjectFires = true)]
        [RecordValueLabelDependency("BINARY_INPUT_2_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.FREQ_INPUT.Label", "e58e3d6b-3156-4a90-b238-5d0e5b6cce2b", "FREQ_INPUT_{0}", "FREQ_INPUT_2.Value Label", 2)]
        public FreqInput2DS65DataObject FREQ_INPUT_2;

        ///<summary>
        ///tag name: RELAY_OUTPUT_1
        ///source block: Transducer Block
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [RecordValueLabelDependency("RELAY_OUTPUT_1_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.RELAY_OUTPUT.Label", "51775295-9308-4e02-a55f-76e43e3cfe15", "RELAY_OUTPUT_{0}", "RELAY_OUTPUT_1.Value Label", 1)]
        public DS66DynamicLabelDataObject RELAY_OUTPUT_1;

        ///<summary>
        ///tag name: RELAY_OUTPUT_2
        ///source block: Transducer Block
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [RecordValueLabelDependency("RELAY_OUTPUT_2_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.RELAY_OUTPUT.Label", "ad51370e-79d5-42e1-af58-ba88e32da5cd", "RELAY_OUTPUT_{0}", "RELAY_OUTPUT_2.Value Label", 2)]
        public DS66DynamicLabelDataObject RELAY_OUTPUT_2;

        ///<summary>
        ///tag name: BUZZER_OUTPUT
        ///source block: Transducer Block
        ///help text: BUZZER_OUTPUT Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public BuzzerDS66DataObject BUZZER_OUTPUT;

        ///<summary>
        ///tag name: COMMON_ALARM_OUTPUT
        ///source block: Transducer Block
        ///help text: COMMON_ALARM_OUTPUT Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public CommonDS66DataObject COMMON_ALARM_OUTPUT;

        ///<summary>
        ///tag name: ON_OFF_CONT_1
        ///source block: Transducer Block
        ///help text: ON_OFF_CONT_1 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public DS66DynamicLabelDataObject ON_OFF_CONT_1;

        ///<summary>
        ///tag name: ON_OFF_CONT_2
        ///source block: Transducer Block
        ///help text: ON_OFF_CONT_2 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public DS66DynamicLabelDataObject ON_OFF_CONT_2;

        ///<summary>
        ///tag name: ON_OFF_CONT_3
        ///source block: Transducer Block
        ///help text: ON_OFF_CONT_3 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public DS66DynamicLabelDataObject ON_OFF_CONT_3;

        ///<summary>
        ///tag name: ON_OFF_CONT_4
        ///source block: Transducer Block
        ///help text: ON_OFF_CONT_4 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        public DS66DynamicLabelDataObject ON_OFF_CONT_4;

        ///<summary>
        ///tag name: BINARY_INPUT_1
        ///source block: Transducer Block
        ///help text: BINARY_INPUT_1 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("SCActive", "BINARY_ERRORS.BINARY_INPUT_1_SC", "BINARY_INPUT_1_SETTINGS.OPTIONS", 2u)]
        [ApplicableIfArgumentsAndParametersEqual(EConstraintDependencyUsage.InputValueEqual, "BINARY_INPUT_1_SETTINGS_DM.PORT_USAGE", false, CalculateWhenDataObjectFires = true)]
        [ConnectionErrorDependency("LBActive", "BINARY_ERRORS.BINARY_INPUT_1_LB", "BINARY_INPUT_1_SETTINGS.OPTIONS", 1u)]
        [RecordValueLabelDependency("BINARY_INPUT_1_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.BINARY_INPUT.Label", "de08b10c-7e99-4a39-9f97-c414d163d95a", "BINARY_INPUT_{0}", "BINARY_INPUT_1.Value Label", 1)]
        public BinaryInputRecord BINARY_INPUT_1;

        ///<summary>
        ///tag name: BINARY_INPUT_2
        ///source block: Transducer Block
        ///help text: BINARY_INPUT_2 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("SCActive", "BINARY_ERRORS.BINARY_INPUT_2_SC", "BINARY_INPUT_2_SETTINGS.OPTIONS", 2u)]
        [ApplicableIfArgumentsAndParametersEqual(EConstraintDependencyUsage.InputValueEqual, "BINARY_INPUT_2_SETTINGS_DM.PORT_USAGE", false, CalculateWhenDataObjectFires = true)]
        [ConnectionErrorDependency("LBActive", "BINARY_ERRORS.BINARY_INPUT_2_LB", "BINARY_INPUT_2_SETTINGS.OPTIONS", 1u)]
        [RecordValueLabelDependency("BINARY_INPUT_2_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.BINARY_INPUT.Label", "975191bf-9f12-4bde-a668-937fcac05d9a", "BINARY_INPUT_{0}", "BINARY_INPUT_2.Value Label", 2)]
        public BinaryInputRecord BINARY_INPUT_2;

        ///<summary>
        ///tag name: BINARY_INPUT_3
        ///source block: Transducer Block
        ///help text: BINARY_INPUT_3 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("SCActive", "BINARY_ERRORS.BINARY_INPUT_3_SC", "BINARY_INPUT_3_SETTINGS.OPTIONS", 2u)]
        [ConnectionErrorDependency("LBActive", "BINARY_ERRORS.BINARY_INPUT_3_LB", "BINARY_INPUT_3_SETTINGS.OPTIONS", 1u)]
        [RecordValueLabelDependency("BINARY_INPUT_3_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.BINARY_INPUT.Label", "aa09dc2f-6b76-464d-a7f9-29bff32f0394", "BINARY_INPUT_{0}", "BINARY_INPUT_3.Value Label", 3)]
        public BinaryInputRecord BINARY_INPUT_3;

        ///<summary>
        ///tag name: BINARY_INPUT_4
        ///source block: Transducer Block
        ///help text: BINARY_INPUT_4 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("SCActive", "BINARY_ERRORS.BINARY_INPUT_4_SC", "BINARY_INPUT_4_SETTINGS.OPTIONS", 2u)]
        [RecordValueLabelDependency("BINARY_INPUT_4_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.BINARY_INPUT.Label", "844ccc8e-bf9f-4077-855b-dafbcf25d131", "BINARY_INPUT_{0}", "BINARY_INPUT_4.Value Label", 4)]
        [ConnectionErrorDependency("LBActive", "BINARY_ERRORS.BINARY_INPUT_4_LB", "BINARY_INPUT_4_SETTINGS.OPTIONS", 1u)]
        public BinaryInputRecord BINARY_INPUT_4;

        ///<summary>
        ///tag name: BINARY_INPUT_5
        ///source block: Transducer Block
        ///help text: BINARY_INPUT_5 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("LBActive", "BINARY_ERRORS.BINARY_INPUT_5_LB", "BINARY_INPUT_5_SETTINGS.OPTIONS", 1u)]
        [RecordValueLabelDependency("BINARY_INPUT_5_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.BINARY_INPUT.Label", "36799e45-5b6a-4a24-8856-17e3f3a128df", "BINARY_INPUT_{0}", "BINARY_INPUT_5.Value Label", 5)]
        [ConnectionErrorDependency("SCActive", "BINARY_ERRORS.BINARY_INPUT_5_SC", "BINARY_INPUT_5_SETTINGS.OPTIONS", 2u)]
        public BinaryInputRecord BINARY_INPUT_5;

        ///<summary>
        ///tag name: BINARY_INPUT_6
        ///source block: Transducer Block
        ///help text: BINARY_INPUT_6 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("SCActive", "BINARY_ERRORS.BINARY_INPUT_6_SC", "BINARY_INPUT_6_SETTINGS.OPTIONS", 2u)]
        [ConnectionErrorDependency("LBActive", "BINARY_ERRORS.BINARY_INPUT_6_LB", "BINARY_INPUT_6_SETTINGS.OPTIONS", 1u)]
        [RecordValueLabelDependency("BINARY_INPUT_6_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.BINARY_INPUT.Label", "6069a42c-382e-4d33-af52-0bbab341ad01", "BINARY_INPUT_{0}", "BINARY_INPUT_6.Value Label", 6)]
        public BinaryInputRecord BINARY_INPUT_6;

        ///<summary>
        ///tag name: BINARY_INPUT_7
        ///source block: Transducer Block
        ///help text: BINARY_INPUT_7 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("SCActive", "BINARY_ERRORS.BINARY_INPUT_7_SC", "TEMP_INPUT_1_SETTINGS.BINARYOPTIONS", 2u)]
        [ApplicableIfArgumentsAndParametersEqual(EConstraintDependencyUsage.InputValueEqual, "TEMP_INPUT_1_SETTINGS_DM.PORT_USAGE", true, CalculateWhenDataObjectFires = true)]
        [ConnectionErrorDependency("LBActive", "BINARY_ERRORS.BINARY_INPUT_7_LB", "TEMP_INPUT_1_SETTINGS.BINARYOPTIONS", 1u)]
        [RecordValueLabelDependency("TEMP_INPUT_1_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.BINARY_INPUT.Label", "4aa6a103-edc6-4ab2-902d-502c84638ffd", "BINARY_INPUT_{0}", "BINARY_INPUT_7.Value Label", 7)]
        public BinaryInputRecord BINARY_INPUT_7;

        ///<summary>
        ///tag name: BINARY_INPUT_8
        ///source block: Transducer Block
        ///help text: BINARY_INPUT_8 Help
        ///</summary>
        // Transducer block
        [DeviceParameter]
        [ConnectionErrorDependency("SCActive", "BINARY_ERRORS.BINARY_INPUT_8_SC", "TEMP_INPUT_2_SETTINGS.BINARYOPTIONS", 2u)]
        [ConnectionErrorDependency("LBActive", "BINARY_ERRORS.BINARY_INPUT_8_LB", "TEMP_INPUT_2_SETTINGS.BINARYOPTIONS", 1u)]
        [RecordValueLabelDependency("TEMP_INPUT_2_SETTINGS.TAG", "Briririx.ZenraFen.DeviceModel.Strings",
            "TBIO.BINARY_INPUT.Label", "cc628943-3ef1-4531-8c63-76ce958c25be", "BINARY_INPUT_{0}", "BINARY_INPUT_8.Value Label", 8)]
        [ApplicableIfArgumentsAndParametersEqual(EConstraintDependencyUsage.InputValueEqual, "TEMP_INPUT_2_SETTINGS_DM.PORT_USAGE", true, CalculateWhenDataObjectFires = true)]
        public BinaryInputRecord BINARY_INPUT_8;

        #endregion

        #region behaviouralrelevantValues

        // behavioral values that are behavioral relevant which means they must be persistent
        // in database SAVE since they cannot be read when s switching of the device

        ///<summary>
        ///tag name: CabinetBlocksPersistence
        ///source block: Transducer Block
        ///help text: CabinetBlocksPersistence Help
        ///</summary>
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [NoConstraints]
        [DAWritable]
        [OnlinePersistent]
        public StringDataObject CabinetBlocksPersistence;

        #endregion behaviouralrelevantValues  

        #region decorate

        /// <summary>
        /// Runs the base decoration first, so every field declared in this container has been
        /// created before the ON_OFF_CONT labels below are assigned. If these assignments ran
        /// before the base call, the Value members they reach would not exist yet. The relay
        /// outputs and binary inputs take their labels from RecordValueLabelDependency attributes,
        /// which follow a settings TAG. The four ON_OFF_CONT outputs have no such attribute, so
        /// they get fixed localized labels here instead.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base call must stay first. ON_OFF_CONT_1 to ON_OFF_CONT_4 are dereferenced right
            // after it through their Value member, and that needs the objects to be set up
            // already.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // All four labels share the resource key TBIO.ON_OFF_CONT.Label with the format
            // ON_OFF_CONT_{0}. Only the identifier and the trailing argument differ, so this one
            // reads ON_OFF_CONT_1. Each identifier here is distinct, and a copied line must get
            // its own rather than reuse one.
            ON_OFF_CONT_1.Value.Label =
                new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", 
                "TBIO.ON_OFF_CONT.Label", "94ae8711-e137-49a8-b2b1-94e8aa23330f", "ON_OFF_CONT_{0}", "ON_OFF_CONT_1.Value Label", 1);
            // The trailing argument 2 fills the {0} placeholder, giving ON_OFF_CONT_2. It must
            // match the field it labels, or two outputs would show the same name.
            ON_OFF_CONT_2.Value.Label =
                new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.ON_OFF_CONT.Label", "65a42ce3-916a-47e4-aa40-8c5463129f89", "ON_OFF_CONT_{0}", "ON_OFF_CONT_2.Value Label", 2);
            // The argument 3 gives the label ON_OFF_CONT_3.
            ON_OFF_CONT_3.Value.Label =
                new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.ON_OFF_CONT.Label", "96e34c77-99e5-4987-86a7-512d184f8a00", "ON_OFF_CONT_{0}", "ON_OFF_CONT_3.Value Label", 3);
            // The argument 4 gives ON_OFF_CONT_4. This is the last output configured here, and
            // adding a fifth field would need its own assignment in this method.
            ON_OFF_CONT_4.Value.Label =
                new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.ON_OFF_CONT.Label", "fcea1dda-19c0-4d81-b05a-41a44ea3297f", "ON_OFF_CONT_{0}", "ON_OFF_CONT_4.Value Label", 4);
        }

        #endregion
    }
}
