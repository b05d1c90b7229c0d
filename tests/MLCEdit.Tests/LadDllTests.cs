/*
 * Calls LadDllAPI in a fixed order. SyntaxCheck and Run fail while the private key is locked, and
 * SetPrivateKey unlocks them. Bits and registers written during Run read back, and Stop clears
 * them. GenerateILCode writes a one-line IL file next to a path that contains a space and an
 * accented letter.
 */
using System.IO;
using MLCEdit.Tools;
using NUnit.Framework;

namespace MLCEdit.Tests
{
    /// <summary>
    /// Through LadDllAPI into the native stand-in (libladdll.so, mapped by MLCEdit.exe.config).
    /// </summary>
    [TestFixture]
    public class LadDllTests
    {
        [Test]
        public void KeyHandshakeUnlocksAndDeviceMemoryRoundTrips()
        {
            byte[] ladder = new byte[42];          // one empty 40-byte row, then the 00 FE end mark
            ladder[41] = 0xFE;

            int key = LadDllAPI.GetPrivateKey();
            LadDllAPI.SyntaxCheck(ref ladder[0]);
            Assert.AreEqual(1, LadDllAPI.GetErrorCount());
            Assert.AreEqual(2, LadDllAPI.GetSyntaxErrType());   // SyntaxErr.PrivateKeyLocked
            Assert.IsFalse(LadDllAPI.Run(ref ladder[0], ladder.Length));

            // The answer to the key is ((key+7)*key+5)*key+1; for key 2 that is (9*2+5)*2+1 = 47.
            LadDllAPI.SetPrivateKey(((key + 7) * key + 5) * key + 1);
            LadDllAPI.SyntaxCheck(ref ladder[0]);
            Assert.AreEqual(0, LadDllAPI.GetErrorCount());
            // Starting at index 40 hands over only the end mark, so there are no rows to check.
            LadDllAPI.SyntaxCheck(ref ladder[40]);
            Assert.AreEqual(7, LadDllAPI.GetSyntaxErrType());   // SyntaxErr.EmptyLadder

            Assert.IsTrue(LadDllAPI.Run(ref ladder[0], ladder.Length));
            LadDllAPI.PutIBit(12, -1);
            LadDllAPI.PutRegister(5, 1234);
            Assert.AreEqual(-1, LadDllAPI.GetIBit(12));
            Assert.AreEqual(0, LadDllAPI.GetIBit(13));
            Assert.AreEqual(1234, LadDllAPI.GetRegister(5));
            LadDllAPI.Stop();
            Assert.AreEqual(0, LadDllAPI.GetIBit(12));

            string file = Path.Combine(Path.GetTempPath(), "LadDllTests é.lad");
            Assert.AreEqual(1, LadDllAPI.GenerateILCode(file, ref ladder[0]));
            Assert.AreEqual(1, File.ReadAllLines(file + ".il").Length);
            File.Delete(file + ".il");
        }
    }
}
