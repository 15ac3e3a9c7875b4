/*
 * An information chunk fixed to the FileInformation type, with all content handling inherited from
 * InformationChunk.
 */
using PrireLin.Tools.FirmwareFileFramework.Asn1;
using System;

namespace PrireLin.Tools.FirmwareFileFramework
{
  public class FileInformationChunk : InformationChunk
  {
    public const ushort DefaultChunkType = (ushort)FirmwareChunk.ChunkType.FileInformation;

    public FileInformationChunk() : base((ushort)FirmwareChunk.ChunkType.FileInformation)
    {        
    }

    /// <summary>
    /// Called through reflection with the type read from a file or XML; any other type value
    /// throws.
    /// </summary>
    private FileInformationChunk(ushort chunkType)
      : base(chunkType)
    {
      if (chunkType != (ushort)FileInformationChunk.DefaultChunkType)
        throw new ArgumentOutOfRangeException("chunkType", string.Format("Cannot create this chunk with the passed type! (Expected: {0}; Passed {1}", FileInformationChunk.DefaultChunkType, chunkType));
    }
  }
}
