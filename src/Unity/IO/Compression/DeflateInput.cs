namespace Unity.IO.Compression
{
    /// <summary>
    /// The part of a caller's buffer that is still to be encoded.
    /// </summary>
    internal class DeflateInput
    {
        internal byte[] Buffer { get; set; }

        internal int StartIndex { get; set; }

        internal int Count { get; set; }

        internal void ConsumeBytes(int n)
        {
            StartIndex += n;
            Count -= n;
        }
    }
}
