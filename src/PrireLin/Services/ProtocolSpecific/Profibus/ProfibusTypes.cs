/*
 * Packs and unpacks a status byte made of a six-bit quality part and a two-bit limits part, and
 * holds a fixed catalogue of PROFIBUS PA function block descriptors, each with configuration bytes
 * and input and output data layouts. Identifiers carry a block family in bits 8 to 15 and a
 * variant in the low byte. PAFunctionBlock.FromIdentifer masks out the family, passes the whole
 * identifier to that family's nested class, and gets back one of its static instances or null.
 * Each layout is a FunctionBlockData of named fields with offsets and lengths, built in checking
 * mode so its length is the sum of contiguous fields. Many variants reuse another variant's
 * FunctionBlockData instance, so they must be declared after the variant they read from.
 */
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    public static class ProfibusTypes
    {
        /// <summary>
        /// Upper six bits of a status byte hold the quality; with EValueLimitsMask the two masks
        /// cover all eight bits without overlapping.
        /// </summary>
        public const byte EValueQualityMask = 0xFC;
        /// <summary>
        /// Lowest two bits hold the limits, so a limits value runs from 0 to 3.
        /// </summary>
        public const byte EValueLimitsMask = 0x03;

        /// <summary>
        /// Puts quality into bits 2 to 7 and limits into bits 0 to 1; quality 2 with limits 1 gives
        /// (2 &lt;&lt; 2) | 1 = 9. Nothing is masked: limits above 3 reach into the quality bits,
        /// and quality above 63 loses its high bits in the byte cast, so callers keep to those
        /// ranges.
        /// </summary>
        public static byte ByteFromQualityLimits(int quality, int limits)
        {
            return (byte)((quality << 2) | limits);
        }

        /// <summary>
        /// Same packing for the enum types through their integer values; for in-range values it is
        /// the inverse of ByteToValueQuality and ByteToValueLimits.
        /// </summary>
        public static byte ByteFromQualityLimits(EValueQuality quality, EValueLimits limits)
        {
            return (byte)(((int) quality << 2) | (int)limits);
        }

        /// <summary>
        /// Drops the limits bits and shifts right by two; for 9 (binary 00001001) this gives 8
        /// &gt;&gt; 2 = 2. The cast does not check that the result is a defined EValueQuality
        /// member.
        /// </summary>
        public static EValueQuality ByteToValueQuality(byte value)
        {
            return (EValueQuality)((value & EValueQualityMask) >> 2);
        }

        /// <summary>
        /// Keeps only the two low bits; for 9 the result is 1, whatever the quality part holds.
        /// </summary>
        public static EValueLimits ByteToValueLimits(byte value)
        {
            return (EValueLimits)(value & EValueLimitsMask);
        }

        /// <summary>
        /// Five fixed bytes held in one array instance; readonly fixes only the reference, so every
        /// reader sees the same array.
        /// </summary>
        public static readonly byte[] CondStatusUserPrmStructure = new byte[] { 0x05, 0x41 ,0x00, 0x00, 0x00 };

        /// <summary>
        /// Describes one function block variant: identifier, display names, configuration bytes and
        /// the layouts of its input and output data. The instances in this file are built once as
        /// static fields of the family classes below and handed out by FromIdentifer, so the same
        /// identifier always yields the same object.
        /// </summary>
        public class PAFunctionBlock
        {
            public string Name { get; private set; }
            public string ShortName { get; private set; }
            public string NameExt { get; private set; }
            /// <summary>
            /// Stored as passed in, so the block holds the caller's array itself.
            /// </summary>
            public byte[] ConfigurationData { get; private set; }
            /// <summary>
            /// Family in bits 8 to 15, variant in bits 0 to 7; see FromIdentifer.
            /// </summary>
            public uint Identifier { get; private set; }

            /// <summary>
            /// A null inputData or outputData becomes an empty layout of length 0, so InputData and
            /// OutputData never return null; DO.SPD passes null for input and so has an input
            /// Length of 0.
            /// </summary>
            public PAFunctionBlock(uint identifier, string name, string shortName, string nameExt,
                byte[] configurationData, FunctionBlockData inputData = null, FunctionBlockData outputData = null)
            {
                Identifier = identifier;
                Name = name;
                ShortName = shortName;
                NameExt = nameExt;
                ConfigurationData = configurationData;

                this.inputData = inputData ?? new FunctionBlockData(0);
                this.outputData = outputData ?? new FunctionBlockData(0);
            }

            /// <summary>
            /// Returns the stored instance, which other variants may share; a long variant built
            /// from a short one returns the very same FunctionBlockData object.
            /// </summary>
            public FunctionBlockData InputData
            {
                get { return inputData; }
            }

            /// <summary>
            /// Assigned only in the constructor and never null after it.
            /// </summary>
            private readonly FunctionBlockData inputData;


            public FunctionBlockData OutputData
            {
                get { return outputData; }
            }

            private readonly FunctionBlockData outputData;


            /// <summary>
            /// One named field in a data layout. Offset and Length use the same unit; in the tables
            /// below Float fields are 32 wide and Unsigned8 fields 8, that is, bits.
            /// </summary>
            public class FunctionBlockField
            {
                public string Name { get; private set; }
                public int Offset { get; private set; }
                public int Length { get; private set; }
                public DataType Type { get; private set; }

                public FunctionBlockField(string name, int offset, int length, DataType type)
                {
                    Name = name;
                    Offset = offset;
                    Length = length;
                    Type = type;
                }
            }

            /// <summary>
            /// Ordered list of fields plus a total length in the same unit as the field offsets.
            /// </summary>
            public class FunctionBlockData
            {
                private List<FunctionBlockField> fields;
                public int Length { get; private set; }

                /// <summary>
                /// A negative length selects checking mode: fields must follow one another from
                /// offset 0 with no gaps, and Length becomes the sum of their lengths. A length of
                /// zero or more is taken as given and the fields are not checked, which is how the
                /// empty layouts with no fields get Length 0.
                /// </summary>
                public FunctionBlockData(int length, params FunctionBlockField[] fields)
                {
                    // Copies the params array into a new list; passing no fields gives an empty
                    // list, while a null array would make the List constructor throw
                    // ArgumentNullException.
                    this.fields = new List<FunctionBlockField>(fields);
                    if (length < 0)
                    {
                        // Running end of the fields seen so far; each next field must start
                        // exactly there. For AI.OUT_short: OUT_Value at 0 matches and the end
                        // becomes 32, then OUT_Status at 32 matches and the end becomes 40, so
                        // Length is 40.
                        var length_calc = 0;
                        foreach (var field in fields)
                        {
                            if (field.Offset != length_calc)
                            {
                                // Reported through the design-by-contract helper when a field
                                // starts before or after the running end, as with an overlap, a
                                // gap or fields given out of order.
                                DbC.Fail(this, "Invalid oredered fields!");
                            }
                            length_calc += field.Length;
                        }
                        Length = length_calc;
                    }
                    else
                    {
                        Length = length;
                    }
                }

                /// <summary>
                /// Returns the internal list itself rather than a copy, so a change made through it
                /// is seen by every block that shares this layout.
                /// </summary>
                public List<FunctionBlockField> Fields
                {
                    get { return fields; }
                }
            }

            /// <summary>
            /// Takes bits 8 to 15 and compares them with 254, so 0xFE00 to 0xFEFF count as custom.
            /// For 0xFE05 the masked value 0xFE00 shifts to 254 and the result is true; 0x0202
            /// gives 2 and false.
            /// </summary>
            public static bool IsCustomIdentifier(uint identifier)
            {
                return ((identifier & BlockIdMask) >> 8) == CustomBlockIdentifer;
            }

            /// <summary>
            /// Computed from Identifier on each read rather than stored.
            /// </summary>
            public bool IsCustom { get { return IsCustomIdentifier(Identifier); } }

            /// <summary>
            /// Custom identifiers return null before any lookup. Otherwise the family bits pick a
            /// family class, which receives the whole identifier to match the variant: 0x0202 masks
            /// to 0x0200, which is AI.Identifier, and AI returns OUT_long. An unknown family or
            /// variant gives null, so callers must check the result.
            /// </summary>
            public static PAFunctionBlock FromIdentifer(uint identifier)
            {
                if (IsCustomIdentifier(identifier)) {return null;}
                
                switch (identifier & BlockIdMask)
                {
                    case Empty.Identifier:
                        return Empty.FromIdentifer(identifier);                    
                    case AO.Identifier:
                        return AO.FromIdentifer(identifier);
                    case AI.Identifier:
                        return AI.FromIdentifer(identifier);
                    case DO.Identifier:
                        return DO.FromIdentifer(identifier);
                    case DI.Identifier:
                        return DI.FromIdentifer(identifier);
                }

                return null;
            }

            /// <summary>
            /// Selects the family byte and leaves the low byte for variant numbers.
            /// </summary>
            public const uint BlockIdMask = 0xFF00;
            /// <summary>
            /// Compared with the shifted family byte, not with a masked identifier; as a masked
            /// value it would be 254 &lt;&lt; 8 = 0xFE00, which none of the switch cases below
            /// uses.
            /// </summary>
            public const uint CustomBlockIdentifer = 254;

            /// <summary>
            /// Family 1 with a single variant that has no input or output fields, since both
            /// layouts fall back to length 0.
            /// </summary>
            public static class Empty
            {
                #region Constants

                public const string Name = "Empty";
                public const string ShortName = "Empty";

                /// <summary>
                /// 1 &lt;&lt; 8 = 256 serves both as the case value in
                /// PAFunctionBlock.FromIdentifer and as the base for variant numbers.
                /// </summary>
                public const uint Identifier = 1 << 8;

                #region Variants
                public const uint Id_EmptyBlock = Identifier + 1;
                #endregion
                #endregion

                #region Variants
                public static readonly PAFunctionBlock EmptyBlock =
                   new PAFunctionBlock(Id_EmptyBlock, Name, ShortName, "",
                        new byte[] { 0x00 });
                #endregion

                /// <summary>
                /// Matches the whole identifier, so only 257 is known; every other value in family
                /// 1 gives null.
                /// </summary>
                public static PAFunctionBlock FromIdentifer(uint identifier)
                {
                    switch (identifier)
                    {
                        case Id_EmptyBlock:
                            return EmptyBlock;
                        default:
                            return null;
                    }
                }
            }

            /// <summary>
            /// Family 2, whose two variants read the same input layout and have no output data.
            /// </summary>
            public static class AI
            {
                #region Constants

                public const string Name = "Analog input";
                public const string ShortName = "AI";
                public const uint Identifier = 2 << 8;

                #region Variants
                public const uint Id_OUT_short = Identifier + 1;
                public const uint Id_OUT_long = Identifier + 2;
                #endregion

                #endregion
                #region Variants
                /// <summary>
                /// Input layout built in checking mode: 32 + 8 gives Length 40.
                /// </summary>
                public static readonly PAFunctionBlock OUT_short =
                    new PAFunctionBlock(Id_OUT_short, Name, ShortName, "short", new byte[] { 0x94 }, 
                        new FunctionBlockData(-1,
                        new FunctionBlockField("OUT_Value", 0 , 32, DataType.Float),
                        new FunctionBlockField("OUT_Status", 32 , 8, DataType.Unsigned8)
                    ));

                /// <summary>
                /// Static fields are initialized in textual order, so OUT_short already exists here
                /// and its InputData instance is reused rather than rebuilt. Moving this field
                /// above OUT_short would read a null OUT_short and fail type initialization with a
                /// NullReferenceException.
                /// </summary>
                public static readonly PAFunctionBlock OUT_long =
                    new PAFunctionBlock(Id_OUT_long, Name, ShortName, "long",
                        new byte[] { 0x42,   0x84, 0x08,0x05 },
                        OUT_short.InputData);
                #endregion

                /// <summary>
                /// Identifiers 0x0201 and 0x0202 map to the two fields; any other value gives null.
                /// </summary>
                public static PAFunctionBlock FromIdentifer(uint identifier)
                {
                    switch (identifier)
                    {
                        case Id_OUT_short:
                            return OUT_short;
                        case Id_OUT_long:
                            return OUT_long;
                        default:
                            return null;
                    }
                }
            }

            /// <summary>
            /// Family 3 with one input-only variant: an 8-wide value and an 8-wide status, giving
            /// Length 16.
            /// </summary>
            public static class DI
            {
                #region Constants

                public const string Name = "Discrete input";
                public const string ShortName = "DI";

                public const uint Identifier = 3 << 8;

                #region Variants
                public const uint Id_OUTD = Identifier + 1;
                #endregion
                #endregion

                #region Variants
                public static readonly PAFunctionBlock OUTD =
                    new PAFunctionBlock(Id_OUTD, Name, ShortName, "",
                        new byte[] { 0x91 }, new FunctionBlockData(-1,
                        new FunctionBlockField("OUTD_Value", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("OUTD_Status", 8, 8, DataType.Unsigned8)
                    )
                    );
                #endregion

                /// <summary>
                /// Only 0x0301 is known; every other identifier gives null.
                /// </summary>
                public static PAFunctionBlock FromIdentifer(uint identifier)
                {
                    switch (identifier)
                    {
                        case Id_OUTD:
                            return OUTD;
                        default:
                            return null;
                    }
                }
            }

            /// <summary>
            /// Family 4. The outputs are SPD's layout, RCASIN_RCASOUT's output layout or, for the
            /// last variant, one of its own, while the inputs combine the RB_D, RIN and CB_D field
            /// groups.
            /// </summary>
            public static class DO
            {
                #region Constants

                public const string Name = "Discrete output";
                public const string ShortName = "DO";
                public const uint Identifier = 4 << 8;

                #region Variants
                public const uint Id_SPD = Identifier + 1;
                public const uint Id_SPD_READBACKD = Identifier + 2;
                public const uint Id_SPD_CHECKBACK = Identifier + 3;
                public const uint Id_SPD_READBACKD_CHECKBACK = Identifier + 4;

                public const uint Id_RCASIN_RCASOUT = Identifier + 5;
                public const uint Id_RCASIN_RCASOUT_CHECKBACK = Identifier + 6;
                public const uint Id_SPD_READBACKD_RCASIN_RCASOUT_CHECKBACK = Identifier + 7;
                #endregion
                #endregion

                #region Variants
                /// <summary>
                /// Output-only: input is null and falls back to an empty layout, and output Length
                /// is 8 + 8 = 16.
                /// </summary>
                public static readonly PAFunctionBlock SPD =
                    new PAFunctionBlock(Id_SPD, Name, ShortName, "", 
                    new byte[] { 0xA1 },null, new FunctionBlockData(-1,
                        new FunctionBlockField("SP_D_Value", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("SP_D_Status", 8, 8, DataType.Unsigned8)
                    ));

                /// <summary>
                /// Reuses SPD's output instance, so SPD must stay declared above it.
                /// </summary>
                public static readonly PAFunctionBlock SPD_READBACKD =
                    new PAFunctionBlock(Id_SPD_READBACKD, Name, ShortName, "",
                        new byte[] { 0xC1 , 0x81 , 0x81, 0x83 }, new FunctionBlockData(-1,
                        new FunctionBlockField("RB_D_Value", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("RB_D_Status", 8, 8, DataType.Unsigned8)
                    ), SPD.OutputData);

                /// <summary>
                /// Three 8-wide check-back fields give an input Length of 24.
                /// </summary>
                public static readonly PAFunctionBlock SPD_CHECKBACK =
                    new PAFunctionBlock(Id_SPD_CHECKBACK, Name, ShortName, "",
                        new byte[] { 0xC1, 0x81, 0x82, 0x92 }, new FunctionBlockData(-1,
                        new FunctionBlockField("CB_D_Byte1", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte2", 8, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte3", 16, 8, DataType.Unsigned8)
                    ), SPD.OutputData);

                /// <summary>
                /// Input Length 40: the two RB_D fields plus three CB_D bytes, each 8 wide and
                /// contiguous.
                /// </summary>
                public static readonly PAFunctionBlock SPD_READBACKD_CHECKBACK =
                    new PAFunctionBlock(Id_SPD_READBACKD_CHECKBACK, Name, ShortName, "",
                        new byte[] { 0xC1, 0x81, 0x84, 0x93 }, new FunctionBlockData(-1,
                        new FunctionBlockField("RB_D_Value", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("RB_D_Status", 8, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte1", 16, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte2", 24, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte3", 32, 8, DataType.Unsigned8)
                    ), SPD.OutputData);

                /// <summary>
                /// Builds both of its own layouts, input and output each of Length 16.
                /// </summary>
                public static readonly PAFunctionBlock RCASIN_RCASOUT =
                    new PAFunctionBlock(Id_RCASIN_RCASOUT, Name, ShortName, "",
                        new byte[] {0xC1, 0x81, 0x81, 0x8C }, 
                    new FunctionBlockData(-1,
                        new FunctionBlockField("RIN_Value", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("RIN_Status", 8, 8, DataType.Unsigned8)
                    ), new FunctionBlockData(-1,
                        new FunctionBlockField("ROUT_Value", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("ROUT_Status", 8, 8, DataType.Unsigned8)
                    ));

                /// <summary>
                /// Shares RCASIN_RCASOUT's output instance, which must therefore be initialized
                /// first; input Length is 40.
                /// </summary>
                public static readonly PAFunctionBlock RCASIN_RCASOUT_CHECKBACK =
                    new PAFunctionBlock(Id_RCASIN_RCASOUT_CHECKBACK, Name, ShortName, "",
                        new byte[] { 0xC1, 0x81, 0x84, 0x9C }, new FunctionBlockData(-1,
                        new FunctionBlockField("RIN_Value", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("RIN_Status", 8, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte1", 16, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte2", 24, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte3", 32, 8, DataType.Unsigned8)
                    ), RCASIN_RCASOUT.OutputData);

                /// <summary>
                /// Builds both layouts itself: seven 8-wide input fields give Length 56 and four
                /// output fields give Length 32.
                /// </summary>
                public static readonly PAFunctionBlock SPD_READBACKD_RCASIN_RCASOUT_CHECKBACK =
                    new PAFunctionBlock(Id_SPD_READBACKD_RCASIN_RCASOUT_CHECKBACK, Name, ShortName, "",
                        new byte[] { 0xC1, 0x83, 0x86, 0x9F }, new FunctionBlockData(-1,
                        new FunctionBlockField("RB_D_Value", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("RB_D_Status", 8, 8, DataType.Unsigned8),
                        new FunctionBlockField("RIN_Value", 16, 8, DataType.Unsigned8),
                        new FunctionBlockField("RIN_Status", 24, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte1", 32, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte2", 40, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_D_Byte3", 48, 8, DataType.Unsigned8)
                    ), new FunctionBlockData(-1,
                        new FunctionBlockField("SP_D_Value", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("SP_D_Status", 8, 8, DataType.Unsigned8),
                        new FunctionBlockField("ROUT_Value", 16, 8, DataType.Unsigned8),
                        new FunctionBlockField("ROUT_Status", 24, 8, DataType.Unsigned8)
                    ));
                #endregion

                /// <summary>
                /// Maps the seven identifiers 0x0401 to 0x0407 one to one; others give null.
                /// </summary>
                public static PAFunctionBlock FromIdentifer(uint identifier)
                {
                    switch (identifier)
                    {
                        case Id_SPD:
                            return SPD;
                        case Id_SPD_READBACKD:
                            return SPD_READBACKD;
                        case Id_SPD_CHECKBACK:
                            return SPD_CHECKBACK;
                        case Id_SPD_READBACKD_CHECKBACK:
                            return SPD_READBACKD_CHECKBACK;
                        case Id_RCASIN_RCASOUT:
                            return RCASIN_RCASOUT;
                        case Id_RCASIN_RCASOUT_CHECKBACK:
                            return RCASIN_RCASOUT_CHECKBACK;
                        case Id_SPD_READBACKD_RCASIN_RCASOUT_CHECKBACK:
                            return SPD_READBACKD_RCASIN_RCASOUT_CHECKBACK;
                        default:
                            return null;
                    }
                }
            }

            /// <summary>
            /// Family 5 with paired short and long variants. Each long variant differs only in its
            /// configuration bytes and reuses the layout instances of its short partner; SP_long
            /// takes SP_short's output and, like it, has no input.
            /// </summary>
            public static class AO
            {
                #region Constants

                /// <summary>
                /// static readonly rather than const, so these are assigned by the type initializer
                /// in declaration order; they sit above the blocks so that those read the assigned
                /// strings and not null.
                /// </summary>
                public static readonly string Name = "Analog output";
                public static readonly string ShortName = "AO";
                public const uint Identifier = 5 << 8;

                #region Variants
                /// <summary>
                /// Short and long variants take consecutive numbers, odd for short and even for
                /// long.
                /// </summary>
                public const uint Id_SP_short = Identifier + 1;
                public const uint Id_SP_long = Identifier + 2;

                public const uint Id_SP_READBACK_POSD_short = Identifier + 3;
                public const uint Id_SP_READBACK_POSD_long = Identifier + 4;

                public const uint Id_SP_CHECKBACK_short = Identifier + 5;
                public const uint Id_SP_CHECKBACK_long = Identifier + 6;

                public const uint Id_SP_READBACK_POSD_CHECKBACK_short = Identifier + 7;
                public const uint Id_SP_READBACK_POSD_CHECKBACK_long = Identifier + 8;

                public const uint Id_RCASIN_RCASOUT_short = Identifier + 9;
                public const uint Id_RCASIN_RCASOUT_long = Identifier + 10;

                public const uint Id_RCASIN_RCASOUT_CHECKBACK_short = Identifier + 11;
                public const uint Id_RCASIN_RCASOUT_CHECKBACK_long = Identifier + 12;

                public const uint Id_SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_short = Identifier + 13;
                public const uint Id_SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_long = Identifier + 14;
                #endregion

                #endregion

                #region Variants

                /// <summary>
                /// Output layout 32 + 8 gives Length 40, and input falls back to empty.
                /// </summary>
                public static readonly PAFunctionBlock SP_short =
                    new PAFunctionBlock(Id_SP_short, Name, ShortName, "short", new byte[] { 0xA4 },null, new FunctionBlockData(-1,
                        new FunctionBlockField("SP_Value", 0, 32, DataType.Float),
                        new FunctionBlockField("SP_Status", 32, 8, DataType.Unsigned8)
                    ));

                public static readonly PAFunctionBlock SP_long =
                    new PAFunctionBlock(Id_SP_long, Name, ShortName, "long",
                        new byte[] { 0x82, 0x84, 0x08, 0x05 },null,
                        SP_short.OutputData);

                /// <summary>
                /// Input Length 56: RB is 32 + 8, then POSD is 8 + 8; output is SP_short's
                /// instance.
                /// </summary>
                public static readonly PAFunctionBlock SP_READBACK_POSD_short =
                    new PAFunctionBlock(Id_SP_READBACK_POSD_short, Name, ShortName, "short",
                        new byte[] { 0x96, 0xA4}, new FunctionBlockData(-1,
                        new FunctionBlockField("RB_Value", 0, 32, DataType.Float),
                        new FunctionBlockField("RB_Status", 32, 8, DataType.Unsigned8),
                        new FunctionBlockField("POSD_Value", 40, 8, DataType.Unsigned8),
                        new FunctionBlockField("POSD_Status", 48, 8, DataType.Unsigned8)
                    ), SP_short.OutputData);

                /// <summary>
                /// Reuses both layouts of the short variant, so it must come after it.
                /// </summary>
                public static readonly PAFunctionBlock SP_READBACK_POSD_long =
                    new PAFunctionBlock(Id_SP_READBACK_POSD_long, Name, ShortName, "long",
                        new byte[] { 0xC6, 0x84, 0x86, 0x08, 0x05, 0x08, 0x05, 0x05, 0x05 },
                        SP_READBACK_POSD_short.InputData,
                        SP_READBACK_POSD_short.OutputData);

                /// <summary>
                /// Input is three 8-wide check-back bytes, Length 24, with SP_short's output.
                /// </summary>
                public static readonly PAFunctionBlock SP_CHECKBACK_short =
                    new PAFunctionBlock(Id_SP_CHECKBACK_short, Name, ShortName, "short",
                        new byte[] { 0x92, 0xA4 }, new FunctionBlockData(-1,
                        new FunctionBlockField("CB_Byte1", 0, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte2", 8, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte3", 16, 8, DataType.Unsigned8)
                    ), SP_short.OutputData);

                public static readonly PAFunctionBlock SP_CHECKBACK_long =
                    new PAFunctionBlock(Id_SP_CHECKBACK_long, Name, ShortName, "long",
                        new byte[] { 0xC3, 0x84, 0x82, 0x08, 0x05, 0x0A},
                        SP_CHECKBACK_short.InputData,
                        SP_CHECKBACK_short.OutputData);

                /// <summary>
                /// Input Length 80: RB 40, POSD 16 and three 8-wide check-back bytes.
                /// </summary>
                public static readonly PAFunctionBlock SP_READBACK_POSD_CHECKBACK_short =
                    new PAFunctionBlock(Id_SP_READBACK_POSD_CHECKBACK_short, Name, ShortName, "short",
                        new byte[] { 0x99, 0xA4 }, new FunctionBlockData(-1,
                        new FunctionBlockField("RB_Value", 0, 32, DataType.Float),
                        new FunctionBlockField("RB_Status", 32, 8, DataType.Unsigned8),
                        new FunctionBlockField("POSD_Value", 40, 8, DataType.Unsigned8),
                        new FunctionBlockField("POSD_Status", 48, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte1", 56, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte2", 64, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte3", 72, 8, DataType.Unsigned8)
                    ), SP_short.OutputData);

                public static readonly PAFunctionBlock SP_READBACK_POSD_CHECKBACK_long =
                    new PAFunctionBlock(Id_SP_READBACK_POSD_CHECKBACK_long, Name, ShortName, "long",
                        new byte[] { 0xC7, 0x84, 0x89, 0x08, 0x05, 0x08, 0x05, 0x05, 0x05, 0x0A },
                        SP_READBACK_POSD_CHECKBACK_short.InputData,
                        SP_READBACK_POSD_CHECKBACK_short.OutputData);

                /// <summary>
                /// Float plus status in each direction: input and output are both Length 40 and are
                /// built as separate instances.
                /// </summary>
                public static readonly PAFunctionBlock RCASIN_RCASOUT_short =
                    new PAFunctionBlock(Id_RCASIN_RCASOUT_short, Name, ShortName, "short",
                        new byte[] { 0xB4 }, 
                        new FunctionBlockData(-1,
                        new FunctionBlockField("RIN_Value", 0, 32, DataType.Float),
                        new FunctionBlockField("RIN_Status", 32, 8, DataType.Unsigned8)
                    ), new FunctionBlockData(-1,
                        new FunctionBlockField("ROUT_Value", 0, 32, DataType.Float),
                        new FunctionBlockField("ROUT_Status", 32, 8, DataType.Unsigned8)
                    ));

                public static readonly PAFunctionBlock RCASIN_RCASOUT_long =
                    new PAFunctionBlock(Id_RCASIN_RCASOUT_long, Name, ShortName, "long",
                        new byte[] { 0xC4, 0x84, 0x84, 0x08, 0x05, 0x08, 0x05 }, 
                        RCASIN_RCASOUT_short.InputData,
                        RCASIN_RCASOUT_short.OutputData);

                /// <summary>
                /// Input Length 64, RIN 40 plus three 8-wide bytes; the output is shared with
                /// RCASIN_RCASOUT_short.
                /// </summary>
                public static readonly PAFunctionBlock RCASIN_RCASOUT_CHECKBACK_short =
                    new PAFunctionBlock(Id_RCASIN_RCASOUT_CHECKBACK_short, Name, ShortName, "short",
                        new byte[] { 0x97, 0xA4 }, new FunctionBlockData(-1,
                        new FunctionBlockField("RIN_Value", 0, 32, DataType.Float),
                        new FunctionBlockField("RIN_Status", 32, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte1", 40, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte2", 48, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte3", 56, 8, DataType.Unsigned8)
                    ), RCASIN_RCASOUT_short.OutputData);

                public static readonly PAFunctionBlock RCASIN_RCASOUT_CHECKBACK_long =
                    new PAFunctionBlock(Id_RCASIN_RCASOUT_CHECKBACK_long, Name, ShortName, "long",
                        new byte[] { 0xC5, 0x84, 0x87, 0x08, 0x05, 0x08, 0x05, 0x0A },
                        RCASIN_RCASOUT_CHECKBACK_short.InputData,
                        RCASIN_RCASOUT_CHECKBACK_short.OutputData);

                /// <summary>
                /// Largest layouts here: input Length 120 (RB 40, RIN 40, POSD 16, check-back 24)
                /// and output Length 80 (SP 40, ROUT 40).
                /// </summary>
                public static readonly PAFunctionBlock SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_short =
                    new PAFunctionBlock(Id_SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_short, Name, ShortName, "short",
                        new byte[] { 0x9E, 0xA9 }, new FunctionBlockData(-1,
                        new FunctionBlockField("RB_Value", 0, 32, DataType.Float),
                        new FunctionBlockField("RB_Status", 32, 8, DataType.Unsigned8),
                        new FunctionBlockField("RIN_Value", 40, 32, DataType.Float),
                        new FunctionBlockField("RIN_Status", 72, 8, DataType.Unsigned8),
                        new FunctionBlockField("POSD_Value", 80, 8, DataType.Unsigned8),
                        new FunctionBlockField("POSD_Status", 88, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte1", 96, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte2", 104, 8, DataType.Unsigned8),
                        new FunctionBlockField("CB_Byte3", 112, 8, DataType.Unsigned8)
                    ), new FunctionBlockData(-1,
                        new FunctionBlockField("SP_Value", 0, 32, DataType.Float),
                        new FunctionBlockField("SP_Status", 32, 8, DataType.Unsigned8),
                        new FunctionBlockField("ROUT_Value", 40, 32, DataType.Float),
                        new FunctionBlockField("ROUT_Status", 72, 8, DataType.Unsigned8)
                    ));

                /// <summary>
                /// Shares both layouts with the short variant above, so it must stay declared after
                /// it.
                /// </summary>
                public static readonly PAFunctionBlock SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_long =
                    new PAFunctionBlock(Id_SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_long, Name, ShortName, "long",
                        new byte[] { 0xCB, 0x89, 0x8E, 0x08, 0x05, 0x08, 0x05, 0x08, 0x05, 0x08, 0x05, 0x05, 0x05, 0x0A },
                        SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_short.InputData,
                        SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_short.OutputData);
                #endregion

                /// <summary>
                /// Identifiers 0x0501 to 0x050E map to the fourteen fields; anything else gives
                /// null.
                /// </summary>
                public static PAFunctionBlock FromIdentifer(uint identifier)
                {
                    switch (identifier)
                    {
                        case Id_SP_short:
                            return SP_short;
                        case Id_SP_long:
                            return SP_long;
                        case Id_SP_READBACK_POSD_short:
                            return SP_READBACK_POSD_short;
                        case Id_SP_READBACK_POSD_long:
                            return SP_READBACK_POSD_long;
                        case Id_SP_CHECKBACK_short:
                            return SP_CHECKBACK_short;
                        case Id_SP_CHECKBACK_long:
                            return SP_CHECKBACK_long;
                        case Id_SP_READBACK_POSD_CHECKBACK_short:
                            return SP_READBACK_POSD_CHECKBACK_short;
                        case Id_SP_READBACK_POSD_CHECKBACK_long:
                            return SP_READBACK_POSD_CHECKBACK_long;
                        case Id_RCASIN_RCASOUT_short:
                            return RCASIN_RCASOUT_short;
                        case Id_RCASIN_RCASOUT_long:
                            return RCASIN_RCASOUT_long;
                        case Id_RCASIN_RCASOUT_CHECKBACK_short:
                            return RCASIN_RCASOUT_CHECKBACK_short;
                        case Id_RCASIN_RCASOUT_CHECKBACK_long:
                            return RCASIN_RCASOUT_CHECKBACK_long;
                        case Id_SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_short:
                            return SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_short;
                        case Id_SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_long:
                            return SP_READBACK_RCASIN_RCASOUT_POSD_CHECKBACK_long;
                        default:
                            return null;
                    }
                }
            }

            /// <summary>
            /// Data types according to PROFIBUS PA Profile
            /// </summary>
            public enum DataType
            {
                /// <summary>
                /// Members take implicit values 0 to 8 in this order, so inserting or reordering
                /// them changes those values. Only Float and Unsigned8 appear in the layouts in
                /// this file.
                /// </summary>
                ByteArray,
                Float,
                Double,
                Unsigned8,
                Unsigned16,
                Unsigned32,
                Signed8,
                Signed16,
                Signed32
            }
        }
    }
}
