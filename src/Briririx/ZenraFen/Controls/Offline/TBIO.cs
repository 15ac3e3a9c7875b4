/*
 * Builds an I/O parameter editor as a five-tab user control and gives its tabs and group sections
 * their localized captions. The constructor creates the control tree through InitializeComponent.
 * There, each settings container resolves its settings data path against a DataPathPanel bound to
 * "IOParameters", and each panel resolves against this control. OnInitialize then overwrites the
 * designer's English tab texts and fills the section header captions, which the designer leaves
 * unset.
 */
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.ZenraFen.Controls.Offline
{
    public partial class TBIO : ManagedControlContainerBase
    {
        /// <summary>
        /// Resource set name passed as the first argument to every GetString call below, so
        /// changing it changes the source of every caption of this control.
        /// </summary>
        private const string StringsResource = "Briririx.ZenraFen.Controls.Strings";

        /// <summary>
        /// OnInitialize dereferences the tab and section fields, which stay null until
        /// InitializeComponent has created them here.
        /// </summary>
        public TBIO()
        {
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Read once into a local and reused for every lookup below.
            IResourceManager resources = ResourceManager;

            // Each call passes the resource set, a lookup key, an identifier, the English text, a
            // translator note and the format arguments. The English text equals the Text value the
            // designer gives the tab.
            tabBlockInformation.Text = resources.GetString(StringsResource, "TabPage.BlockInformation", "7a2e4531-4b59-4413-bafb-26e9fc387dc2", "Block Information", "TB_IO TabPage Title Block Information", new object[0]);
            tabOnOffController.Text = resources.GetString(StringsResource, "TabPage.OnOffController", "64fe583a-26db-4bcf-b1c0-5c39a986d9f3", "On/Off Controller", "TB_IO TabPage Title On Off Controller", new object[0]);
            tabBoardConfig.Text = resources.GetString(StringsResource, "TabPage.IOCOnfig", "712b1f2c-8c72-49b7-91c6-630daead012f", "Onboard Config", "TB_IO TabPage Title Board Config", new object[0]);
            tabInputConfig.Text = resources.GetString(StringsResource, "TabPage.InputConfig", "b2f2e3cd-749f-41ae-a513-2dade9333660", "Input Config", "TB_IO TabPage Title Input Config", new object[0]);
            tabOutputConfig.Text = resources.GetString(StringsResource, "TabPage.OutputConfig", "28d2cde5-5387-4f36-85be-9552297d45c6", "Output Config", "TB_IO TabPage Title Output Config", new object[0]);

            // These captions follow the input numbering of the bound containers. Binary 1 and 2
            // use BINARY_INPUT_1_SETTINGS and BINARY_INPUT_2_SETTINGS, and the temperature
            // sections keyed Binary7 and Binary8 hold containers whose binary enum paths are
            // BINARY_INPUT_7 and BINARY_INPUT_8.
            sectionInput1Settings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.Binary1", "cd419f72-94e6-4e49-8f65-e0676e42f035", "Binary Input 1 / Frequency Input 1", "TB_IO Section Binary1", new object[0]);
            sectionInput2Settings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.Binary2", "1bfb27b4-8f05-4e8b-8941-75b3c6f48eaf", "Binary Input 2 / Frequency Input 2", "TB_IO Section Binary2", new object[0]);
            sectionBinaryinput3Settings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.Binary3", "fa07b3f9-909c-4e8c-b7a6-b5084c87ba1b", "Binary Input 3", "TB_IO Section Binary3", new object[0]);
            sectionBinaryinput4Settings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.Binary4", "2b671afd-7b4b-4f5f-b029-8088e414fd8a", "Binary Input 4", "TB_IO Section Binary4", new object[0]);
            sectionBinaryinput5Settings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.Binary5", "505d822d-4c3c-4172-bded-531a171c42a5", "Binary Input 5", "TB_IO Section Binary5", new object[0]);
            sectionBinaryinput6Settings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.Binary6", "bf041994-77ee-4821-8a3b-f7a84ed5ec12", "Binary Input 6", "TB_IO Section Binary6", new object[0]);
            sectionTempInput1Settings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.Binary7", "729220be-7c20-42d2-943e-7ba3d4f8e056", "Temperature Input 1 / Binary Input 7", "TB_IO Section Binary7", new object[0]);
            sectionTempInput2Settings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.Binary8", "530bd36a-28db-4e6f-86d8-0c92b3582b80", "Temperature Input 2 / Binary Input 8", "TB_IO Section Binary8", new object[0]);
            sectionBuzzerSettings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.Buzzer", "95264d59-dc3a-4770-9acb-4a560f8fe9e8", "Buzzer Output", "TB_IO Section Buzzer", new object[0]);
            // Sections on the Onboard Config tab, whose containers use TEMP_INPUT_INT_SETTINGS and
            // HUMIDITY_INPUT_INT_SETTINGS.
            sectionInputIntSettings1.HeaderCaption.Text = resources.GetString(StringsResource, "Section.TempInt", "a1fedcfa-ce3e-499d-9e09-7a7962a4c4d1", "Internal Temperature", "TB_IO Section TempInt", new object[0]);
            sectionInputIntSettings2.HeaderCaption.Text = resources.GetString(StringsResource, "Section.HumidityInt", "68733369-2aad-4391-974a-dc82c01b43b8", "Internal Humidity", "TB_IO Section HumidityInt", new object[0]);

            // All four sections share one key and the "{0}" template, and the argument array
            // supplies the number. For example, { 3 } turns the English text into "On/Off Settings
            // 3". Each call still passes its own identifier.
            sectionOnOffSettings1.HeaderCaption.Text = resources.GetString(StringsResource, "Section.OnOffSettings", "0741a779-c64a-443a-bf4c-7816f75762b0", "On/Off Settings {0}", "TB_IO Section OnOffSettings1", new object[] { 1 });
            sectionOnOffSettings2.HeaderCaption.Text = resources.GetString(StringsResource, "Section.OnOffSettings", "98502c42-3187-41c0-87cc-41d31c9ab532", "On/Off Settings {0}", "TB_IO Section OnOffSettings2", new object[] { 2 });
            sectionOnOffSettings3.HeaderCaption.Text = resources.GetString(StringsResource, "Section.OnOffSettings", "ca86d8fc-b6f9-4142-bf8c-dc8cbe25e310", "On/Off Settings {0}", "TB_IO Section OnOffSettings3", new object[] { 3 });
            sectionOnOffSettings4.HeaderCaption.Text = resources.GetString(StringsResource, "Section.OnOffSettings", "e0395843-3eac-4f46-9296-1e4134faceb9", "On/Off Settings {0}", "TB_IO Section OnOffSettings4", new object[] { 4 });

            sectionRelayOutputSettings1.HeaderCaption.Text = resources.GetString(StringsResource, "Section.RelayOutputSettings1", "454928f4-1a09-4278-b2d1-3ae7cbb41d83", "Relay Output Settings 1", "TB_IO Section Relay Output Settings 1", new object[0]);
            sectionRelayOutputSettings2.HeaderCaption.Text = resources.GetString(StringsResource, "Section.RelayOutputSettings2", "7983384a-7707-4540-b49b-3201f346e720", "Relay Output Settings 2", "TB_IO Section Relay Output Settings 2", new object[0]);
            sectionCommonAlarmOutputSettings.HeaderCaption.Text = resources.GetString(StringsResource, "Section.CommonAlarmOutputSettings", "94b93e8f-7b62-4124-b549-a284cde60dd1", "Common Alarm Output Settings", "TB_IO Section Common Alarm Output Settings", new object[0]);
            // The output-source section holds the four combo boxes that pick sources for relay
            // output 1, relay output 2, the buzzer and the common alarm.
            sectionOutputSource.HeaderCaption.Text = resources.GetString(StringsResource, "Section.OutputSource", "41aa7531-b020-4de6-9c71-53006c9fb446", "Output Source", "TB_IO Section Output Source", new object[0]);
        }
    }
}
