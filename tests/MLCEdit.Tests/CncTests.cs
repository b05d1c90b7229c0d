/*
 * Runs DipoleAPI's settings, connect, download, upload and PLC reload against the controller stub,
 * whose disk is a fresh temp folder per test holding a three-byte live cnc.lad. SetUp aims
 * MLCEDIT_CNC_ROOT at that folder and saves the loopback IP with the other settings, and TearDown
 * restores the variable and deletes the folder. Transfers end on a worker thread, so Transfer
 * waits for the OnTransferFinished message before a test checks any file.
 */
using System;
using System.IO;
using System.Resources;
using System.Threading;
using MLCEdit.Dipole;
using MLCEdit.Tools;
using NUnit.Framework;

namespace MLCEdit.Tests
{
    /// <summary>
    /// The CNC menu through DipoleAPI, against the controller stand-in (a temp folder named by
    /// MLCEDIT_CNC_ROOT). RetryMax is 0, so a missing controller fails without the retry box.
    /// </summary>
    [TestFixture]
    public class CncTests
    {
        /// <summary>
        /// MLCEDIT_CNC_ROOT as it was before the test, possibly null; TearDown sets it back so no
        /// test leaves its own folder as the root.
        /// </summary>
        private string m_OldRoot;
        private string m_Root;

        [OneTimeSetUp]
        public void InitOnce()
        {
            // As mainForm's constructor does: the retry path reads its texts from here.
            mainForm.ResourcesManager = new ResourceManager("MLCEdit.Resources.SystemString", typeof(mainForm).Assembly);
            DipoleAPI.Init();
        }

