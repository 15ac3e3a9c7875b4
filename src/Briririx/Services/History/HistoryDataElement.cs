using System;
using Briririx.Services.History.DataTypes;

namespace Briririx.Services.History
{
    public class HistoryDataElement
    {
        /// <summary>
        /// Masks for checking what actual HT data is to parse.
        /// E.g.  parse only min and max values or parse only the actual value.
        /// </summary>
        [Flags()]
        public enum Mask : int
        {
            /// <summary>
            /// Values must stay distinct bits, because getLength and parse test them with a bitwise
            /// and.
            /// </summary>
            ACT = 0x1,
            MIN = 0x2,        
            MAX = 0x4,
            ALL = ACT | MIN | MAX,
            MIN_MAX = MIN | MAX,
            /// <summary>
            /// The names the FDH-1 history records (056) give them: the value of the report
            /// period, its minimum, its maximum, both, and the state that held in the period (one
            /// value).
            /// </summary>
            Report = ACT,
            ReportMin = MIN,
            ReportMax = MAX,
            ReportMinMax = MIN_MAX,
            ReportMode = ACT,
            /// <summary>
            /// The names the ADM history records (010) give them, read from the values each
            /// marks: the value alone (index, counters, states), the minimum alone (the lowest
            /// signal level), the maximum alone (the highest signal level), and the value with its
            /// minimum and maximum (measured values and switched states).
            /// </summary>
            D_ADM1 = ACT,
            D_BRIRIRIX = MIN,
            D_ADM3 = MAX,
            D_ADM1_BRIRIRIX_ADM3 = ALL,
            D_BRIRIRIX_ADM3_ADM4 = ALL
        };
               
        public HistoryDataElement(string _tag, HT_Common _protoType, HistoryDataElement.Mask _mask, string _unit, double _sFactor)
        {
            tag = _tag;
            protoType = _protoType;
            mask = _mask;
            unit = _unit;
            sFactor = _sFactor;
        }

        /// <summary>
        /// The shorter overloads default the scale to 1.0 and the unit to an empty string.
        /// </summary>
        public HistoryDataElement(string _tag, HT_Common _protoType, HistoryDataElement.Mask _mask, string _unit)
            : this(_tag, _protoType, _mask, _unit, 1.0)
        {
        }

        public HistoryDataElement(string _tag, HT_Common _protoType, HistoryDataElement.Mask _mask)
            : this(_tag, _protoType, _mask, "", 1.0)
        {
        }
          
        /// <summary>
        /// The string describing the dataelement E.g. "Device Temperature.
        /// </summary>
        public readonly string tag = null;
        /// <summary>
        /// The prototype object which is used to read an represent the data.
        /// Also contains the length in bytes of the data who is parsed with this dataElement
        /// </summary>
        public readonly HT_Common protoType;
        /// <summary>
        /// The mask tells which data is to parse with this dataelement.
        /// A (Actual), A_Min_Max (Actual, Measured Minimum, Measured Maximum), etc.
        /// </summary>
        public readonly Mask mask;
        /// <summary>
        /// The unit of the data e.g. "mA"
        /// </summary>
        public readonly string unit = string.Empty;
        /// <summary>
        /// When all values have to be mutiplied with a common factor to get e.g. mA instead of uA
        /// </summary>
        public readonly double sFactor = 1.0;
              
        /// <summary>
        /// Calculates the length of this dataelement by using 
        /// data from prototype and what value (Act, Min, Max)
        /// is to parse.
        /// </summary>
        /// <returns>Length of the data</returns>
        public ushort getLength()
        {
            // Each selected value adds one prototype length, whatever its order. E.g. a U32 with
            // ALL gives 3 × 4 = 12 bytes, and with MIN_MAX gives 8.
            ushort len = 0;
                  
            // Must test the same flags as parse does, or the length will not match the bytes
            // actually consumed.
            if ((mask & Mask.ACT) != 0)
                len += protoType.getLength();

            if ((mask & Mask.MIN) != 0)
                len += protoType.getLength();

            if ((mask & Mask.MAX) != 0)
                len += protoType.getLength();
            
            return len;
        }
    }
}
