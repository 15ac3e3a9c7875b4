/*
 * Converts in both directions between enum members for power supplies, cables and fieldbus
 * barriers and the packed 32-bit values of segment topology device parameters. The private
 * constructor sets the signal frequency on the shared CFreqParam and then fills three Hashtables.
 * Each table value is built from a quadripole device from CQuadripoleFactory and packed into bit
 * fields. Members whose packed values collide are told apart by a small index in the top bits.
 * Forward lookups fall back to a default member; reverse lookups scan a table linearly and also
 * fall back. Generic cable values are computed on demand rather than stored.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
    /// <summary>
    /// Utilities class to convert between the UInt32s of the segment topology device paramaters and the cable / power supply / filed bus barrier enumerations of the Device Configuration.
    /// </summary>
    public class SegmentTopologySettingsConverter
    {
        /// <summary>
        /// Created on the first call to Instance(), and returned unchanged on every later call.
        /// </summary>
        private static SegmentTopologySettingsConverter _instance;

        public static SegmentTopologySettingsConverter Instance()
        {
            return _instance ?? (_instance = new SegmentTopologySettingsConverter());
        }

        /// <summary>
        /// An undefined enum value, or a member with no entry because the factory gave no device,
        /// returns the Generic entry. If Generic has no entry either, unboxing the null value
        /// throws.
        /// </summary>
        public UInt32 GetPowerSupplyDeviceValue(int powerSupplyType)
        {
            if (Enum.IsDefined(typeof(PowerSupplyTypeEnumList.PowerSupplyTypeEnum), powerSupplyType))
            {
                Object val = _hashtablePowerSupply[(PowerSupplyTypeEnumList.PowerSupplyTypeEnum)powerSupplyType];
                if (val != null)
                {
                    return (UInt32) val;
                }
            }
            return (UInt32)_hashtablePowerSupply[PowerSupplyTypeEnumList.PowerSupplyTypeEnum.Generic];
        }

        /// <summary>
        /// A linear scan that returns the key of the first entry whose stored value, index bits
        /// included, equals val. An unknown value maps to Generic.
        /// </summary>
        public int GetPowerSupplyEnumValue(UInt32 val)
        {
            foreach (DictionaryEntry dictionaryEntry in _hashtablePowerSupply)
            {
                if ((UInt32) dictionaryEntry.Value == val) return (int) dictionaryEntry.Key;
            }
            return (int) PowerSupplyTypeEnumList.PowerSupplyTypeEnum.Generic;
        }
        
        /// <summary>
        /// Undefined or missing members fall back to the ToPhase entry.
        /// </summary>
        public UInt32 GetFiBaDeviceValue(int fiBaType)
        {
            if (Enum.IsDefined(typeof(FiBaTypeEnumList.FiBaTypeEnum), fiBaType))
            {
                Object val = _hashtableFiBa[(FiBaTypeEnumList.FiBaTypeEnum)fiBaType];
                if (val != null)
                {
                    return (UInt32)val;
                }
            }
            return (UInt32)_hashtableFiBa[FiBaTypeEnumList.FiBaTypeEnum.ToPhase];
        }

        public int GetFiBaEnumValue(UInt32 val)
        {
            foreach (DictionaryEntry dictionaryEntry in _hashtableFiBa)
            {
                if ((UInt32)dictionaryEntry.Value == val) return (int)dictionaryEntry.Key;
            }
            return (int)FiBaTypeEnumList.FiBaTypeEnum.ToPhase;
        }

        /// <summary>
        /// Generic never gets a table entry, so passing Generic here returns the TypeA value. This
        /// is why CableConvertionRule uses GetGenericCableDeviceValue for Generic instead.
        /// </summary>
        public UInt32 GetCableDeviceValue(int cableType)
        {
            if (Enum.IsDefined(typeof(CableTypeEnumList.CableTypeEnum), cableType))
            {
                Object val = _hashtableCable[(CableTypeEnumList.CableTypeEnum)cableType];
                if (val != null)
                {
                    return (UInt32) val;
                }
            }
            return (UInt32)_hashtableCable[CableTypeEnumList.CableTypeEnum.TypeA];
        }
        
        /// <summary>
        /// An unmatched value yields Generic, which is how CableConvertionRule recognises a generic
        /// cable value.
        /// </summary>
        public int GetCableEnumValue(UInt32 val)
        {
            foreach (DictionaryEntry dictionaryEntry in _hashtableCable)
            {
                if ((UInt32)dictionaryEntry.Value == val) return (int)dictionaryEntry.Key;
            }
            return (int)CableTypeEnumList.CableTypeEnum.Generic;
        }

        /// <summary>
        /// Starts from the TypeA cable's capacity and inductivity and replaces only its line
        /// resistance, so the resistance lands in the low byte. No index bits are set, so the
        /// result does not collide with any table value.
        /// </summary>
        public UInt32 GetGenericCableDeviceValue(double trunkResistanceOhmPerKilometer)
        {
            CQuadripoleDeviceCable cable = (CQuadripoleDeviceCable) _factory.GetDevice(CQuadripoleDevice.DeviceType.Cable, CableTypeEnumList.GetId(CableTypeEnumList.CableTypeEnum.TypeA));
            cable.LineResistance.ScaleFactor = 0.001;
            cable.LineResistance.Value = trunkResistanceOhmPerKilometer;
            return MakeTrunkCable(cable);
        }

        /// <summary>
        /// Only the low byte is read back. For example, 0x0050142C gives 0x2C, which is 44.
        /// </summary>
        public double GetGenericCableResistanceFromDeviceValue(UInt32 val)
        {
            return val & 0xFF;
        }

        private readonly CQuadripoleFactory _factory = CQuadripoleFactory.Instance();

        /// <summary>
        /// Assigned to the shared CFreqParam in the constructor; the power supply and barrier
        /// quadripole values are computed at this frequency.
        /// </summary>
        private const double SignalFrequencyDefault = 15625;
        private CFreqParam _freqParam = CFreqParam.Instance();

        #region Private members

        private Hashtable _hashtablePowerSupply;
        private Hashtable _hashtableCable;
        private Hashtable _hashtableFiBa;

        /// <summary>
        /// The frequency has to be set before the tables are built, because the power supply and
        /// FiBa entries depend on quadripole values at that frequency.
        /// </summary>
        private SegmentTopologySettingsConverter()
        {
            _freqParam.Freq = SignalFrequencyDefault;

            GeneratePowerSupplyHashtable();
            GenerateCableHashtable();
            GenerateFiBaHashtable();
        }

        /// <summary>
        /// Members for which the factory returns no device are logged and left out, so lookups of
        /// them fall back to Generic.
        /// </summary>
        private void GeneratePowerSupplyHashtable()
        {
            _hashtablePowerSupply = new Hashtable();
            Hashtable counter = new Hashtable();

            foreach (PowerSupplyTypeEnumList.PowerSupplyTypeEnum psType in Enum.GetValues(typeof(PowerSupplyTypeEnumList.PowerSupplyTypeEnum)))
            {
                string id = Briririx.DataTypes.PowerSupplyTypeEnumList.GetId(psType);
                CQuadripoleDevicePowerSupply ps = _factory.GetDevice(CQuadripoleDevice.DeviceType.PowerSupply, id) as CQuadripoleDevicePowerSupply;
                if (ps != null)
                {
                    //For the generic PS, use a fixed output voltage range and output current
                    if (psType == PowerSupplyTypeEnumList.PowerSupplyTypeEnum.Generic)
                    {
                        // This range spans 23 V, which is more than the 3.05 V limit, so
                        // IsLimiterOrConditioner returns true and no max-voltage field is encoded
                        // for Generic.
                        ps.OutputVoltage.ScaleFactor = 1;
                        ps.OutputVoltage.Min = 9;
                        ps.OutputVoltage.Max = 32;
                        ps.OutputCurrent.ScaleFactor = 0.001;
                        ps.OutputCurrent.Value = 1000;
                    }

                    UInt32 psVal = MakePowerSupply(ps, ref _freqParam);
                    // The first member with a given packed value keeps index 0. Each later member
                    // with the same value gets the next count from counter: 1, then 2, and so on.
                    // The ContainsValue test compares the unindexed value with the stored ones,
                    // and that works because the first entry was stored with zero index bits.
                    byte highestCounter = 0;

                    //Check for doubles.
                    if (_hashtablePowerSupply.ContainsValue(psVal))
                    {
                        if (counter.Contains(psVal))
                        {
                            highestCounter = (byte) counter[psVal];
                            highestCounter++;
                            counter[psVal] = highestCounter;
                        }
                        else
                        {
                            highestCounter++;
                            counter.Add(psVal, highestCounter);
                        }
                    }
                    SetPowerSupplyIndex(ref psVal, highestCounter);

                    _hashtablePowerSupply.Add(psType, psVal);
                    Log.Debug(typeof(SegmentTopologySettingsConverter), "Power supply " + psType + " added. Value: " + psVal.ToString("X8"));
                }
                else
                {
                    Log.Debug(typeof(SegmentTopologySettingsConverter), "Cannot generate a quadripole for power supply type " + psType);
                }
                
            }
        }

        /// <summary>
        /// Generic is skipped here; its device values come from GetGenericCableDeviceValue.
        /// </summary>
        private void GenerateCableHashtable()
        {
            _hashtableCable = new Hashtable();
            Hashtable counter = new Hashtable();

            foreach (CableTypeEnumList.CableTypeEnum cType in Enum.GetValues(typeof(CableTypeEnumList.CableTypeEnum)))
            {
                if (cType != CableTypeEnumList.CableTypeEnum.Generic)
                {
                    string id = CableTypeEnumList.GetId(cType);
                    CQuadripoleDeviceCable cab = _factory.GetDevice(CQuadripoleDevice.DeviceType.Cable, id) as CQuadripoleDeviceCable;
                    if (cab != null)
                    {
                        UInt32 cVal = MakeTrunkCable(cab);
                        byte highestCounter = 0;

                        //Check for doubles.
                        if (_hashtableCable.ContainsValue(cVal))
                        {
                            if (counter.Contains(cVal))
                            {
                                highestCounter = (byte)counter[cVal];
                                highestCounter++;
                                counter[cVal] = highestCounter;
                            }
                            else
                            {
                                highestCounter++;
                                counter.Add(cVal, highestCounter);
                            }
                        }
                        SetCableIndex(ref cVal, highestCounter);

                        _hashtableCable.Add(cType, cVal);
                        Log.Debug(typeof(SegmentTopologySettingsConverter), "Cable " + cType + " added. Value: " + cVal.ToString("X8"));
                    }
                    else
                    {
                        Log.Debug(typeof(SegmentTopologySettingsConverter), "Cannot generate a quadripole for cable type " + cType);
                    }
                }
                
            }
        }

        /// <summary>
        /// Coupler sets only the diagnostic flag and jumps straight to the ToPhase code, so no
        /// quadripole is built for it. Its value is bit 24 plus the index. ToPhase stores 0 plus
        /// the index. Every other member is built from a factory device and then jumps to the same
        /// duplicate handling; if there is no device, it is logged and left out.
        /// </summary>
        private void GenerateFiBaHashtable()
        {
            _hashtableFiBa = new Hashtable();
            Hashtable counter = new Hashtable();

            foreach (FiBaTypeEnumList.FiBaTypeEnum fType in Enum.GetValues(typeof(FiBaTypeEnumList.FiBaTypeEnum)))
            {
                // Stays 0 for ToPhase, so that member's stored value is just its index.
                UInt32 fVal = 0;
                switch (fType)
                {
                    case FiBaTypeEnumList.FiBaTypeEnum.Coupler:
                        SetCouplerSupportsDiagnosticFlag(ref fVal);
                        goto case FiBaTypeEnumList.FiBaTypeEnum.ToPhase;
                    case FiBaTypeEnumList.FiBaTypeEnum.Barrier:
                    default:
                        {
                            string id = FiBaTypeEnumList.GetId(fType);
                            CQuadripoleDeviceFieldBusBarrier fiba = _factory.GetDevice(CQuadripoleDevice.DeviceType.FieldBusBarrier, id) as CQuadripoleDeviceFieldBusBarrier;
                            if (fiba != null)
                            {
                                fVal = MakeCouplerType(fiba, ref _freqParam);
                                goto case FiBaTypeEnumList.FiBaTypeEnum.ToPhase;
                            }
                            else
                            {
                                Log.Warn(this, "Cannot generate a quadripole for FiBa type " + fType);
                            }
                        }
                        break;
                    case FiBaTypeEnumList.FiBaTypeEnum.ToPhase:
                        byte highestCounter = 0;

                        //Check for doubles.
                        if (_hashtableFiBa.ContainsValue(fVal))
                        {
                            if (counter.Contains(fVal))
                            {
                                highestCounter = (byte)counter[fVal];
                                highestCounter++;
                                counter[fVal] = highestCounter;
                            }
                            else
                            {
                                highestCounter++;
                                counter.Add(fVal, highestCounter);
                            }
                        }
                        SetCouplerIndex(ref fVal, highestCounter);

                        _hashtableFiBa.Add(fType, fVal);
                        Log.Debug(typeof(SegmentTopologySettingsConverter), "FiBa " + fType + " added. Value: " + fVal.ToString("X8"));
                        break;
                }
                
            }
        }

        #endregion

        #region Cable conversion

        /// <summary>
        /// Each device property is scaled to an integer unit that must fit into one byte.
        /// </summary>
        private static UInt32 MakeTrunkCable(CQuadripoleDeviceCable cable)
        {
            return MakeTrunkCable(cable.Capacity.Value * 1000000000, //Converts in nF/m
                                    cable.Inductivity.Value * 100000, //Converts in uH/10
                                    cable.LineResistance.Value * 1000); //Converts in mOhm/m
        }

        /// <summary>
        /// Layout: bits 16..23 hold the capacity, bits 8..15 the inductivity and bits 0..7 the line
        /// resistance. Casting to byte drops fractions. For example, 80, 20 and 44 pack to
        /// 0x0050142C. Bits 28..31 are left free for SetCableIndex.
        /// </summary>
        private static UInt32 MakeTrunkCable(double capacity_fF_per_m, double inductivity_uH_10, double lineResistance_mO_per_m)
        {
            UInt32 val = 0;

            if (capacity_fF_per_m < 0 || capacity_fF_per_m > 0xFF)
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "Cable capacity_fF_per_m must fit into a byte but is " + capacity_fF_per_m);
            if (inductivity_uH_10 < 0 || inductivity_uH_10 > 0xFF)
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "Cable inductivity_uH_10 must fit into a byte but is " + inductivity_uH_10);
            if (lineResistance_mO_per_m < 0 || lineResistance_mO_per_m > 0xFF)
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "Cable lineResistance_mO_per_m must fit into a byte but is " + lineResistance_mO_per_m);

            UInt32 field = (UInt32)(byte)capacity_fF_per_m;
            field <<= 16;
            val |= field;

            field = (UInt32)(byte)inductivity_uH_10;
            field <<= 8;
            val |= field;

            field = (byte)lineResistance_mO_per_m;
            val |= field;

            return val;
        }

        private static void SetCableIndex(ref UInt32 val, byte index)
        {
            SetFourBitIndex(ref val, index);
        }

        #endregion

        #region Power Supply conversion

        /// <summary>
        /// Output current is converted to mA. Adding 0.99 before truncating rounds the max voltage
        /// up, so 31.5 V becomes 32 while 32.0 stays 32. Modulus and phase are taken from the
        /// quadripole's A21 term at the shared frequency.
        /// </summary>
        private static UInt32 MakePowerSupply(CQuadripoleDevicePowerSupply powerSupply, ref CFreqParam freqParam)
        {
            return MakePowerSupply((ushort)(powerSupply.OutputCurrent.Value * 1000),
                                    (ushort)(powerSupply.OutputVoltage.Min),
                                    (ushort)(powerSupply.OutputVoltage.Max + 0.99),
                                    IsLimiterOrConditioner(powerSupply),
                                    powerSupply.Quadripole(ref freqParam).A21.Modul,
                                    powerSupply.Quadripole(ref freqParam).A21.Phase);
        }

        //Bit 28..31 reserved for PowerSupply Index

        private static UInt32 MakePowerSupply(UInt16 outputCurrent_mA,
                                                UInt16 outputVoltageMin_V,
                                                UInt16 outputVoltageMax_V,
                                                bool isLimiterOrConditioner,
                                                double modulus,
                                                double phase)
        {
            // Layout: bits 23..27 hold the current in 32 mA steps, bits 18..22 the min voltage
            // minus 1, bits 16..17 the max-min spread, bits 8..15 the modulus and bits 0..7 the
            // phase.
            UInt32 val = 0;

            if (outputCurrent_mA < 1 || outputCurrent_mA > 1024)
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "Power supply output current should be in the range of 1..1024 mA but is " + outputCurrent_mA);
            // For example, 1000 mA gives (1000+31)/32 = 32, minus 1 is 31 (0x1F). 1 mA gives 0 and
            // 1024 mA gives 31.
            UInt32 field = (UInt32)((outputCurrent_mA + (2 << 4) - 1) / (2 << 4) - 1); //Ceiling function on division by 32, then -1
            field = (field & 0x1F) << 23;
            val |= field;

            if (outputVoltageMin_V < 1 || outputVoltageMin_V > 32)
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "Power supply min. output voltage should be in the range of 1..32 V but is " + outputVoltageMin_V);
            // For example, 9 V is stored as 8.
            field = (UInt32)(outputVoltageMin_V - 1);
            field = (field & 0x1F) << 18;
            val |= field;
            
            if (!isLimiterOrConditioner)
            {
                DbC.Assert(typeof(SegmentTopologySettingsConverter), outputVoltageMax_V >= outputVoltageMin_V, "outputVoltageMax_V must be >= outputVoltageMin_V");
                // The spread is encoded only for supplies that are not limiters or conditioners.
                // For example, 9..12 V gives 3.
                field = (UInt32)(outputVoltageMax_V - outputVoltageMin_V);
                if (field > 3)
                    DbC.Fail(typeof(SegmentTopologySettingsConverter), "Difference between min. and max. output voltage must be <= 3V but is " + field);
                field = (field & 0x03) << 16;
                val |= field;
            }

            if(modulus < 0 || modulus > 0.255)
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "PS modulus must be between 0 and 0.0255 but is " + modulus);
            // The conversion truncates. For example, a modulus of 0.0123 is stored as 123.
            field = (UInt32)(modulus * 10000);
            DbC.Assert(typeof(SegmentTopologySettingsConverter), field <= 255, "PS modulus calculation overflow...");
            field = (field & 0xFF) << 8;
            val |= field;

            if (phase < -0.256 || phase > 0.255)
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "PS phase should be in the range of -0.256..+0.255 but is " + phase);
            // The shift makes the phase non-negative, and it is then stored in steps of 0.002. For
            // example, phase 0 gives 256 and then 128; -0.256 gives 0; 0.255 gives 511 and then
            // 255.
            double tempPhase = phase + 0.25600001215934753;
            field = (UInt32)(tempPhase * 1000);
            field >>= 1;
            DbC.Assert(typeof(SegmentTopologySettingsConverter), field <= 255, "PS phase calculation overflow...");
            field &= 0xFF;
            val |= field;

            return val;
        }

        /// <summary>
        /// A supply whose output voltage range exceeds 3 V by more than a 0.05 V tolerance is
        /// treated as a limiter or conditioner.
        /// </summary>
        private static bool IsLimiterOrConditioner(CQuadripoleDevicePowerSupply powerSupply)
        {
            double difference = powerSupply.OutputVoltage.Max - powerSupply.OutputVoltage.Min;
            if (difference > (3 + 0.05)) return true;
            return false;
        }

        private static void SetPowerSupplyIndex(ref UInt32 val, byte index)
        {
            SetFourBitIndex(ref val, index);
        }

        #endregion

        #region Coupler conversion

        private static UInt32 MakeCouplerType(CQuadripoleDeviceFieldBusBarrier fiba, ref CFreqParam freqParam)
        {
            // Modulus and phase come from the barrier's quadripole A21 term at the shared
            // frequency.
            return MakeCouplerType(fiba.Quadripole(ref freqParam).A21.Modul, fiba.Quadripole(ref freqParam).A21.Phase,
                                    fiba.SpurResistance.Value, fiba.SupportsDiagnostics, fiba.IsDecoupled, TerminationLikeFBex4(fiba));
        }

        //Bits 29..31 are reserved for FiBa index

        private static UInt32 MakeCouplerType(double modulus, double phase, double spurResistance_Ohm, bool supportsDiagnostic, bool isDecoupled, bool terminationLikeFBex4)
        {
            // Layout: bit 24 is the diagnostic flag, bit 25 decoupled, bit 26 FBex4-like
            // termination, bits 16..23 the spur resistance, bits 8..15 the modulus and bits 0..7
            // the phase. Bits 29..31 are set later by SetCouplerIndex.
            UInt32 val = 0;

            if(supportsDiagnostic) SetCouplerSupportsDiagnosticFlag(ref val);
            if(isDecoupled) val |= (1 << 25);
            if(terminationLikeFBex4) val |= (1 << 26);

            // 250mOhm resolution
            UInt32 field = (UInt32)(spurResistance_Ohm / 0.25);
            if(field < 0 || field > 0xFF) 
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "Coupler spur resistance must fit into a byte (0..63,75Ohm, but is " + spurResistance_Ohm + "Ohm).");
            // The spur resistance is stored in 0.25 Ohm steps. For example, 12.5 Ohm gives 50.
            field = (field & 0xFF) << 16;
            val |= field;

            if (modulus < 0 || modulus > 0.255)
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "Coupler modulus must be between 0 and 0.0255 but is " + modulus);
            field = (UInt32)(modulus*10000);
            DbC.Assert(typeof(SegmentTopologySettingsConverter), field <= 255, "Coupler modulus calculation overflow...");
            field = (field & 0xFF) << 8;
            val |= field;

            // Due to precision reasons, round values that would not fit in byte
            if (phase < -0.280 || phase > 0.280)
                DbC.Fail(typeof(SegmentTopologySettingsConverter), "Coupler phase should be in the range of -0.256..+0.255 but is " + phase);

            // Unlike the power supply, a slightly out-of-range phase is clamped rather than
            // overflowing. A shifted value below 0 becomes 0, and a scaled value above 510 becomes
            // 510. For example, 0.270 gives 526, which is clamped to 510 and stored as 255.
            double tempPhase = phase + 0.25600001215934753;
            if (tempPhase < 0) tempPhase = 0;
            field = (UInt32)(tempPhase * 1000);
            if(field > 510) field = 510;
            field >>= 1;
            
            field &= 0xFF;
            val |= field;

            return val;
        }

        private static void SetCouplerSupportsDiagnosticFlag(ref UInt32 val)
        {
            val |= (UInt32)(1 << 24);
        }

        private static bool TerminationLikeFBex4(CQuadripoleDeviceFieldBusBarrier fiba)
        {
            // True for terminator values whose tenfold truncates to 942, that is from 94.2 up to
            // just below 94.3.
            int res = (int) (fiba.ResistanceInternalTerminator.Value*10);
            if (res == 942) return true;
            return false;
        }

        private static void SetCouplerIndex(ref UInt32 val, byte index)
        {
            SetThreeBitIndex(ref val, index);
        }

        private static void SetThreeBitIndex(ref UInt32 val, byte index)
        {
            // Keeps bits 0..28 and puts the index, masked to 3 bits, into bits 29..31. For
            // example, index 1 adds 0x20000000, and index 9 is stored as 1.
            UInt32 field = (UInt32) index & 0x07;
            field <<= 29;
            val = (val & 0x1FFFFFFF) | field;
        }

        private static void SetFourBitIndex(ref UInt32 val, byte index)
        {
            // Keeps bits 0..27 and puts the index, masked to 4 bits, into bits 28..31. For
            // example, index 1 adds 0x10000000.
            UInt32 field = (UInt32)index & 0x0F;
            field <<= 28;
            val = (val & 0x0FFFFFFF) | field;
        }

        #endregion
    }
}