        [SetUp]
        public void SetUp()
        {
            m_OldRoot = Environment.GetEnvironmentVariable("MLCEDIT_CNC_ROOT");
            // The GUID gives each test a folder of its own, so files left by an earlier test or
            // run cannot be taken for the controller's.
            m_Root = Path.Combine(Path.GetTempPath(), "CncTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(m_Root, "DiskC/OpenCNC/Ladder"));
            File.WriteAllBytes(Path.Combine(m_Root, "DiskC/OpenCNC/Ladder/cnc.lad"), new byte[] { 1, 2, 3 });
            Environment.SetEnvironmentVariable("MLCEDIT_CNC_ROOT", m_Root);
            Save("127.0.0.1", "0");
        }

        [TearDown]
        public void TearDown()
        {
            Environment.SetEnvironmentVariable("MLCEDIT_CNC_ROOT", m_OldRoot);
            if (Directory.Exists(m_Root))
                Directory.Delete(m_Root, true);
        }

        [Test]
        public void SettingsAreSavedInANewFileAndRefuseAnIpOver255()
        {
            // Directory.Delete throws when the folder is missing, so this test needs the Dipole
            // folder beside the test assembly to exist when it starts.
            Directory.Delete(Path.Combine(TestContext.CurrentContext.TestDirectory, "Dipole"), true);
            Assert.IsTrue(Save("127.0.0.1", "2"));
            string ip = "", retry = "", err = "";
            Assert.IsTrue(DipoleAPI.GetSettingValueByName("ServerIP", ref ip) && DipoleAPI.GetSettingValueByName("RetryMax", ref retry));
            Assert.AreEqual(new[] { "127.0.0.1", "2" }, new[] { ip, retry });

            // 300 is over 255, so the set is refused, err holds the rejected text and the stored
            // IP stays 127.0.0.1.
            Assert.IsFalse(DipoleAPI.SetSettingValueByName(new[] { "ServerIP" }, new[] { "300.1.1.1" }, ref err));
            Assert.AreEqual("300.1.1.1", err);
            DipoleAPI.GetSettingValueByName("ServerIP", ref ip);
            Assert.AreEqual("127.0.0.1", ip);
        }

        [Test]
        public void ConnectTestReportsSuccessMalformedIpAndMissingController()
        {
            string msg = "";
            Assert.IsTrue(DipoleAPI.Connect(ref msg));
            Assert.AreEqual("TCPMsg_ConnectSuccess", msg);
            DipoleAPI.Disconnect();

            Assert.IsFalse(DipoleAPI.Connect("300.1.1.1", ref msg));
            Assert.AreEqual("Edit_ExpressError", msg);

            // Without the root folder the stub's Connect finds no controller and returns false.
            Directory.Delete(m_Root, true);
            for (int i = 0; i < 2; i++)     // the second run once found the retry box cleared
            {
                Assert.IsFalse(DipoleAPI.Connect(ref msg));
                Assert.AreEqual("TCPError_ConnectFail", msg);
            }
        }

        [Test]
        public void ReadFromCncDownloadsTheControllerLadder()
        {
            string local = Path.Combine(m_Root, "read.lad");
            Assert.AreEqual("TCPMsg_DownloadSuccess", Transfer(delegate (ref string err) { return DipoleAPI.DownloadFromCNC(local, ref err); }));
            CollectionAssert.AreEqual(new byte[] { 1, 2, 3 }, File.ReadAllBytes(local));
        }

        [Test]
        public void WriteToCncInstallsTheLadderOverTheLiveOne()
        {
            string local = Path.Combine(m_Root, "edit.lad");
            File.WriteAllBytes(local, new byte[] { 4, 5 });
            Assert.AreEqual("TCPMsg_UploadSuccess", Transfer(delegate (ref string err) { return DipoleAPI.UploadToCNC(local, ref err); }));
            CollectionAssert.AreEqual(new byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(m_Root, "DiskC/OpenCNC/Ladder/cnc.lad")));
            Assert.IsFalse(File.Exists(Path.Combine(m_Root, "DiskC/ServerTmp/Tmp/Ladder/cnc.lad")));

            // A send that fails installs nothing, not even a file left in the temporary folder.
            File.WriteAllBytes(Path.Combine(m_Root, "DiskC/ServerTmp/Tmp/Ladder/cnc.lad"), new byte[] { 9 });
            // FileShare.None keeps the worker's File.Copy from opening local, so the stub's send
            // ends with TEC_FILEERROR; the assert after shows Install did not run, since it would
            // have copied the one-byte temp file over the live ladder.
            using (new FileStream(local, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.AreEqual("TCPError_TransferFail", Transfer(delegate (ref string err) { return DipoleAPI.UploadToCNC(local, ref err); }));
            CollectionAssert.AreEqual(new byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(m_Root, "DiskC/OpenCNC/Ladder/cnc.lad")));
        }

        [Test]
        public void ReloadPlcIsAcceptedByTheController()
        {
            string msg = "";
            Assert.IsTrue(DipoleAPI.Connect(ref msg));
            Assert.IsTrue(RemoteDebugAPI.ReloadLadder(ref msg));
            Assert.AreEqual("", msg);
        }

        /// <summary>
        /// A delegate of its own is needed because the start calls take err by ref, which Func
        /// cannot express.
        /// </summary>
        private delegate bool Start(ref string err);

        /// <summary>Starts a transfer and waits for OnTransferFinished, then disconnects as mainForm does.</summary>
        private static string Transfer(Start start)
        {
            string finished = null, err = "";
            ManualResetEvent done = new ManualResetEvent(false);
            DipoleAPI.OnTransferFinishedEventHandler handler = delegate (string msg) { finished = msg; done.Set(); };
            DipoleAPI.OnTransferFinished += handler;
            // The && skips the wait when start returns false; otherwise started is false if no
            // OnTransferFinished arrives within five seconds.
            bool started = start(ref err) && done.WaitOne(5000);
            // The handler is removed because OnTransferFinished is static and would otherwise
            // still hold it during later tests.
            DipoleAPI.OnTransferFinished -= handler;
            DipoleAPI.Disconnect();
            // Asserting only after the cleanup means a failed start still unsubscribes and
            // disconnects.
            Assert.IsTrue(started, err);
            return finished;
        }

        private static bool Save(string ip, string retryMax)
        {
            string err = "";
            // The four values are set in one call; the ServerIP test shows that a refused value
            // makes it return false with err set.
            return DipoleAPI.SetSettingValueByName(new[] { "ServerIP", "RetryMax", "DelayTime", "TimeOut" }, new[] { ip, retryMax, "0", "5000" }, ref err);
        }
    }
}
