using System;

namespace Trident
{
    public static class ByteShift
    {
        /// <summary>
        /// Reads the four bytes from offset as a uint; Backwards takes buff[offset + 3] as the
        /// high byte and buff[offset] as the low one.
        /// </summary>
        public static uint GetUIntFromBuff(Byte[] buff, Int32 offset, ProcType procType)
        {
            uint value = 0;

            for (Int32 i = 3; i >= 0; i--)
            {
                value = (value << 8) | buff[offset + i];
            }

            return value;
        }
    }
}
