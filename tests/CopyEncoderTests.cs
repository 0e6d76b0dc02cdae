/*
 * Encodes bytes with CopyEncoder into an OutputBuffer and checks the output with the framework's
 * DeflateStream. Each block written is a stored block: a header byte, a 2-byte length, its
 * complement, then the raw bytes.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using Unity.IO.Compression;
using Xunit;

public class CopyEncoderTests
{
    private static byte[] Inflate(byte[] deflated, int length)
    {
        // DeflateStream reads raw deflate with no zlib header. Only the first length bytes count,
        // so unused zeros at the end of the array are never read.
        using (DeflateStream stream = new DeflateStream(new MemoryStream(deflated, 0, length), CompressionMode.Decompress))
        {
            MemoryStream inflated = new MemoryStream();
            stream.CopyTo(inflated);
            return inflated.ToArray();
        }
    }

    [Fact]
    public void FinalBlockInflatesBackToTheText()
    {
        byte[] text = Encoding.ASCII.GetBytes("stored, not squeezed");
        byte[] output = new byte[64];
        OutputBuffer buffer = new OutputBuffer(output);
        new CopyEncoder().GetBlock(new DeflateInput { Buffer = text, Count = text.Length }, buffer, true);
        Assert.Equal(text, Inflate(output, buffer.BytesWritten));
    }

    [Fact]
    public void LongInputIsSplitAtTheLargestStoredBlock()
    {
        byte[] data = new byte[70000];
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = (byte)(i * 7);
        }
        byte[] output = new byte[data.Length + 20];
        OutputBuffer buffer = new OutputBuffer(output);
        DeflateInput input = new DeflateInput { Buffer = data, Count = data.Length };
        CopyEncoder encoder = new CopyEncoder();

        encoder.GetBlock(input, buffer, false);
        Assert.Equal(65531, input.StartIndex);
        // 65531 data bytes plus 5 header bytes (one for the 3 header bits, then LEN and NLEN) fill
        // 65536.
        Assert.Equal(65536, buffer.BytesWritten);

        // The 4469 bytes left go in a final block. The output array has 20 bytes of spare room,
        // enough for both blocks' headers.
        encoder.GetBlock(input, buffer, true);
        Assert.Equal(0, input.Count);
        Assert.Equal(data, Inflate(output, buffer.BytesWritten));
    }

    [Fact]
    public void BlockIsCappedToTheRoomLeft()
    {
        OutputBuffer buffer = new OutputBuffer(new byte[20]);
        // Six bits left pending by an earlier block take a byte of the room once flushed.
        buffer.WriteBits(6, 0u);
        DeflateInput input = new DeflateInput { Buffer = new byte[100], Count = 100 };
        new CopyEncoder().GetBlock(input, buffer, false);
        Assert.Equal(20, buffer.BytesWritten);
        // 6 pending bits plus 3 header bits make 9, which flush to 2 bytes. With LEN and NLEN that
        // is 6 bytes of overhead, leaving 14 of the 20 for data, so 100 - 14 = 86 remain.
        Assert.Equal(86, input.Count);
    }

    [Fact]
    public void NullInputWritesAnEmptyFinalBlock()
    {
        byte[] output = new byte[8];
        OutputBuffer buffer = new OutputBuffer(output);
        new CopyEncoder().GetBlock(null, buffer, true);
        // 0x01 sets the final flag with stored type 00, LEN is 0 and NLEN is its complement,
        // 0xFFFF.
        Assert.Equal(new byte[] { 0x01, 0x00, 0x00, 0xFF, 0xFF }, output[..buffer.BytesWritten]);
    }
}
