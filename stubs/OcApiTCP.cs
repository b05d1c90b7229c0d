// Stand-in for the controller maker's OcApiTCP (namespace Syntec.OpenCNC), which talks to a CNC
// controller over the network. No controller exists here: the controller's disk is a local
// folder, named by the MLCEDIT_CNC_ROOT environment variable or, by default, the folder "CNC"
// beside the exe. Connect succeeds when that folder exists; transfers copy files in and out of it.
using System;
using System.IO;
using System.Threading;

namespace Syntec.OpenCNC
{
    public static class OcApiTCP
    {
        public enum TErrorCode { TEC_SUCCESS = 0, TEC_CONNECTIONABORTED, TEC_CONNECTIONRESET, TEC_HOSTUNREACHABLE, TEC_NETWORKUNREACHABLE, TEC_TIMEOUT, TEC_TIMEOUTDROPPED, TEC_FILEERROR }
        public enum TModifyError { TME_SUCCESS = 0, TME_NOTCONNECTED, TME_FILEERROR }
        public enum TModifyMethods { TMM_Ladder }
        public delegate void RetryingEventHandler(TErrorCode uErrorNO, string lpFunctionName, ref bool bCancel);
        public delegate void RetriedEventHandler(string lpFunctionName);
        public delegate void FileTransferStoppedEventHandler(TErrorCode ErrorNO);
        public static event RetryingEventHandler TCPRetrying;
        public static event RetriedEventHandler TCPRetried;

        private static bool m_Connected;
        private static bool m_Cancelled;

        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("MLCEDIT_CNC_ROOT");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CNC");
                return root;
            }
        }

        /// <summary>Maps a controller path such as \DiskC\OpenCNC\Ladder\cnc.lad under Root.</summary>
        public static string MapPath(string remote)
        {
            return Path.Combine(Root, remote.TrimStart('\\').Replace('\\', Path.DirectorySeparatorChar));
        }

        public static bool Connect(string host, int timeoutMs)
        {
            m_Cancelled = false;
            bool retried = false;
            while (!Directory.Exists(Root))
            {
                bool cancel = false;
                retried = true;
                if (TCPRetrying != null)
                    TCPRetrying(TErrorCode.TEC_HOSTUNREACHABLE, "Connect", ref cancel);
                if (cancel || m_Cancelled || TCPRetrying == null)
                    break;
            }
            if (retried && TCPRetried != null)
                TCPRetried("Connect");
            m_Connected = Directory.Exists(Root);
            return m_Connected;
        }

        public static int DisconnectEx()
        {
            m_Cancelled = true;
            m_Connected = false;
            return 0;
        }

        public static TModifyError Install(TModifyMethods method)
        {
            if (!Directory.Exists(Root))
                return TModifyError.TME_NOTCONNECTED;
            string tmp = MapPath("\\DiskC\\ServerTmp\\Tmp\\Ladder\\cnc.lad");
            string live = MapPath("DiskC\\OpenCNC\\Ladder\\cnc.lad");
            if (!File.Exists(tmp))
                return TModifyError.TME_FILEERROR;
            Directory.CreateDirectory(Path.GetDirectoryName(live));
            File.Copy(tmp, live, true);
            File.Delete(tmp);
            return TModifyError.TME_SUCCESS;
        }

        public abstract class FileTransfer
        {
            public event FileTransferStoppedEventHandler EventStopped;

            /// <summary>Starts the copy on a worker thread, which raises EventStopped when it ends.</summary>
            public bool Start(string localFile, string remoteFile)
            {
                if (!m_Connected)
                    return false;
                string remote = MapPath(remoteFile);
                Thread worker = new Thread(delegate()
                {
                    TErrorCode code = TErrorCode.TEC_SUCCESS;
                    try { Copy(localFile, remote); }
                    catch (Exception) { code = TErrorCode.TEC_FILEERROR; }
                    if (EventStopped != null)
                        EventStopped(code);
                });
                worker.IsBackground = true;
                worker.Start();
                return true;
            }

            protected abstract void Copy(string localFile, string remoteFile);
        }

        public class FileDownload : FileTransfer
        {
            protected override void Copy(string localFile, string remoteFile)
            {
                File.Copy(remoteFile, localFile, true);
            }
        }

        public class FileSend : FileTransfer
        {
            protected override void Copy(string localFile, string remoteFile)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(remoteFile));
                File.Copy(localFile, remoteFile, true);
            }
        }
    }
}
