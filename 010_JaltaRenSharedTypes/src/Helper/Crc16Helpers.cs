/*
 * Computes a 16-bit CRC with the reflected polynomial 0xA001, a zero start value and no final XOR,
 * the CRC-16/ARC parameters. The constructor builds a 256-entry lookup table once per instance, so
 * each checksum then costs one table step per byte.
 */
using System;

namespace JaltaRen.SharedTypes.Helper
{
    public class Crc16Helpers
    {

        #region Private Fields

        private const ushort polynomial = 0xA001;
        private ushort[] table = new ushort[256];

        #endregion

        #region Constructor

        public Crc16Helpers()
        {
            for (ushort i = 0; i < table.Length; ++i)
            {
                ushort value = 0;
                ushort temp = i;
                for (byte j = 0; j < 8; ++j)
                {
                    // Processes the table index LSB-first: the low bit of the running value XOR
                    // the next input bit decides whether the polynomial is folded in.
                    if (((value ^ temp) & 0x0001) != 0)
                    {
                        value = (ushort)((value >> 1) ^ polynomial);
                    }
                    else
                    {
                        value >>= 1;
                    }
                    temp >>= 1;
                }
                table[i] = value;
            }
        }
         #endregion

        #region Public methods

        public ushort ComputeChecksum(byte[] bytes)
        {
            // An empty array leaves this at zero, so the checksum is 0.
            ushort crc = 0;
            for (int i = 0; i < bytes.Length; ++i)
            {
                // The low CRC byte XOR the data byte selects the table entry, while the high byte
                // shifts down into the low position.
                byte index = (byte)(crc ^ bytes[i]);
                crc = (ushort)((crc >> 8) ^ table[index]);
            }
            return crc;
        }

        public byte[] ComputeChecksumBytes(byte[] bytes)
        {
            ushort crc = ComputeChecksum(bytes);
            // BitConverter follows the host byte order, so on little-endian machines the low CRC
            // byte comes first.
            return BitConverter.GetBytes(crc);
        }

        #endregion
    }
}
