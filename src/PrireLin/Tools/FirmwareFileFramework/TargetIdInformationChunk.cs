/*
 * An information chunk fixed to the TargetIdInformation type, registered in FirmwareChunk's static
 * constructor, with payload handling inherited from InformationChunk.
 */
using PrireLin.Tools.FirmwareFileFramework.Asn1;
using System;

namespace PrireLin.Tools.FirmwareFileFramework
{
  /// <summary>
  /// Holds target informations with which ECU-ID, HW-ID etc.
  /// </summary>
  public class TargetIdInformationChunk : InformationChunk
  {
    public const ushort DefaultChunkType = (ushort)FirmwareChunk.ChunkType.TargetIdInformation;

    public TargetIdInformationChunk() : base((ushort)FirmwareChunk.ChunkType.TargetIdInformation)
    {        
    }

    /// <summary>
    /// Reached through reflection when a file or XML names this type; a mismatching type throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private TargetIdInformationChunk(ushort chunkType)
      : base(chunkType)
    {
      if (chunkType != (ushort)TargetIdInformationChunk.DefaultChunkType)
        throw new ArgumentOutOfRangeException("chunkType", string.Format("Cannot create this chunk with the passed type! (Expected: {0}; Passed {1}", TargetIdInformationChunk.DefaultChunkType, chunkType));
    }
  }
}
