/*
 * Writes one deflate stored (uncompressed) block: a 3-bit header, then padding to a byte boundary,
 * then the 16-bit length and its one's complement, then up to 65531 raw bytes copied from the
 * input, which is advanced by that count. A null input yields an empty block.
 */
namespace Unity.IO.Compression
{
    using System;
    using System.Runtime.CompilerServices;

    internal class CopyEncoder
    {
        private const int PaddingSize = 5;
        private const int MaxUncompressedBlockSize = 65536;

        public CopyEncoder()
        {
        }

        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            int len = 0;

            if (input != null)
            {
                // The length is capped by the input left, by the output room after the 5-byte
                // header reserve, and by the 16-bit length field.
                len = System.Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                if (len > MaxUncompressedBlockSize - PaddingSize)
                {
                    len = MaxUncompressedBlockSize - PaddingSize;
                }
            }
            if (isFinal)
            {
                output.WriteBits(3, 1u);
            }
            else
            {
                output.WriteBits(3, 0u);
            }
            output.FlushBits();
            WriteLenNLen((ushort)len, output);
            if(input != null && len > 0)
            {
                output.WriteBytes(input.Buffer, input.StartIndex, len);
                input.ConsumeBytes(len);
            }
            
        }

        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            output.WriteUInt16(len);
            // NLEN is the bitwise complement of len, so len 5 gives 0xFFFA.
            output.WriteUInt16((ushort)~len);
        }
    }
}
