using System;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using System.Collections;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
   #region ProfibusOpenResponse
   /// <summary>
   /// Response of Profibus OpenRequest.
   /// </summary>
   [Serializable]
   public class ProfibusOpenResponseParameters : OpenResponseParameters
   {
      /// <summary>
      /// Type of Profibus access; 0x01 for DPV1, 0x05 for HART over Profibus.
      /// </summary>
      public readonly byte Api;
      /// <summary>
      /// Address of Device on Profibus network; not available if 'Onboard PROFIBUS' board is used.
      /// </summary>
      public readonly byte Address;
      /// <summary>
      /// Error code: (byte)0, (byte)128; one of them required.
      /// </summary>
      public readonly byte[] ErrorCode;
      /// <summary>
      /// Maximum length of a Profibus data unit in bytes; not required if error code is not zero.
      /// </summary>
      public readonly byte MaxLenDataUnit;
      /// <summary>
      /// Detailed error code in clear text; not required if no error occures.
      /// </summary>
      public readonly string ErrorDescription;

      /// <summary>
      /// A null error code is replaced by three zero bytes, so ErrorCode is never null and
      /// OnGetHashData and ToString can use it without checks.
      /// </summary>
      private ProfibusOpenResponseParameters(byte api, byte address, byte[] errorCode, byte maxLenDataUnit)
      {
         Api = api;
         Address = address;
         if (errorCode != null)
         {
            ErrorCode = errorCode;
         }
         else
         {
            // A three byte array keeps the length that DecodeErrorCode expects; other lengths
            // print as "No error".
            ErrorCode = new byte[3];
         }
         MaxLenDataUnit = maxLenDataUnit;
      }

      /// <summary>
      /// Error OpenResponse constructor.
      /// </summary>
      /// <param name="profibusOpen">OpenRequest for init.</param>
      /// <param name="errorCode">byte array with 3 error codes.</param>
      /// <param name="errorDescription">Error description; null if unknown.</param>
      public ProfibusOpenResponseParameters(ProfibusOpenRequestParameters profibusOpen, byte[] errorCode, string errorDescription) 
         : this(profibusOpen.Api, profibusOpen.Address, errorCode, (byte)0) 
      {
         // This description is stored as given, even when null; unlike ProfibusErrorResponse, no
         // text is derived from the error code here.
         ErrorDescription = errorDescription;
      }

      /// <summary>
      /// Successful OpenResponse constructor.
      /// </summary>
      /// <param name="profibusOpen">OpenRequest for init.</param>
      /// <param name="maxLenDataUnit">Maximum length of a Profibus data unit in bytes.</param>
      public ProfibusOpenResponseParameters(ProfibusOpenRequestParameters profibusOpen, byte maxLenDataUnit) 
         : this(profibusOpen.Api, profibusOpen.Address, new byte[3], maxLenDataUnit)
      {
      }

      #region Object
      /// <summary>
      /// Text representation of this service.
      /// </summary>
      /// <returns>String representation of this response.</returns>
      public override string ToString()
      {
         return base.ToString()
            + ": Api: " + Api
            + " Address: " + Address
            + " MaxLenDataUnit: " + MaxLenDataUnit
            + " ErrorCode: " + ProfibusErrorResponse.DecodeErrorCode(ErrorCode);
      }
      #endregion

      #region IHashable
      /// <summary>
      /// Gets the data for the custom hash container.
      /// </summary>
      /// <param name="customHashFields">
      /// CustomHashFields container to put the fields to hash.
      /// Only fields supported by the container are accepted.
      /// </param>      
      protected override void OnGetHashData(ArrayList customHashFields)
      {
         // The base fields go in first; the order of the added fields is part of the hash data, so
         // reordering them changes the result.
         base.OnGetHashData(customHashFields);
         customHashFields.Add(Api);
         customHashFields.Add(Address);
         // All three error bytes are added one by one, so two responses that differ only in the
         // error code hash differently.
         customHashFields.AddRange(ErrorCode);
         customHashFields.Add(MaxLenDataUnit);
      }
      #endregion
   }
   #endregion

   #region ProfibusOpenRequest
   /// <summary>
   /// Request to open a PROFIBUS channel.
   /// This is a static access to a specific device; no scanning available.
   /// </summary>
   [Serializable]
   public class ProfibusOpenRequestParameters : OpenRequestParameters
   {
      /// <summary>
      /// Type of Profibus access; 0x01 for DPV1, 0x05 for HART over Profibus.
      /// </summary>
      public readonly byte Api;

      /// <summary>
      /// Address of Device on Profibus network; not available if 'Onboard PROFIBUS' board is used.
      /// </summary>
      public readonly byte Address;

      /// <summary>
      /// Send timeout in milliseconds; zero for polling (non-blocking) access.
      /// </summary>
      public readonly uint SendTimeoutMs;

      /// <summary>
      /// Initializes a new instance of the OpenRequestParameters class.
      /// </summary>
      /// <param name="channel">Communication port name without leading/trailing slashes (e.g. pb1 for Profibus hardware).</param>
      /// <param name="api">Type of Profibus access; 0x01 for DPV1, 0x05 for HART over Profibus.</param>
      /// <param name="address">Address of Device on Profibus network; not available if 'Onboard PROFIBUS' board is used.</param>      
      /// <param name="sendTimeoutMs">Send timeout in milliseconds; zero for polling (non-blocking) access (default = 5000ms)</param>
      public ProfibusOpenRequestParameters(string channel, byte api, byte address, uint sendTimeoutMs = 5000) 
         : base(channel)
      {
         // The default timeout of 5000 ms applies when the argument is left out; 0 selects polling
         // access.
         Api = api;
         Address = address;
         SendTimeoutMs = sendTimeoutMs;
      }

      #region Object
      /// <summary>
      /// Text representation of this service.
      /// </summary>
      /// <returns>String representation of this request.</returns>
      public override string ToString()
      {
         return base.ToString()
            + " Api: " + Api
            + " Address: " + Address;
      }
      #endregion

      #region IHashable
      /// <summary>
      /// Gets the data for the custom hash container.
      /// </summary>
      /// <param name="customHashFields">
      /// CustomHashFields container to put the fields to hash.
      /// Only fields supported by the container are accepted.
      /// </param>      
      protected override void OnGetHashData(ArrayList customHashFields)
      {
         // SendTimeoutMs is not part of the hash data, so requests that differ only in timeout
         // produce the same hash.
         base.OnGetHashData(customHashFields);
         customHashFields.Add(Api);
         customHashFields.Add(Address);
      }
      #endregion
   }
   #endregion

   #region ProfibusErrorResponse
   /// <summary>
   /// State evluation per PROFIBUS request sent.
   /// This response is only sent if an error occures.
   /// </summary>
   [Serializable]
   public class ProfibusErrorResponse : ProfibusResponse
   {
      #region static
      ///<summary>
      /// Error code 1.
      ///</summary>
      public enum EProfibusErrorCode1 : byte
      {
         ///<summary>
         ///Error during read.
         ///</summary>
         Application_ReadError = 0xA0,
         ///<summary>
         ///Error writing.
         ///</summary>
         Application_WriteError = 0xA1,
         ///<summary>
         ///Module failure
         ///</summary>
         Application_ModuleFailure = 0xA2,
         ///<summary>
         ///Version conflict
         ///</summary>
         Application_VersionConflict = 0xA3,
         ///<summary>
         ///Feature not supported
         ///</summary>
         Application_FeatureNotSupported = 0xA9,
         ///<summary>
         ///Invalid index
         ///</summary>
         Access_InvalidIndex = 0xB0,
         ///<summary>
         ///Write length error
         ///</summary>
         Access_WriteLength = 0xB1,
         ///<summary>
         ///Invalid slot
         ///</summary>
         Access_InvalidSlot = 0xB2,
         ///<summary>
         ///Read constraint conflict
         ///</summary>
         Resource_ReadConstraintConflict = 0xC0,
         ///<summary>
         ///Write constraint conflict
         ///</summary>
         Resource_WriteConstraintConflict = 0xC1,
         ///<summary>
         ///Resouce is busy
         ///</summary>
         Resource_ResourceBusy = 0xC2,
         ///<summary>
         ///Resource unavailable
         ///</summary>
         Resource_ResourceUnavailable = 0xC3,
         ///<summary>
         ///Version conflict
         ///</summary>
         Resource_VersionConflict = 0xC8
      }

      ///<summary>
      /// Error code decode.
      ///</summary>
      public enum EProfibusErrorDecode : byte
      {
         ///<summary>
         ///DPV1
         ///</summary>
         DPV1 = 0x80,
         ///<summary>
         ///FMS
         ///</summary>
         FMS = 0xFE,
         ///<summary>
         ///HART
         ///</summary>
         HART = 0xFF
      }
      #endregion

      ///<summary>
      /// Error code: byte array (3). Not required if no error occured -> stack uses null array.
      ///</summary>
      public readonly byte ErrorDecode;

      ///<summary>
      /// Error code: byte array (3). Not required if no error occured -> stack uses null array.
      ///</summary>
      public readonly byte ErrorCode1;

      ///<summary>
      /// Error code: byte array (3). Not required if no error occured -> stack uses null array.
      ///</summary>
      public readonly byte ErrorCode2;
      
      /// <summary>
      /// Detailed error code in clear text; null if unknown.
      /// </summary>
      public readonly string Description;

      #region object management
      /// <summary>
      /// Initializes initializes a new instance of the CoDIA.ProtocolSpecific.CommunicationService.ProfibusErrorResponse class.
      /// </summary>
      /// <param name="relatedRequest">The corresponding request object.</param>
      /// <param name="description">Detailed error code in clear text; null if unknown.</param>
      public ProfibusErrorResponse(ProfibusRequest relatedRequest, byte[] errorCode, string description)
         : this(relatedRequest.Reference, relatedRequest.Slot, relatedRequest.Index, errorCode != null ? errorCode[0] : (byte)0, errorCode != null ? errorCode[1] : (byte)0, errorCode != null ? errorCode[2] : (byte)0, description)
      { }

      /// <summary>
      /// Initializes initializes a new instance of the CoDIA.ProtocolSpecific.CommunicationService.ProfibusErrorResponse class.
      /// </summary>
      /// <param name="code1">Error code 1.</param>
      /// <param name="description">Detailed error code in clear text; null if unknown.</param>
      public ProfibusErrorResponse(ProfibusRequest relatedRequest, EProfibusErrorCode1 code1, string description)
         : this(relatedRequest, (byte)EProfibusErrorDecode.DPV1, (byte)code1, (byte)0, description)
      { }

      /// <summary>
      /// Initializes initializes a new instance of the CoDIA.ProtocolSpecific.CommunicationService.ProfibusErrorResponse class.
      /// </summary>
      /// <param name="decode">Mostly 0x80 for PROFIBUS-DP/DPV1.</param>
      /// <param name="code1">Error code 1.</param>
      /// <param name="code2">Error code 2.</param>
      /// <param name="description">Detailed error code in clear text; null if unknown.</param>
      public ProfibusErrorResponse(ProfibusRequest relatedRequest, byte decode, byte code1, byte code2, string description)
         : this(relatedRequest.Reference, relatedRequest.Slot, relatedRequest.Index, decode, code1, code2, description)
      { }
      
      /// <summary>
      /// Initializes initializes a new instance of the CoDIA.ProtocolSpecific.CommunicationService.ProfibusErrorResponse class.
      /// </summary>
      /// <param name="reference">The HashCodeAndLenghtChecksum of the corresponding request.</param>
      /// <param name="slot">The slot of the corresponding request.</param>
      /// <param name="index">The index of the corresponding request.</param>
      /// <param name="code">Error code byte array[3] (16 byte string in HEX).</param>
      /// <param name="description">Detailed error code in clear text; null if unknown.</param>
      public ProfibusErrorResponse(uint reference, byte slot, byte index, byte[] errorCode, string description)
         : this(reference, slot, index, errorCode != null ? errorCode[0] : (byte)0, errorCode != null ? errorCode[1] : (byte)0, errorCode != null ? errorCode[2] : (byte)0, description)
      { }

      /// <summary>
      /// Initializes initializes a new instance of the CoDIA.ProtocolSpecific.CommunicationService.ProfibusErrorResponse class.
      /// </summary>
      /// <param name="reference">The HashCodeAndLenghtChecksum of the corresponding request.</param>
      /// <param name="slot">The slot of the corresponding request.</param>
      /// <param name="index">The index of the corresponding request.</param>
      /// <param name="decode">Mostly 0x80 for PROFIBUS-DP/DPV1.</param>
      /// <param name="code1">Error code 1.</param>
      /// <param name="code2">Error code 2.</param>
      /// <param name="description">Detailed error code in clear text; null if unknown.</param>
      public ProfibusErrorResponse(uint reference, byte slot, byte index,
         byte decode, byte code1, byte code2,
         string description)
         : base(reference, slot, index)
      {
         // The stored codes are kept exactly as given even when none of them is a known value;
         // only the description interprets them.
         ErrorDecode       = decode;
         ErrorCode1        = code1;
         ErrorCode2        = code2;
         // A null or empty description is replaced by decoded text, so Description is never empty
         // afterwards.
         if (string.IsNullOrEmpty(description))
         {
            Description = DecodeErrorCode(decode, code1, code2);
         }
         else
         {
            Description = description;
         }
      }

      /// <summary>
      /// Creates the byte-array of error codes.
      /// </summary>
      /// <param name="errorCode1">Required error code 1.</param>
      /// <returns>Error code byte array with required values set and the rest of the array explicitely set to zero.</returns>
      public static byte[] CreateErrorCodeArray(EProfibusErrorCode1 errorCode1)
      {
         // The third byte stays 0, for example A9 gives the array { 0x80, 0xA9, 0x00 }.
         byte[] errorCode = new byte[3];
         errorCode[0] = (byte)EProfibusErrorDecode.DPV1;
         errorCode[1] = (byte)errorCode1;
         return errorCode;
      }

      /// <summary>
      /// Creates the byte-array of error codes.
      /// </summary>
      /// <param name="errorCode1">Required error code 1.</param>
      /// <returns>Error code byte array with required values set and the rest of the array explicitely set to zero.</returns>
      public static byte[] CreateErrorCodeArray(byte decode, byte errorCode1, byte errorCode2)
      {
         byte[] errorCode = new byte[3];
         errorCode[0] = decode;
         errorCode[1] = errorCode1;
         errorCode[2] = errorCode2;
         return errorCode;
      }

      /// <summary>
      /// Gets the error code as a three-byte array.
      /// </summary>
      public byte[] ErrorCodeAsByteArray
      {
         get
         {
            // A new array is built on each read, so callers cannot change the stored codes through
            // it.
            byte[] value = new byte[3];
            value[0] = ErrorDecode;
            value[1] = ErrorCode1;
            value[2] = ErrorCode2;
            return value;
         }
      }

      /// <summary>
      /// Converts a 3 byte error code in clear text.
      /// </summary>
      /// <param name="code">Error code as byte array.</param>
      /// <returns>Error code in clear text.</returns>
      public static string DecodeErrorCode(byte[] code)
      {
         // A null array or a length other than three is treated as no error instead of throwing.
         if (code != null && code.Length == 3)
         {
            return DecodeErrorCode(code[0], code[1], code[2]);
         }
         return "No error";
      }

      /// <summary>
      /// Converts a 3 byte error code in clear text.
      /// </summary>
      /// <param name="decode">Error decode.</param>
      /// <param name="code1">Error code 1.</param>
      /// <param name="code2">Error code 2 (manufacturer specific).</param>
      /// <returns>Error code in clear text.</returns>
      public static string DecodeErrorCode(byte decode, byte code1, byte code2)
      {
         string err = string.Empty;
         // Only DPV1 is named; FMS and HART fall into the default branch and print as numbers.
         switch (decode)
         {
         case (byte)EProfibusErrorDecode.DPV1:
            err += "Decode: PROFIBUS DP/DPV1";
            break;
         default:
            // The number is printed in decimal, for example 0xFE shows as "other (254)".
            err += "Decode: other (" + decode + ")";
            break;
         }
         // Code 1 is only interpreted under DPV1; for other decodes only the decode byte and code
         // 2 are printed.
         if (decode == (byte)EProfibusErrorDecode.DPV1)
         {
            switch (code1)
            {
            case (byte)EProfibusErrorCode1.Application_ReadError:
               err += " Code: Application - Read error";
               break;
            case (byte)EProfibusErrorCode1.Application_WriteError:
               err += " Code: Application - Write error";
               break;
            case (byte)EProfibusErrorCode1.Application_ModuleFailure:
               err += " Code: Application - Module failure";
               break;
            case (byte)EProfibusErrorCode1.Application_VersionConflict:
               err += " Code: Application - Version conflict";
               break;
            case (byte)EProfibusErrorCode1.Application_FeatureNotSupported:
               err += " Code: Application - Feature not supported";
               break;
            case (byte)EProfibusErrorCode1.Access_InvalidIndex:
               err += " Code: Access - Invalid index";
               break;
            case (byte)EProfibusErrorCode1.Access_WriteLength:
               err += " Code: Access - Write length error";
               break;
            case (byte)EProfibusErrorCode1.Access_InvalidSlot:
               err += " Code: Access - Invalid slot";
               break;
            // Codes 0xB3 to 0xB9 are decoded here although EProfibusErrorCode1 has no members for
            // them.
            case 0xB3:
               err += " Code: Access - Type conflict";
               break;
            case 0xB4:
               err += " Code: Access - Invalid area";
               break;
            case 0xB5:
               err += " Code: Access - State conflict";
               break;
            case 0xB6:
               err += " Code: Access - Access denied";
               break;
            case 0xB7:
               err += " Code: Access - Invalid range";
               break;
            case 0xB8:
               err += " Code: Access - Invalid parameter";
               break;
            case 0xB9:
               err += " Code: Access - Invalid type";
               break;
            case (byte)EProfibusErrorCode1.Resource_ReadConstraintConflict:
               err += " Code: Resource - Read constraint conflict";
               break;
            case (byte)EProfibusErrorCode1.Resource_WriteConstraintConflict:
               err += " Code: Resource - Write constraint conflict";
               break;
            case (byte)EProfibusErrorCode1.Resource_ResourceBusy:
               err += " Code: Resource - Resource busy";
               break;
            case (byte)EProfibusErrorCode1.Resource_ResourceUnavailable:
               err += " Code: Resource - Resource unavailable";
               break;
            case (byte)EProfibusErrorCode1.Resource_VersionConflict:
               err += " Code: Resource - Version conflict";
               break;
            default:
               // Unknown codes are printed in decimal, so 0xA4 shows as "other (164)".
               err += " Code: other (" + code1 + ")";
               break;
            }
         }
         // Code 2 is always appended, even when it is 0, and is printed in decimal.
         err += " Manufacturer specific info: " + code2;
         return err;
      }

      /// <summary>
      /// Text representation of this service.
      /// </summary>
      /// <returns>String representation of this response.</returns>
      public override string ToString()
      {
         return base.ToString() + " ErrorCode: " + DecodeErrorCode(ErrorDecode, ErrorCode1, ErrorCode2);
      }
      #endregion

      #region IHashable
      /// <summary>
      /// Gets the data for the custom hash container.
      /// </summary>
      /// <param name="customHashFields">
      /// CustomHashFields container to put the fields to hash.
      /// Only fields supported by the container are accepted.
      /// </param>      
      protected override void OnGetHashData(ArrayList customHashFields)
      {
         // The hash holds the three codes but not Description, so two errors that differ only in
         // their text hash the same.
         base.OnGetHashData(customHashFields);
         customHashFields.Add(ErrorDecode);
         customHashFields.Add(ErrorCode1);
         customHashFields.Add(ErrorCode2);
      }
      #endregion
   }
   #endregion
}
