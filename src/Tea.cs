/*
 * Encrypts one 8-byte block by running 32 rounds that mix two 32-bit halves with the four words of
 * the static KEY array. The halves are read through Trident.ByteShift, and the result is written
 * most significant byte first.
 */
using System;

namespace XRC_9000_Launcher
{
    public class Tea
    {
        private static uint DELTA = 0x511533E9;

        /// <summary>
        /// Public and static, so every Tea instance shares it, and a change affects each later
        /// Encrypt call.
        /// </summary>
        public static uint[] KEY = new uint[] 
        { 
            0x00000000, 0x00000000,
            0x00000000, 0x00000000
        };

        /// <summary>
        /// Only the first 8 bytes of clear are read; an array shorter than 8 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Byte[] Encrypt(Byte[] clear)
        {
            uint[] temp = new uint[2];
            Byte[] final_encrypt = new Byte[8];
            Byte[] left_half = new Byte[4];
            Byte[] right_half = new Byte[4];

            uint y, z, sum = 0;
            uint k0 = KEY[0], k1 = KEY[1], k2 = KEY[2], k3 = KEY[3];
            Int32 i;

            for (i = 0; i < 4; i++)
            {
                left_half[i] = clear[i];
            }

            for (i = 0; i < 4; i++)
            {
                right_half[i] = clear[i + 4];
            }

            y = Trident.ByteShift.GetUIntFromBuff(left_half, 0, Trident.ProcType.Backwards);
            z = Trident.ByteShift.GetUIntFromBuff(right_half, 0, Trident.ProcType.Backwards);

            for (i = 0; i < 32; i++)
            {
                sum += DELTA;
                // Because + binds tighter than ^ in C#, this is ((z << 4) + k0) ^ (z + sum) ^ ((z
                // >> 5) + k1); uint overflow wraps in the default unchecked context.
                y += (z << 4) + k0 ^ z + sum ^ (z >> 5) + k1;
                z += (y << 4) + k2 ^ y + sum ^ (y >> 5) + k3;
            }

            temp[0] = y;
            temp[1] = z;

            for (Int32 j = 0; j < 2; j++)
            {
                for (Int32 l = 0, k = 24; l < 4; l++, k -= 8)
                {
                    // Shifts k of 24, 16, 8 and 0 turn y = 0x11223344 into bytes 11 22 33 44 at
                    // positions 0 to 3.
                    final_encrypt[l + (j * 4)] = (Byte)((temp[j] & ((UInt32)0xff << k)) >> k);
                }
            }

            return final_encrypt;
        }
    }
}
