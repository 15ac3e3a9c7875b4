/*
 * Turns signed protocol error codes into their constant names as text. Two extra negative codes
 * are checked before the code falls back to the inherited FF conversion.
 */
using PrireLin.Services.ProtocolSpecific.FF;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
    public abstract class AlvatecFFErrorCodes : FFErrorCodes
    {
        /// <summary>
        /// Handles the two ALVATEC-specific negative codes and hands every other code to the FF
        /// mapping.
        /// </summary>
        public static string AlvatecPFErrorCodeToString(sbyte errorCode)
        {
            switch (errorCode)
            {
                case (sbyte)EAlvatecPFErrors.E_ALVATEC_HESSIAN_FUNCTION_UNKNOWN:
                    return "E_ALVATEC_HESSIAN_FUNCTION_UNKNOWN";
                case (sbyte)EAlvatecPFErrors.E_ALVATEC_COMM_ERROR:
                    return "E_ALVATEC_COMM_ERROR";
                    
            }
            return FFErrorCodes.PFErrorCodeToString(errorCode);
        }

        /// <summary>
        /// Only -2 and -1 are named here. The switch compares them as sbyte, so any other value,
        /// including other negative values, goes to the base mapping.
        /// </summary>
        public enum EAlvatecPFErrors : sbyte
        {
            E_ALVATEC_HESSIAN_FUNCTION_UNKNOWN = -2,
            E_ALVATEC_COMM_ERROR = -1,
        }
    }
}
