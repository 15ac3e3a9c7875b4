/*
 * Holds the resource namespace and, for each pretrigger and trigger text, three string constants:
 * a name, a GUID id and an English default caption.
 */
namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// The ADM device model's text resources: namespace, name, id and default text of each text.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// This is the same string the label and help attributes in the device model pass as their
        /// first argument. All values here are const, so referencing assemblies compile them in and
        /// must be rebuilt after a change.
        /// </summary>
        public const string ModelResourcesNamespace = "Briririx.Adm.DeviceModel";

        /// <summary>
        /// Each entry shares a prefix: _ResName repeats the prefix, _ResID is a GUID string and
        /// _Caption is the default text. Label and Help entries come in pairs for each setting.
        /// </summary>
        public const string OsciPretriggerAutomaticLabel_ResName = "OsciPretriggerAutomaticLabel";
        public const string OsciPretriggerAutomaticLabel_ResID = "e61c9349-031c-4530-905e-4671cbe356f5";
        public const string OsciPretriggerAutomaticLabel_Caption = "Automatic";

        public const string OsciPretriggerAutomaticHelp_ResName = "OsciPretriggerAutomaticHelp";
        public const string OsciPretriggerAutomaticHelp_ResID = "796ed172-af28-4d11-b3c0-9206fd8156fa";
        public const string OsciPretriggerAutomaticHelp_Caption = "Automatic pretrigger time";

        public const string OsciPretriggerTimeLabel_ResName = "OsciPretriggerTimeLabel";
        public const string OsciPretriggerTimeLabel_ResID = "7e3f56fa-b152-4608-81ba-43d81f94ee2c";
        public const string OsciPretriggerTimeLabel_Caption = "Pretrigger time";

        public const string OsciPretriggerTimeHelp_ResName = "OsciPretriggerTimeHelp";
        public const string OsciPretriggerTimeHelp_ResID = "efb79a47-29b8-4c99-9d56-8477c3fbdfb6";
        /// <summary>
        /// Unlike the automatic pair, this help caption repeats its label caption word for word.
        /// </summary>
        public const string OsciPretriggerTimeHelp_Caption = "Pretrigger time";

        /// <summary>
        /// The member and _ResName keep the spelling "Adresses", while the caption spells
        /// "addresses". The name string and the caption are independent values.
        /// </summary>
        public const string OsciTriggerAllAdressesLabel_ResName = "OsciTriggerAllAdressesLabel";
        public const string OsciTriggerAllAdressesLabel_ResID = "d05b7307-316d-4518-b7bb-960898612b26";
        public const string OsciTriggerAllAdressesLabel_Caption = "All addresses";

        public const string OsciTriggerAllAdressesHelp_ResName = "OsciTriggerAllAdressesHelp";
        public const string OsciTriggerAllAdressesHelp_ResID = "91f32238-a5f4-4fb2-9de3-f304c21661da";
        public const string OsciTriggerAllAdressesHelp_Caption = "Trigger on all addresses";

        public const string OsciTriggerSpecialAddressLabel_ResName = "OsciTriggerSpecialAddressLabel";
        public const string OsciTriggerSpecialAddressLabel_ResID = "f1578981-8da7-428e-b92a-86ae863e6012";
        public const string OsciTriggerSpecialAddressLabel_Caption = "Trigger address";

        public const string OsciTriggerSpecialAddressHelp_ResName = "OsciTriggerSpecialAddressHelp";
        public const string OsciTriggerSpecialAddressHelp_ResID = "2dbbcfad-a6d1-4c2c-87e1-f337d36b0207";
        /// <summary>
        /// The help caption again equals its label caption.
        /// </summary>
        public const string OsciTriggerSpecialAddressHelp_Caption = "Trigger address";

        public const string OsciTriggerTimeoutInfiniteLabel_ResName = "OsciTriggerTimeoutInfiniteLabel";
        public const string OsciTriggerTimeoutInfiniteLabel_ResID = "be228285-23f0-4a6d-8755-45e9d92b6d3b";
        public const string OsciTriggerTimeoutInfiniteLabel_Caption = "Infinite";

        public const string OsciTriggerTimeoutInfiniteHelp_ResName = "OsciTriggerTimeoutInfiniteHelp";
        public const string OsciTriggerTimeoutInfiniteHelp_ResID = "82ea2998-1815-4e68-a2f6-c116d847bb8d";
        /// <summary>
        /// This is the help text for the Infinite choice, which sits beside the numeric trigger
        /// timeout below.
        /// </summary>
        public const string OsciTriggerTimeoutInfiniteHelp_Caption = "No trigger timeout";

        public const string OsciTriggerTimeoutLabel_ResName = "OsciTriggerTimeoutLabel";
        public const string OsciTriggerTimeoutLabel_ResID = "8dfa65a2-84e2-439a-934d-8d824e3a685a";
        public const string OsciTriggerTimeoutLabel_Caption = "Trigger timeout";

        public const string OsciTriggerTimeoutHelp_ResName = "OsciTriggerTimeoutHelp";
        public const string OsciTriggerTimeoutHelp_ResID = "5f9a5fa0-cc63-46c7-9f71-e148092d8631";
        public const string OsciTriggerTimeoutHelp_Caption = "Trigger timeout";
    }
}
