/*
 * Names the function block channels as plain int values whose number equals the channel number in
 * the member name, with None at 0. The defined channels come in groups: 1 to 3, 11 to 13, 101 to
 * 105 and 201. Numbers between the groups have no member. Every member carries an
 * EnumEntryLabelAttribute. None has its own key and fixed text, while the channels share one key
 * and a {0} pattern filled by a trailing argument.
 */
#region Using directives

#endregion

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects
{
    /// <summary>
    ///  Element <see cref="FBChannelEnum"/> is the Function Block Channel enumeration
    /// </summary>
    public enum FBChannelEnum
    {
        /// <summary>
        /// None is 0 and so is the default value. Its attribute has no argument array because its
        /// text has no placeholder.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.None", "18b0e04b-0782-40fe-9e88-c68a0affe85f", "None", "Function Block Channel enumeration")]
        None = 0,
        /// <summary>
        /// The argument 1 matches both the value and the channel number at the end of the
        /// description. Every channel member keeps these three numbers equal.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "e43f8a32-54f1-4b50-8c84-dee600b6cb8c", "Channel {0}", "Function Block Channel enumeration Channel 1", new object[] {
                1})]
        Channel_1 = 1,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "6b0e1bdf-c17b-4fd1-9e44-9c5bfe706121", "Channel {0}", "Function Block Channel enumeration Channel 2", new object[] {
                2})]
        Channel_2 = 2,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "33090bca-fa7a-448c-8b21-33b24eab9bd0", "Channel {0}", "Function Block Channel enumeration Channel 3", new object[] {
                3})]
        Channel_3 = 3,
        /// <summary>
        /// Numbers 4 to 10 have no member. Casting 4 to this type yields a value whose ToString is
        /// the digit string 4 rather than a member name.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "9ed1f5c6-9822-4530-aaff-1466fc1ef980", "Channel {0}", "Function Block Channel enumeration Channel 11", new object[] {
                11})]
        Channel_11 = 11,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "3f4d6622-d390-4357-9504-40f5fb9d0b83", "Channel {0}", "Function Block Channel enumeration Channel 12", new object[] {
                12})]
        Channel_12 = 12,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "b23e2ee0-00b2-484e-bdfe-ac08e65d387f", "Channel {0}", "Function Block Channel enumeration Channel 13", new object[] {
                13})]
        Channel_13 = 13,
        /// <summary>
        /// The channel numbers in this group run from 101 to 105. Because the label argument equals
        /// the value, Channel_103 is filled with 103 in its Channel {0} text.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "a953bd5b-4e5b-46c5-a70b-bd0ca8698311", "Channel {0}", "Function Block Channel enumeration Channel 101", new object[] {
                101})]
        Channel_101 = 101,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "694ab6ab-85d2-4c83-b406-46d7f2c4e4f7", "Channel {0}", "Function Block Channel enumeration Channel 102", new object[] {
                102})]
        Channel_102 = 102,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "101e5256-d0f8-452b-ae1d-27aed18424d0", "Channel {0}", "Function Block Channel enumeration Channel 103", new object[] {
                103})]
        Channel_103 = 103,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "31dd036b-4e76-46c1-9936-3c37d8e99806", "Channel {0}", "Function Block Channel enumeration Channel 104", new object[] {
                104})]
        Channel_104 = 104,
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "1f39aa26-b138-4bad-877f-b454ce261c30", "Channel {0}", "Function Block Channel enumeration Channel 105", new object[] {
                105})]
        Channel_105 = 105,
        /// <summary>
        /// Channel_201 is the only member in the 200 range and is the highest value in the type.
        /// </summary>
        [global::PrireLin.Infrastructure.Helper.EnumEntryLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "FB.ChannelEnum.Channel", "ec0edd31-f912-4f3d-873e-10e892c33bf8", "Channel {0}", "Function Block Channel enumeration Channel 201", new object[] {
                201})]
        Channel_201 = 201
    }
}
