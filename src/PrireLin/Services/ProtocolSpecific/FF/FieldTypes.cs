/*
 * Declares the value sets the FF service code uses for resource and block parameters. Two of them
 * are 32-bit flag sets, where each named member is a single bit and a stored value is any OR of
 * them. The other three are plain enumerations, where a value is exactly one entry. Entries carry
 * EnumEntryLabel and usually EnumEntryHelp attributes; their first arguments are a resource-style
 * name, a key string, an identifier and a default English text. EnumEntryVisible(false) and
 * EnumEntrySelectable(false) mark entries as hidden or not offered for selection. The types hold
 * no state and have no methods, so the numeric value is the only thing that identifies an entry.
 */
namespace PrireLin.Services.ProtocolSpecific.FF
{
    using System;

    using PrireLin.Infrastructure.Helper;

    /// <summary>
    /// Because of [Flags] over uint, a value is the bitwise OR of members. For example,
    /// UnicodeStrings | Reports | SoftWriteLock is 0x1 | 0x2 | 0x8 = 0x0000000B, and ToString on it
    /// gives the three names joined by commas. Only bits 0 to 15 have members. If a value also
    /// carries a bit from 16 to 31, ToString can no longer name every bit and prints the whole
    /// value as a number. There is no zero member, so an empty set prints as 0.
    /// </summary>
    [Flags]
    public enum EResourceFeatures : uint
    {
        /// <summary>
        /// Each label key is the type name, a dot and the member name, and the matching help key
        /// adds ".Help". The fifth argument is the type name. A new entry that follows the same
        /// pattern lines up with its neighbours.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.UnicodeStrings", "ebc45610-ea47-455c-873e-ea79d0e249aa", "Unicode", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.UnicodeStrings.Help", "d4fc5def-f7bb-43e8-a177-9e5e66b54ab4", "Unicode strings", "EResourceFeatures")]
        UnicodeStrings = 0x00000001,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.Reports", "90741e49-537a-48c5-803a-dbbe0b957794", "Reports", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.Reports.Help", "859ed6b9-5bc0-4f04-bb46-723fa9099971", "Reports supported", "EResourceFeatures")]
        Reports = 0x00000002,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.FaultState", "b80d3d03-a03b-4f64-a41f-cd6befcc16c0", "Fault state", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.FaultState.Help", "60ed5584-7017-4d72-af37-53fb326784f3", "Fault State supported", "EResourceFeatures")]
        FaultState = 0x00000004,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.SoftWriteLock", "430a5ec1-7cd8-492e-9b4f-da8942aba7d4", "Soft write lock", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.SoftWriteLock.Help", "e23bef47-766e-4c6c-b6af-d84ca2654f1a", "Soft Write lock supported", "EResourceFeatures")]
        SoftWriteLock = 0x00000008,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.HardWriteLock", "33da8eb4-8601-43dc-b95c-0f2d10a91240", "Hard write lock", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.HardWriteLock.Help", "22531e79-ff6d-47bb-bf39-178d76613733", "Hard Write lock supported", "EResourceFeatures")]
        HardWriteLock = 0x00000010,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.OutputReadback", "c7a190f9-3617-4178-921c-b498e9c2aca5", "Output readback", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.OutputReadback.Help", "94a528a8-2300-44d4-90d6-9c19f61c708c", "Output readback supported", "EResourceFeatures")]
        OutputReadback = 0x00000020,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.DirectWrite", "a519ed1a-d375-4ac0-96a1-bd7dc959a2c7", "Direct write", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.DirectWrite.Help", "71a327d5-1ba1-452e-b1a6-729dcbbbf8be", "Direct write to output hardware", "EResourceFeatures")]
        DirectWrite = 0x00000040,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.ChangeOfBypass", "65e0784a-a426-4558-a9ca-37cb6fc508c7", "Change of BYPASS", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.ChangeOfBypass.Help", "a1a8b59c-e792-4d5d-ad21-04f2f44d2ad0", "Change of BYPASS in an automatic mode", "EResourceFeatures")]
        ChangeOfBypass = 0x00000080,
        /// <summary>
        /// MVCReport and MVCPublishing are adjacent bits 8 and 9 (0x100 and 0x200), so each needs
        /// its own mask. For example, 0x300 &amp; MVCPublishing is non-zero, and 0x100 &amp;
        /// MVCPublishing is zero.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.MVCReport", "164fc3ee-c3b8-4f69-83cd-d2500dc5ac11", "MVC Report", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.MVCReport.Help", "6bbcc5a1-bc06-4cac-b4f4-47744d6df5ff", "MVC Report Distribution supported", "EResourceFeatures")]
        MVCReport = 0x00000100,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.MVCPublishing", "1f5b9a64-2df2-49ee-9d23-1e5be95816ff", "MVC Publishing", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.MVCPublishing.Help", "6a871c00-3e88-448f-aae6-7dba77cac706", "MVC Publishing/Subscribing supported", "EResourceFeatures")]
        MVCPublishing = 0x00000200,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.MultiBitAlarm", "39e84e32-36cd-40e4-81f5-dc8087cbcead", "Multi-bit Alarm", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.MultiBitAlarm.Help", "5048bcbe-d216-4ca3-9362-c4fa77933a1e", "Multi-bit Alarm (Bit-Alarm) Support", "EResourceFeatures")]
        MultiBitAlarm = 0x00000400,
        /// <summary>
        /// RestartAfterFBAction is bit 11 (0x800) and DeferralInterParameterWriteChecks is bit 12
        /// (0x1000). Those are the two highest named feature bits before the reserved range begins
        /// at bit 13.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.RestartAfterFBAction", "194c8385-47d1-4c3d-8a97-5d3bf3ba6e99", "Restart after FB_Action", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.RestartAfterFBAction.Help", "5621b390-4bcc-4392-be7c-e5b7dbde5256", "Restart/Relink required after using FB_Action", "EResourceFeatures")]
        RestartAfterFBAction = 0x00000800,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.DeferralInterParameterWriteChecks", "dd6f569a-ba4c-44b3-86d5-7544f883d90b", "Deferral write checks", "EResourceFeatures")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EResourceFeatures.DeferralInterParameterWriteChecks.Help", "aa97b7fb-2c08-4b89-a03b-d207c5f62388", "Deferral of Inter-Parameter Write Checks", "EResourceFeatures")]
        DeferralInterParameterWriteChecks = 0x00001000,
        /// <summary>
        /// The three reserved bits share the key EResourceFeatures.Reserved and a default text with
        /// a {0} placeholder. The trailing number is the bit index: 0x2000 is 1 &lt;&lt; 13, 0x4000
        /// is 1 &lt;&lt; 14 and 0x8000 is 1 &lt;&lt; 15. Unlike the named bits, they have no help
        /// attribute and are marked not visible. As members they still count when ToString names a
        /// value, so 0x2001 prints as "UnicodeStrings, Reserved13".
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.Reserved", "1eecfe1d-04a0-41d5-8358-9381700f48b8", "Reserved {0}", "EResourceFeatures.Reserved13", 13)]
        [EnumEntryVisible(false)]
        Reserved13 = 0x00002000,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.Reserved", "7018467f-4707-48b2-a15f-8c2d034e51c3", "Reserved {0}", "EResourceFeatures.Reserved14", 14)]
        [EnumEntryVisible(false)]
        Reserved14 = 0x00004000,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceFeatures.Reserved", "c83b6473-a18c-4301-9d7f-0bf99884af1d", "Reserved {0}", "EResourceFeatures.Reserved15", 15)]
        [EnumEntryVisible(false)]
        Reserved15 = 0x00008000,
    }

    /// <summary>
    /// Same layout as EResourceFeatures, with one bit per member from 0x1 to 0x8000. Bits 0 to 11
    /// are named options and bits 12 to 15 are reserved. Example: IfsIfBadIn | UseUncertainAsGood |
    /// BadIfLimited is 0x1 | 0x4 | 0x80 = 0x85. Testing a single option means masking, e.g. (value
    /// &amp; EStatusOpts.UseUncertainAsGood) != 0. There is no zero member, so an empty set prints
    /// as 0.
    /// </summary>
    [Flags]
    public enum EStatusOpts : uint
    {
        /// <summary>
        /// Here the fifth argument is a shared description rather than the type name. It is
        /// "BitEnumeration STATUS_OPTS" on labels and the same text prefixed with "Help" on help
        /// entries. Label and help default texts are identical for every named option.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.IfsIfBadIn", "f1886484-3e3d-488d-b3d7-549ae3349171", "IFS if BAD IN", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.IfsIfBadIn.Help", "17f353fe-420f-4543-8007-2a9d2b66e99f", "IFS if BAD IN", "Help BitEnumeration STATUS_OPTS")]
        IfsIfBadIn = 0x00000001,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.IfsIfBadCasIn", "90895d10-5485-4c04-872c-258f66d7a7a2", "IFS if BAD CAS_IN", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.IfsIfBadCasIn.Help", "a72bbbe2-f0b3-41e7-8d0b-74062fd89c09", "IFS if BAD CAS_IN", "Help BitEnumeration STATUS_OPTS")]
        IfsIfBadCasIn = 0x00000002,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.UseUncertainAsGood", "b95828f5-0d7a-4fda-bf53-d276797fb811", "Use Uncertain as Good", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.UseUncertainAsGood.Help", "44de55ea-dd17-4958-90cf-8a8b68916c14", "Use Uncertain as Good", "Help BitEnumeration STATUS_OPTS")]
        UseUncertainAsGood = 0x00000004,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.PropagateFaultForward", "343d1282-6b05-4a5f-8cc3-09e261fcc2ea", "Propagate Fault Forward", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.PropagateFaultForward.Help", "120e9fc0-79bb-47b0-80dd-492089ce5c56", "Propagate Fault Forward", "Help BitEnumeration STATUS_OPTS")]
        PropagateFaultForward = 0x00000008,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.PropagateFaultBackward", "94c1fc04-0dae-4a5a-b5e6-c83d58804d5f", "Propagate Fault Backward", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.PropagateFaultBackward.Help", "32607357-ee87-4848-8801-8165342e0f20", "Propagate Fault Backward", "Help BitEnumeration STATUS_OPTS")]
        PropagateFaultBackward = 0x00000010,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.TargettoManualIfBadIn", "929bef22-82ed-4a09-8a6a-6ff9a296445a", "Target to Manual if BAD IN", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.TargettoManualIfBadIn.Help", "bff3cdd1-2f6b-4120-8219-ad789961be12", "Target to Manual if BAD IN", "Help BitEnumeration STATUS_OPTS")]
        TargettoManualIfBadIn = 0x00000020,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.UncertainIfLimited", "2ce95d2d-67cd-45d0-b57e-d1306dee6e35", "Uncertain if Limited", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.UncertainIfLimited.Help", "bc585fc5-f983-420b-908c-2f2d9212a517", "Uncertain if Limited", "Help BitEnumeration STATUS_OPTS")]
        UncertainIfLimited = 0x00000040,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.BadIfLimited", "88d93061-4a76-4b98-891a-1c641419c51d", "BAD if Limited", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.BadIfLimited.Help", "94b73a8c-bbb4-4a1d-877d-51b514273f87", "BAD if Limited", "Help BitEnumeration STATUS_OPTS")]
        BadIfLimited = 0x00000080,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.UncertainIfManMode", "07ded4f0-4687-4314-8aff-27d00faadc17", "Uncertain if Man mode", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.UncertainIfManMode.Help", "2a760e4a-dc6e-4bcb-a04d-2f9a255149cb", "Uncertain if Man mode", "Help BitEnumeration STATUS_OPTS")]
        UncertainIfManMode = 0x00000100,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.TargetToNextPermittedModeIfBadCasIn", "cde5229e-1ab2-4391-9c6b-c80a7cc7ede1", "Target to next permitted mode if BAD CAS_IN", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.TargetToNextPermittedModeIfBadCasIn.Help", "b70e0435-f356-41a3-957a-39edc3aa4984", "Target to next permitted mode if BAD CAS_IN", "Help BitEnumeration STATUS_OPTS")]
        TargetToNextPermittedModeIfBadCasIn = 0x00000200,
        /// <summary>
        /// TargetToManIfBadTrkInD (0x400) and IfsIfBadTrkInD (0x800) are separate bits, so one
        /// value can carry both. The type itself places no limit on which options are combined. The
        /// same holds for the IfsIfBad and TargetTo pairs at 0x1, 0x2, 0x20 and 0x200.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.TargetToManIfBadTrkInD", "f400395b-d94a-42de-8c39-886efe63f15a", "Target to Man if BAD TRK_IN_D", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.TargetToManIfBadTrkInD.Help", "e6e42d92-2943-40cb-9ae7-c132217283af", "Target to Man if BAD TRK_IN_D", "Help BitEnumeration STATUS_OPTS")]
        TargetToManIfBadTrkInD = 0x00000400,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.IfsIfBadTrkInD", "7c176231-2959-4859-bbae-dbc678ca8015", "IFS if BAD TRK_IN_D", "BitEnumeration STATUS_OPTS")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.IfsIfBadTrkInD.Help", "b382e587-b546-4ee4-8865-a92a8b1eec74", "IFS if BAD TRK_IN_D", "Help BitEnumeration STATUS_OPTS")]
        IfsIfBadTrkInD = 0x00000800,
        /// <summary>
        /// All four reserved bits share the keys EStatusOpts.Reserved and
        /// EStatusOpts.Reserved.Help. They differ only in identifier and in the trailing bit index:
        /// 12 for 0x1000 up to 15 for 0x8000. Unlike the reserved bits of EResourceFeatures, each
        /// of them also carries a help attribute with the same index.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.Reserved", "0d6dcb4a-d618-45c4-a25d-b2c2603ae66e", "Reserved {0}", "BitEnumeration STATUS_OPTS", 12)]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.Reserved.Help", "3bf081e7-6842-42c1-a6aa-8309c716ef49", "Reserved {0}", "Help BitEnumeration STATUS_OPTS", 12)]
        [EnumEntryVisible(false)]
        Reserved12 = 0x00001000,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.Reserved", "7a8208ce-4be8-4d8b-92cf-57f7058f4644", "Reserved {0}", "BitEnumeration STATUS_OPTS", 13)]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.Reserved.Help", "b79295cc-070d-4591-8d59-ac9db7c3da8a", "Reserved {0}", "Help BitEnumeration STATUS_OPTS", 13)]
        [EnumEntryVisible(false)]
        Reserved13 = 0x00002000,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.Reserved", "9c5c5fb1-ff8a-4d15-af1d-c5d5bbe5280c", "Reserved {0}", "BitEnumeration STATUS_OPTS", 14)]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.Reserved.Help", "10c686ae-3e71-44c8-a454-1f65413ba22a", "Reserved {0}", "Help BitEnumeration STATUS_OPTS", 14)]
        [EnumEntryVisible(false)]
        Reserved14 = 0x00004000,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EStatusOpts.Reserved", "bba0f456-17e5-48df-9127-216c1d849bd5", "Reserved {0}", "BitEnumeration STATUS_OPTS", 15)]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "EStatusOpts.Reserved.Help", "0a892ef0-7a83-47f4-8f2f-a7f9c9213ff8", "Reserved {0}", "Help BitEnumeration STATUS_OPTS", 15)]
        [EnumEntryVisible(false)]
        Reserved15 = 0x00008000,
    }

    /// <summary>
    /// A plain enumeration, not a flag set. A value is one state from 0 to 6 and is compared for
    /// equality, never masked. Zero is Undefined, so a default-initialised field, or a zero
    /// converted to this type, lands on that entry. An integer outside 0 to 6 can still be cast to
    /// the type; it then matches no member and ToString prints the number.
    /// </summary>
    public enum EResourceState
    {
        /// <summary>
        /// Entries here carry a label only, with no help attribute. None is marked hidden or not
        /// selectable.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceState.Undefined", "69877746-3c49-4b90-9b2f-a92247091bd6", "Undefined", "EResourceState")]
        Undefined = 0,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceState.Start_Restart", "69c7a9f9-36c2-4bbc-9923-f7b05be3bff4", "Start/Restart", "EResourceState")]
        Start_Restart = 1,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceState.Initialization", "1a61d10c-3726-4190-97c8-62f8ec021460", "Initialization", "EResourceState")]
        Initialization = 2,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceState.OnlineLinking", "74f57108-bc9a-4405-b1bb-1aa0ecff7281", "On-Line Linking", "EResourceState")]
        OnlineLinking = 3,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceState.Online", "64d66042-dbd1-48da-bcf3-60d059935553", "On-Line", "EResourceState")]
        Online = 4,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceState.Standby", "01ed3e49-b883-4c62-9a98-f4623ce3be89", "Standby", "EResourceState")]
        Standby = 5,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceState.Failure", "31b71e42-0f07-41cc-819d-28f7bed0764a", "Failure", "EResourceState")]
        Failure = 6,
    }

    /// <summary>
    /// Three exclusive values: 0 Uninitialized, 1 Off and 2 Set. Because zero is Uninitialized,
    /// default(ESetFState) and any field never assigned read as that entry. Label and help share
    /// the same default text and the description "ESetFState used in SET_FSTATE".
    /// </summary>
    public enum ESetFState
    {
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "ESetFState.Uninitialized", "40188c63-71ff-4c5f-aca8-5ff1c0cd5705", "Unintialized", "ESetFState used in SET_FSTATE")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "ESetFState.Uninitialized.Help", "46041d3b-9bf5-4dbe-990e-786ee9afdd20", "Unintialized", "ESetFState used in SET_FSTATE")]
        Uninitialized = 0,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "ESetFState.Off", "d8a6d381-5eac-4419-937a-09cfdc0821e8", "Off", "ESetFState used in SET_FSTATE")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "ESetFState.Off.Help", "8392c2e6-3ceb-4061-b0e9-3d80e5b3a4d5", "Off", "ESetFState used in SET_FSTATE")]
        Off = 1,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "ESetFState.Set", "f8ec3da4-95db-4a36-8691-8303924c84c0", "Set", "ESetFState used in SET_FSTATE")]
        [EnumEntryHelp("PrireLin.Services.FF.Strings", "ESetFState.Set.Help", "debd7e67-50c7-414e-8282-a329cf0a4726", "Set", "ESetFState used in SET_FSTATE")]
        Set = 2,
    }

    /// <summary>
    /// Values 0 to 2 use resource-based labels; 3 to 6 use the one-argument EnumEntryLabel form
    /// with literal text. Only Unlocked (1) and Locked (2) lack EnumEntrySelectable(false) and
    /// EnumEntryVisible(false). They are therefore the only entries not marked hidden or
    /// unselectable.
    /// </summary>
    public enum EResourceWriteLock
    {
        /// <summary>
        /// Zero is marked hidden and not selectable, yet it is also default(EResourceWriteLock). A
        /// field that was never assigned therefore holds a value the attributes keep out of view.
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceWriteLock.Uninitialized", "17216c3d-1cdc-491c-ab20-7f05767b25ee", "Uninitialized", "EResourceWriteLock")]
        [EnumEntrySelectable(false)]
        [EnumEntryVisible(false)]
        Uninitialized = 0,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceWriteLock.Unlocked", "e3b80cc1-95da-4c0c-8a15-011c563c7048", "Unlocked", "EResourceWriteLock")]
        Unlocked = 1,
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EResourceWriteLock.Locked", "6bea5966-b8a7-4471-b70f-67612fbed774", "Locked", "EResourceWriteLock")]
        Locked = 2,
        // values of the device models' own (numbers chosen here): the device has no write lock, the
        // lock overridden for a download, the control access a download takes, the terminal's lock;
        // like Uninitialized, none is offered for selection
        [EnumEntryLabel("Not supported"), EnumEntrySelectable(false), EnumEntryVisible(false)]
        NotSupported = 3,
        [EnumEntryLabel("Overriding locked, no update"), EnumEntrySelectable(false), EnumEntryVisible(false)]
        OverridingLockedNOUpdate = 4,
        [EnumEntryLabel("Control access"), EnumEntrySelectable(false), EnumEntryVisible(false)]
        Control_Access = 5,
        [EnumEntryLabel("Terminal write lock"), EnumEntrySelectable(false), EnumEntryVisible(false)]
        TERM_WRITELOCK = 6,
    }
}
