using System;

namespace NSNetwork
{
    /// <summary>
    /// Packet header of NetworkConst. Connector builds a frame as command, 2-byte length, payload and 3
    /// spare bytes (length + 6 in all); on the wire the frame is command, length, sequence number
    /// (NUMBER_PACKET_OFFSET), 2-byte checksum (CHECKSUM_OFFSET1/2), then the payload at PACK_HEADER_LEN.
    /// Encrypt turns the first form into the second, Decrypt checks the header and turns it back, so
    /// the payload is read at PACK_CMDSIZE_LEN either way.
    /// </summary>
    public class CommonFunction
    {
        /// <summary>
        /// Writes the header into the frame that starts at offset: the payload moves behind the
        /// header, then the sequence number and the checksum are set.
        /// </summary>
        public static void Encrypt(ref byte[] data, int offset, byte seq)
        {
            int length = BitConverter.ToUInt16(data, offset + NetworkConst.CMD_LEN);
            Array.Copy(data, offset + NetworkConst.PACK_CMDSIZE_LEN, data, offset + NetworkConst.PACK_HEADER_LEN, length);
            data[offset + NetworkConst.NUMBER_PACKET_OFFSET] = seq;
            ushort checksum = Checksum(data, offset, length);
            data[offset + NetworkConst.CHECKSUM_OFFSET1] = (byte)checksum;
            data[offset + NetworkConst.CHECKSUM_OFFSET2] = (byte)(checksum >> 8);
        }

        /// <summary>
        /// ok is true when the frame at the start of data carries the expected sequence number and a
        /// matching checksum; the payload is then moved back to PACK_CMDSIZE_LEN and the bytes behind
        /// it are zeroed. A frame that fails is left as it is.
        /// </summary>
        public static void Decrypt(ref byte[] data, byte seq, ref bool ok)
        {
            int length = BitConverter.ToUInt16(data, NetworkConst.CMD_LEN);
            ushort checksum = (ushort)(data[NetworkConst.CHECKSUM_OFFSET1] | data[NetworkConst.CHECKSUM_OFFSET2] << 8);
            ok = data[NetworkConst.NUMBER_PACKET_OFFSET] == seq && checksum == Checksum(data, 0, length);
            if (!ok)
            {
                return;
            }
            Array.Copy(data, NetworkConst.PACK_HEADER_LEN, data, NetworkConst.PACK_CMDSIZE_LEN, length);
            Array.Clear(data, NetworkConst.PACK_CMDSIZE_LEN + length, NetworkConst.PACK_HEADER_LEN - NetworkConst.PACK_CMDSIZE_LEN);
        }

        /// <summary>
        /// 16-bit sum of every byte of the frame except the two checksum bytes.
        /// </summary>
        private static ushort Checksum(byte[] data, int offset, int length)
        {
            int sum = 0;
            for (int i = 0; i <= NetworkConst.NUMBER_PACKET_OFFSET; i++)
            {
                sum += data[offset + i];
            }
            for (int i = 0; i < length; i++)
            {
                sum += data[offset + NetworkConst.PACK_HEADER_LEN + i];
            }
            return (ushort)sum;
        }
    }
}
