/*
 * Checks Tea encryption of one 8-byte block against a fixed result under a fixed key.
 */
using Xunit;

namespace XRC_9000_Launcher.Tests
{
    public class TeaTests
    {
        [Fact]
        public void EncryptGivesTheBlockWorkedOutApart()
        {
            uint[] saved = Tea.KEY;
            Tea.KEY = new uint[] { 0x01234567, 0x89ABCDEF, 0xFEDCBA98, 0x76543210 };
            try
            {
                // Expected bytes computed outside the project, with the same 32 rounds.
                Assert.Equal(new byte[] { 0x8C, 0x71, 0x39, 0xDE, 0xF8, 0xDC, 0xF6, 0x51 },
                    new Tea().Encrypt(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }));
            }
            finally
            {
                // Restoring the key in finally keeps the test key from reaching other tests when
                // the assertion fails.
                Tea.KEY = saved;
            }
        }
    }
}
