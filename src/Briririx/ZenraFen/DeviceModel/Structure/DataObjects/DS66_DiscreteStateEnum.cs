/*
 * Numbers the discrete states as plain int values from 0 to 16, seventeen members in all. The type
 * is not a flags enum, so each value names one state and values are not combined. Every member
 * carries an EnumEntryLabel with the same resource name, key, default text and description. Only
 * the GUID and the single trailing argument differ, and that argument always equals the member's
 * own value. Code that needs the state number can therefore cast the member to int directly.
 */
#region Using directives

#endregion

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    ///  Element <see cref="DS66_DiscreteStateEnum"/> is the Enumeration of the entries for DiscreteState1..16
    /// </summary>
    public enum DS66_DiscreteStateEnum
    {
        /// <summary>
        /// DiscreteState0 is the type's default, so a zero-initialized field reads as this state
        /// and its label argument is 0.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "9e29bf5d-6935-46ff-82c0-3aba5aee2c1a", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                0})]
        DiscreteState0 = 0,
        /// <summary>
        /// The shared text holds a {0} placeholder, and the array after the description supplies
        /// the number for it. Here that number is 1, matching the member's value.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "61ad08a6-d5b4-447a-b7fc-2dcba155fc6f", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                1})]
        DiscreteState1 = 1,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "ddc93e51-2009-47ac-80f4-0e6030941de1", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                2})]
        DiscreteState2 = 2,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "74284edb-f642-4d2c-ab1a-edd8b3aeaf99", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                3})]
        DiscreteState3 = 3,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "80efe940-fb67-41c9-bf40-13e2c7cba126", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                4})]
        DiscreteState4 = 4,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "602d1887-45da-4c1e-a9a9-c8fb44ce472a", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                5})]
        DiscreteState5 = 5,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "f7688a20-6aab-499e-917f-bf30b17f5555", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                6})]
        DiscreteState6 = 6,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "6445dbc7-0f00-4861-863f-d44a5ff35f00", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                7})]
        DiscreteState7 = 7,
        /// <summary>
        /// Values step by one rather than by powers of two. So 8 here is the ninth member counting
        /// from 0, not a bit position.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "7fe0d06d-0922-486b-8fc3-977ba7bcd3b6", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                8})]
        DiscreteState8 = 8,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "1d1fd077-232a-4e18-b98c-2d4a3c84a072", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                9})]
        DiscreteState9 = 9,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "5f9d8c7c-e8df-41ed-9d63-5c50408aad56", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                10})]
        DiscreteState10 = 10,
        /// <summary>
        /// All members share the key DS66_DiscreteStateEnum.DiscreteState, so only the per-member
        /// GUID and argument set them apart. A new state follows the same shape, with its own GUID
        /// and its value as the argument.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "d34697e9-ce57-4dd6-9d98-325ba88dd2fc", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                11})]
        DiscreteState11 = 11,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "ee86c30f-d697-46b9-8ceb-2173a74e65ed", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                12})]
        DiscreteState12 = 12,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "6c6f7eb5-c114-4088-ad00-da0cf5f967a8", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                13})]
        DiscreteState13 = 13,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "83563c68-55d9-4b98-8750-df7691cf7b14", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                14})]
        DiscreteState14 = 14,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "c7c7ab36-4594-4053-8c4a-3c30486dc070", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                15})]
        DiscreteState15 = 15,
        /// <summary>
        /// DiscreteState16 is the highest member. An int above 16 or below 0 still casts into the
        /// type but has no name, and Enum.IsDefined returns false for it.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "DS66_DiscreteStateEnum.DiscreteState", "5638ec75-609b-4121-9a0e-903a22d36d4b", "Discrete State {0}", "Enumeration for the DS66_DiscreteStateEnum", new object[] {
                16})]
        DiscreteState16 = 16
    }
}
