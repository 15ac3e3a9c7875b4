/*
 * A GenericChunk fixed to chunk type 0x0005.
 */
namespace PrireLin.Tools.FirmwareFileFramework
{
	using System;

  public class GenericDataChunk : GenericChunk
  {
    public const ushort DefaultChunkType = 0x0005;

    public GenericDataChunk()
      : base(DefaultChunkType)
    {
    }

		private GenericDataChunk(ushort chunkType)
			: base(chunkType)
		{
			// The private constructor rejects any chunk type other than 0x0005 with
			// ArgumentOutOfRangeException.
			if (chunkType != DefaultChunkType)
				throw new ArgumentOutOfRangeException("chunkType", string.Format(
					"Cannot create this chunk with the passed type! (Expected: {0}; Passed {1}",
					DefaultChunkType, chunkType));
		}
  }
}
