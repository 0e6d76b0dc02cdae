namespace Unity.IO.Compression
{
    using System;

    /// <summary>
    /// Writes bits and bytes into a caller's byte array. Bits go in deflate's order, least
    /// significant bit first, and are held until a whole byte is ready.
    /// </summary>
    internal class OutputBuffer
    {
        private readonly byte[] byteBuffer;
        private int pos;
        private uint bitBuf;
        private int bitCount;

        internal OutputBuffer(byte[] output)
        {
            byteBuffer = output;
        }

        internal int BytesWritten
        {
            get { return pos; }
        }

        internal int FreeBytes
        {
            get { return byteBuffer.Length - pos; }
        }

        /// <summary>
        /// The bytes that the pending bits take once flushed.
        /// </summary>
        internal int BitsInBuffer
        {
            get { return (bitCount + 7) / 8; }
        }

        internal void WriteBits(int n, uint bits)
        {
            bitBuf |= bits << bitCount;
            bitCount += n;
            while (bitCount >= 8)
            {
                WritePendingByte();
            }
        }

        /// <summary>
        /// Writes the pending bits, padded with zeros to a byte boundary.
        /// </summary>
        internal void FlushBits()
        {
            while (bitCount > 0)
            {
                WritePendingByte();
            }
            bitCount = 0;
        }

        internal void WriteUInt16(ushort value)
        {
            byteBuffer[pos++] = (byte)value;
            byteBuffer[pos++] = (byte)(value >> 8);
        }

        internal void WriteBytes(byte[] byteArray, int offset, int count)
        {
            Array.Copy(byteArray, offset, byteBuffer, pos, count);
            pos += count;
        }

        private void WritePendingByte()
        {
            byteBuffer[pos++] = (byte)bitBuf;
            bitBuf >>= 8;
            bitCount -= 8;
        }
    }
}
