/*
 * Records a failed Profinet request as a three-byte error code (decode, code 1, code 2) plus
 * descriptive text. When no description is given, the constructor builds one from the enum names
 * of the decode and first code, or from their numbers if either is undefined. The second code
 * never appears in that text. All three bytes feed OnGetHashData and can be read back as an array
 * in the same order.
 */
using System;
using System.Collections;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    /// <summary>
    /// This class represents an error response message from the external communication device in the 
    /// Profinet application.
    /// </summary>
    [Serializable]
    public sealed class ProfinetErrorResponse : ProfinetResponse
    {
        public readonly byte ErrorDecode;
        public readonly byte ErrorCode1;
        public readonly byte ErrorCode2;
        public readonly string Description;

        public ProfinetErrorResponse(ProfinetRequest relatedRequest, 
            byte errorDecode, byte errorCode1, byte errorCode2, string description)
            : base(relatedRequest)
        {
            ErrorDecode = errorDecode;
            ErrorCode1 = errorCode1;
            ErrorCode2 = errorCode2;

            if (String.IsNullOrEmpty(description))
            {
                // Both values must be named enum members for names to be used. If, for example,
                // only errorDecode is defined, both parts fall back to numbers.
                if (Enum.IsDefined(typeof(EPnioErrorDecode), errorDecode) &&
                    Enum.IsDefined(typeof(EPnioErrorCode1), errorCode1))
                {
                    Description = "Decode: " + ((EPnioErrorDecode)errorDecode) +
                         " Error1: " + ((EPnioErrorCode1)errorCode1);
                }
                else
                {
                    // Numeric fallback: decode 0x81 and code 1 0x40 give "Decode: 129 Error1: 64".
                    Description = "Decode: " + errorDecode +
                        " Error1: " + errorCode1;
                }
                
            }
            else
            {
                // A caller-supplied description is kept verbatim and replaces the generated text.
                Description = description;
            }
        }

        /// <summary>
        /// Takes the code from bytes 0, 1 and 2 of the array. Extra bytes are ignored, and an array
        /// shorter than three throws IndexOutOfRangeException.
        /// </summary>
        public ProfinetErrorResponse(ProfinetRequest relatedRequest, byte[] errorCode, string description = null)
            : this(relatedRequest, errorCode[0], errorCode[1], errorCode[2], description)
        {
            
        }

        /// <summary>
        /// Builds a new array on each access, in the same order the array constructor expects, so
        /// callers may modify it without affecting this response.
        /// </summary>
        public byte[] ErrorCodeAsByteArray
        {
            get
            {
                var result = new byte[3];

                result[0] = ErrorDecode;
                result[1] = ErrorCode1;
                result[2] = ErrorCode2;

                return result;
            }
        }

        public override string ToString()
        {
            // Besides the description, only ErrorCode1 is printed as a number; ErrorDecode and
            // ErrorCode2 are left out.
            return base.ToString() +
                " ErrorCode: " + ErrorCode1 + 
                " Description: " + Description;
        }

        /// <summary>
        /// All three code bytes are added after the base fields, so responses that differ only in
        /// ErrorCode2 still produce different hash data.
        /// </summary>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);

            customHashFields.Add(ErrorDecode);
            customHashFields.Add(ErrorCode1);
            customHashFields.Add(ErrorCode2);
        }
    }
}
