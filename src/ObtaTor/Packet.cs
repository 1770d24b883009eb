/*
 * Wraps a chunk of bytes in a frame made of a start byte, a sequence number, its inverse, the data
 * and a one-byte checksum. The constructor assigns the number and computes the checksum, and
 * GetPacket only assembles the frame.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;



namespace ObtaTor
{
    public class Packet
    {
        /// <summary>
        /// Shared by all instances, so each new Packet takes the next number; as a byte it wraps
        /// from 255 to 0.
        /// </summary>
        static byte PacketCounter;

        private const byte SOH = 0x01;  // Packet start indicator
        private byte PacketNumber = 0;
        private byte PacketInverse;
        private byte[] data;
        public byte checksum;

        public Packet(byte[] datachunk)
        {
            PacketCounter++;
            PacketNumber = PacketCounter;
            // The number and its inverse always sum to 255, e.g. number 3 gives 252, number 0
            // gives 255.
            PacketInverse = (byte)(255 - PacketCounter);
            data = datachunk;
            CalcCheckSum();
        }

        //Calculate checksum from the data only.
        private void CalcCheckSum()
        {
            int sum = 0;
            foreach (byte b in data)
            {
                sum += b;
            }
            // Keeps the low byte of the sum, e.g. bytes 200 and 100 give 300, stored as 44.
            checksum = (byte)(sum % 256);
        }

        public byte[] GetPacket()
        {
            var frame = new List<byte>();
            frame.Add(SOH);
            frame.Add(PacketNumber);
            frame.Add(PacketInverse);
            frame.AddRange(data);
            frame.Add(checksum);
            return frame.ToArray();
        }
    }
}
