/*
 * Builds 257 frames from one 128-byte block and checks the layout of each one: a 0x01 header, a
 * block number, its inverse (255 minus the number), the 128 data bytes and a one-byte sum, 132
 * bytes in all.
 */
using System.Linq;
using Xunit;

namespace ObtaTor.Tests
{
    public class PacketTests
    {
        [Fact]
        public void PacketFramesBlockWithNumberInverseAndChecksumAndNumbersWrap()
        {
            byte[] block = Enumerable.Range(0, 128).Select(i => (byte)(i * 3)).ToArray();
            byte[][] frames = Enumerable.Range(0, 257).Select(_ => new Packet(block).GetPacket()).ToArray();

            for (int i = 0; i < frames.Length; i++)
            {
                byte[] frame = frames[i];
                Assert.Equal(132, frame.Length);
                Assert.Equal(0x01, frame[0]);
                // Numbers carry on across separate Packet instances from whatever the first frame
                // got; the last frame, i = 256, has the first frame's number again, because the
                // byte cast drops the 256.
                Assert.Equal((byte)(frames[0][1] + i), frame[1]);
                Assert.Equal(255 - frame[1], frame[2]);
                Assert.Equal(block, frame.Skip(3).Take(128));
                // The checksum is the sum of the data bytes modulo 256.
                Assert.Equal((byte)block.Sum(b => b), frame[131]);
            }
        }
    }
}
