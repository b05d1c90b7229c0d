/*
 * Connects to a controller by IP address, sends or fetches a ladder file over OcApiTCP, and
 * reports results through static events. The settings are the server IP, retry limit, retry delay
 * and timeout. They live in an XML file beside the assembly, which is created with defaults the
 * first time it is missing. Connect(ref) rereads them before each connection, so every upload and
 * download uses the saved values. Init must run first, because it builds the settings path and
 * hooks the library's retry callbacks. During a failure run TCPRetrying shows a retry box hosted
 * on its own thread. It cancels once the retry limit is passed or the user presses Cancel, and
 * TCPRetried closes the box and resets the counter.
 */
using System;
using System.IO;
using System.Xml;
using System.Net;
using System.Security;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;
using Syntec.OpenCNC;

namespace MLCEdit.Dipole
{
    public class DipoleAPI
    {
        //
        // Events definition
        public delegate void OnConnectEventHandler();
        public delegate void OnDisconnectEventHandler();
        public delegate void OnTransferFinishedEventHandler(string msg);
        public static event OnConnectEventHandler OnConnect;
        public static event OnDisconnectEventHandler OnDisconnect;
        public static event OnTransferFinishedEventHandler OnTransferFinished;

        /// <summary>
        /// These defaults equal the values NewSettingFile writes, and Connect(ref) replaces them
        /// from the settings file. m_nRetryCount counts retries in the current failure run and goes
        /// back to 0 in TCPRetried.
        /// </summary>
        private static int m_nTimeOut = 5000;
        private static int m_nRetryMax = 3;
        private static int m_nRetryWait = 3000;
        private static int m_nRetryCount = 0;

        //
        // Member
        private static string m_AssemblyDir = "";
        /// <summary>
        /// Set only after OcApiTCP.Connect succeeds; Disconnect leaves the last value in place.
        /// </summary>
        private static string m_IPAddress = "";
        public static string IPAddress
        {
            get { return DipoleAPI.m_IPAddress; }
        }
        private static string m_DipoleInfoFile = "";
        /// <summary>
        /// Download reads the ladder from the first path. Upload sends to the second path, and
        /// fileSend_Stopped then asks Install to apply it.
        /// </summary>
        private static readonly string m_CNCLadderFile = "DiskC\\OpenCNC\\Ladder\\cnc.lad";
        private static readonly string m_CNCTmpLadderFile = "\\DiskC\\ServerTmp\\Tmp\\Ladder\\cnc.lad";
        private static Regex m_IPRegex = new Regex(@"^((25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])\.){3}(25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])$");

        //
        // Error Msg
        private static Thread m_ErrorMsgThread = null;
        /// <summary>
        /// Set by ErrorMsgProcess for each retry run (TCPRetrying waits for it, so the first
        /// message reaches the box shown); TCPRetried disposes it and sets it to null.
        /// </summary>
        private static Frm_TCPErrorBox m_TCPErrorBox = null;

        // Method

        /// <summary>
        /// Init setup in mainForm init
        /// </summary>
        public static void Init()
        {
            // Assembly purpose.
            m_AssemblyDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // Every settings read and write goes through this path, so methods that touch settings
            // need Init to have run.
            m_DipoleInfoFile = m_AssemblyDir + "\\Dipole\\DipoleSettings.xml";

            // Add Error Events for TCP Connection.
            OcApiTCP.TCPRetrying += new OcApiTCP.RetryingEventHandler(TCPRetrying);
            // These handlers drive the retry dialog: TCPRetrying runs for each failed attempt and
            // TCPRetried runs when the retried call ends.
            OcApiTCP.TCPRetried += new OcApiTCP.RetriedEventHandler(TCPRetried);
        }

        /// <summary>
        /// Method for Dipole connection, where IP is read from the settings file.
        /// </summary>
        /// <param name="errMsg">Result message printing on message box</param>
        /// <returns></returns>
        public static bool Connect(ref string errMsg)
        {
            string host = "";
            string time = "";
            string retryMax = "";
            string retryWait = "";
            // The ServerIP lookup result is ignored. If the element is missing, host stays "" and
            // the IP check in Connect(serverIP, ...) fails with "Edit_ExpressError".
            GetSettingValueByName("ServerIP", ref host);
            // Convert.ToInt32 throws on non-numeric text, so these elements must hold integers;
            // SetSettingValueByName checks that with TryParse before saving.
            if (GetSettingValueByName("RetryMax", ref retryMax))
                m_nRetryMax = Convert.ToInt32(retryMax);
            if (GetSettingValueByName("DelayTime", ref retryWait))
                m_nRetryWait = Convert.ToInt32(retryWait);
            if (GetSettingValueByName("TimeOut", ref time))
                m_nTimeOut = Convert.ToInt32(time);
            // The overload below does the validation, connection and event raising; this one only
            // refreshes the settings first.
            if (!Connect(host, ref errMsg))
                return false;
            return true;
        }

        /// <summary>
        /// Method for Dipole Connection
        /// </summary>
        /// <param name="serverIP">Server's IP</param>
        /// <param name="errMsg">The Messages Showing on Dialog</param>
        /// <returns></returns>
        public static bool Connect(string serverIP, ref string errMsg)
        {
            // Commutation error checking.
            if (!isIPValid(serverIP))
            {
                // Invalid text is rejected before any network call is made.
                errMsg = "Edit_ExpressError";
                return false;
            }

            // Commutation
            if (!OcApiTCP.Connect(serverIP, m_nTimeOut))
            {
                errMsg = "TCPError_ConnectFail";
                return false;
            }
            // The address and the OnConnect event are recorded only after a successful connect.
            // errMsg is filled on success too, so callers can always show it.
            m_IPAddress = serverIP;
            if (OnConnect != null)
                OnConnect();
            errMsg = "TCPMsg_ConnectSuccess";
            return true;
        }

        /// <summary>
        /// Method for Dipole Disconnection
        /// </summary>
        public static void Disconnect()
        {
            // OnDisconnect is raised after the library call whatever its outcome; TCPRetrying also
            // calls this method when it gives up.
            OcApiTCP.DisconnectEx();
            if (OnDisconnect != null)
                OnDisconnect();
        }

        /// <summary>
        /// Get the setting values in Dipole xml file.
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool GetSettingValueByName(string nodeName, ref string value)
        {
            // The file is reloaded on every call, so edits made on disk take effect without a
            // restart. It needs a DipoleInfo root element, because rootNode is dereferenced
            // without a check.
            if (!File.Exists(m_DipoleInfoFile))
                NewSettingFile();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(m_DipoleInfoFile);
            XmlElement rootNode = (XmlElement)xmldoc.SelectSingleNode("/DipoleInfo");
            for (int i = 0; i < rootNode.ChildNodes.Count; i++)
            {
                XmlNode childNode = rootNode.ChildNodes[i];
                // The match is exact and case-sensitive, and only the first matching child is
                // used. False means no such element exists, and value is left untouched.
                if (childNode.Name.Equals(nodeName))
                {
                    value = childNode.InnerText;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Set the Values in Dipole xml file.
        /// </summary>
        /// <param name="nodeNames"></param>
        /// <param name="values"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool SetSettingValueByName(string[] nodeNames, string[] values, ref string errMsg)
        {
            // nodeNames and values are parallel arrays, so values[i] belongs to nodeNames[i]. The
            // document is saved only after every pair passes, so the first invalid value returns
            // false and leaves the file unchanged.
            if (!File.Exists(m_DipoleInfoFile))
                NewSettingFile();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(m_DipoleInfoFile);
            XmlElement rootNode = (XmlElement)xmldoc.SelectSingleNode("/DipoleInfo");
            for (int i = 0; i < nodeNames.Length; i++)
            {
                for (int j = 0; j < rootNode.ChildNodes.Count; j++)
                {
                    // Names that match no element in the file are skipped without error.
                    if (!rootNode.ChildNodes[j].Name.Equals(nodeNames[i]))
                        continue;

                    int iBuf;
                    switch (nodeNames[i])
                    {
                        case "ServerIP":
                            if (!isIPValid(values[i]))
                            {
                                // errMsg receives the rejected value itself rather than a message
                                // name, so the caller can show which input failed.
                                errMsg = values[i];
                                return false;
                            }
                            break;
                        case "RetryMax":
                        case "DelayTime":
                        case "TimeOut":
                            if (!int.TryParse(values[i], out iBuf))
                            {
                                errMsg = values[i];
                                return false;
                            }
                            break;
                        default:
                            // Inside a switch, continue applies to the enclosing for loop. Names
                            // other than the four handled above, such as TransferMode, are
                            // therefore never written.
                            continue;
                    }
                    rootNode.ChildNodes[j].InnerText = values[i];
                }
            }
            xmldoc.Save(m_DipoleInfoFile);
            return true;
        }

        /// <summary>
        /// Download the ladder file from the CNC.
        /// </summary>
        /// <param name="localFileName">local file</param>
        /// <returns></returns>
        public static bool DownloadFromCNC(string localFileName, ref string errMsg)
        {
            // See if the Dipole connection avaliables.
            if (!Connect(ref errMsg))
                return false;

            // Download CNC file to local.
            OcApiTCP.FileDownload fileDownload = new OcApiTCP.FileDownload();
            // The handler is attached before Start so the stop notification cannot be missed. The
            // transfer outcome is reported through OnTransferFinished, not through this return
            // value.
            fileDownload.EventStopped += new OcApiTCP.FileTransferStoppedEventHandler(fileDownload_Stopped);
            if (!fileDownload.Start(localFileName, m_CNCLadderFile))
            {
                errMsg = "TCPError_TransferFail";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Upload the ladder file to the CNC.
        /// </summary>
        /// <param name="localFileName">localFileName</param>
        /// <returns></returns>
        public static bool UploadToCNC(string localFileName, ref string errMsg)
        {
            // Abort if the local file doesn't exist.
            if (!File.Exists(localFileName))
            {
                errMsg = "Error_FileNotExist";
                return false;
            }
            // See if the Dipole connection avaliables.
            if (!Connect(ref errMsg))
                return false;

            // Ugprade file to CNC.
            OcApiTCP.FileSend fileSend = new OcApiTCP.FileSend();
            fileSend.EventStopped += new OcApiTCP.FileTransferStoppedEventHandler(fileSend_Stopped);
            if (!fileSend.Start(localFileName, m_CNCTmpLadderFile))
            {
                errMsg = "TCPError_TransferFail";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check the input if is valid as IP format.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static bool isIPValid(string input)
        {
            // Regex.IsMatch throws ArgumentNullException for null, so callers must pass a string.
            return m_IPRegex.IsMatch(input);
        }

        /// <summary>
        /// New Setting file when the file is not existing.
        /// </summary>
        private static void NewSettingFile()
        {
            XmlDocument xmldoc = new XmlDocument();
            XmlElement rootNode = xmldoc.CreateElement("DipoleInfo");
            xmldoc.AppendChild(rootNode);
            XmlElement Mode = xmldoc.CreateElement("TransferMode"); Mode.InnerText = "0"; rootNode.AppendChild(Mode);
            // ServerIP starts empty, so Connect(ref) fails validation until an address has been
            // saved.
            XmlElement Host = xmldoc.CreateElement("ServerIP"); rootNode.AppendChild(Host);
            XmlElement Retry = xmldoc.CreateElement("RetryMax"); Retry.InnerText = "3"; rootNode.AppendChild(Retry);
            XmlElement Delay = xmldoc.CreateElement("DelayTime"); rootNode.AppendChild(Delay); Delay.InnerText = "3000";
            XmlElement Time = xmldoc.CreateElement("TimeOut"); Time.InnerText = "5000"; rootNode.AppendChild(Time);
            // The directory is created before saving, because XmlDocument.Save cannot create a
            // missing folder.
            Directory.CreateDirectory(m_AssemblyDir + "\\Dipole");
            xmldoc.Save(m_DipoleInfoFile);
        }

        /// <summary>
        /// Pre-process if transition of downloading is done.
        /// </summary>
        /// <param name="ErrorNO"></param>
        private static void fileDownload_Stopped(OcApiTCP.TErrorCode ErrorNO)
        {
            if (OnTransferFinished != null)
            {
                // A zero error code means the transfer completed.
                if (ErrorNO == 0)
                    OnTransferFinished("TCPMsg_DownloadSuccess");
                else
                    OnTransferFinished("TCPError_TransferFail");
            }
        }

        /// <summary>
        /// Pre-process if transition of upgrading is done.
        /// </summary>
        /// <param name="ErrorNO"></param>
        private static void fileSend_Stopped(OcApiTCP.TErrorCode ErrorNO)
        {
            // Install runs only when the transfer succeeded, and success is then judged by its
            // result.
            if (ErrorNO != 0)
            {
                if (OnTransferFinished != null)
                    OnTransferFinished("TCPError_TransferFail");
                return;
            }
            // Install is asked to apply the file sent to the temporary ladder path. A zero result
            // counts as success.
            OcApiTCP.TModifyError apply = OcApiTCP.Install(Syntec.OpenCNC.OcApiTCP.TModifyMethods.TMM_Ladder);
            if (OnTransferFinished != null)
            {
                if (apply == 0)
                    OnTransferFinished("TCPMsg_UploadSuccess");
                else
                    OnTransferFinished("TCPError_TransferFail");
            }
        }

        /// <summary>
        /// 顯示連線逾時狀態給使用者看
        /// </summary>
        /// <param name="uErrorNO"></param>
        /// <param name="lpFunctionName"></param>
        /// <param name="bCancel"></param>
        private static void TCPRetrying(OcApiTCP.TErrorCode uErrorNO, string lpFunctionName, ref bool bCancel)
        {
            // Each call is one retry of the current failure run, and the count starts again at 0
            // in TCPRetried.
            m_nRetryCount++;
            // The error box runs on its own thread with its own message loop. It therefore stays
            // responsive while this thread sleeps below.
            if (m_ErrorMsgThread == null)
            {
                m_ErrorMsgThread = new Thread(new ThreadStart(ErrorMsgProcess));
                m_ErrorMsgThread.Start();
            }
            // Waits in 100 ms steps until ErrorMsgProcess has created the box, so the calls below
            // never reach a null form.
            while (m_TCPErrorBox == null)
                Thread.Sleep(100);
            // With RetryMax 3, calls 1 to 3 show the message and wait, and the fourth call cancels
            // the retry and disconnects. Join waits for the box's thread to end after Cancel.
            if (m_nRetryCount > m_nRetryMax)
            {
                bCancel = true;
                m_TCPErrorBox.Cancel();
                m_ErrorMsgThread.Join();
                Disconnect();
                return;
            }
            // Known error codes get localized help text, and any other code is shown as its raw
            // hexadecimal value.
            string ShortMsg = ErrorCodeHelp(uErrorNO);
            string ErrMsg = mainForm.ResourcesManager.GetString("TCPMsg_RetryConnect") + ": " + m_nRetryCount.ToString();
            if (ShortMsg != null)
                ErrMsg += "\n\n" + ShortMsg + "\n";
            else
                ErrMsg += string.Format("\n{0}: 0x{1,04:X}\n", mainForm.ResourcesManager.GetString("TCPError_ErrorCode"), uErrorNO);
            m_TCPErrorBox.SetErrMsg(ErrMsg);
            m_TCPErrorBox.ShowCancel();
            // The Cancel button stays visible for the whole delay, giving the user that long to
            // stop further retries.
            Thread.Sleep(m_nRetryWait);
            if (m_TCPErrorBox.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                bCancel = true;
                m_ErrorMsgThread.Join();
                Disconnect();
                return;
            }
            // Without a cancel, the button is hidden and the text changes to the retry count
            // followed by "..." while the library tries again.
            m_TCPErrorBox.HideCancel();
            m_TCPErrorBox.SetErrMsg(mainForm.ResourcesManager.GetString("TCPMsg_RetryConnect") + ": " + m_nRetryCount.ToString() + "...");
        }

        /// <summary>
        /// 顯示重新呼叫結果
        /// </summary>
        /// <param name="lpFunctionName"></param>
        private static void TCPRetried(string lpFunctionName)
        {
            // A box exists only if at least one retry happened. Clearing the thread, box and
            // counter lets the next failure run start fresh.
            if (m_TCPErrorBox != null)
            {
                m_TCPErrorBox.CloseSafe();
                m_ErrorMsgThread.Join();
                m_ErrorMsgThread = null;
                m_TCPErrorBox.Dispose();
                m_TCPErrorBox = null;
                m_nRetryCount = 0;
            }
        }

        /// <summary>
        /// 啟動另外的執行緒執行錯誤訊息視窗
        /// </summary>
        private static void ErrorMsgProcess()
        {
            // The form is created on this thread so that it belongs to the message loop
            // Application.Run starts here. Application.Run blocks until the form closes.
            m_TCPErrorBox = new Frm_TCPErrorBox();
            m_TCPErrorBox.SetTitle(mainForm.ResourcesManager.GetString("TCPError_ConnectError"));
            m_TCPErrorBox.StartPosition = FormStartPosition.CenterScreen;
            m_TCPErrorBox.Activate();
            // With RetryMax 0 the form is never shown, and TCPRetrying then cancels on its first
            // call.
            if (m_nRetryMax > 0)
                Application.Run(m_TCPErrorBox);
            m_TCPErrorBox.CloseSafe();
        }

        /// <summary>
        /// 判斷錯誤碼，並輸出說明訊息
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        private static string ErrorCodeHelp(OcApiTCP.TErrorCode errorCode)
        {
            // Returns null for codes not listed here, which makes TCPRetrying show the numeric
            // code instead.
            switch (errorCode)
            {
                case OcApiTCP.TErrorCode.TEC_CONNECTIONABORTED:
                    return mainForm.ResourcesManager.GetString("TCPErrorHelp_ConnectionAborted");
                case OcApiTCP.TErrorCode.TEC_CONNECTIONRESET:
                    return mainForm.ResourcesManager.GetString("TCPErrorHelp_ConnectionReset");
                case OcApiTCP.TErrorCode.TEC_HOSTUNREACHABLE:
                    return mainForm.ResourcesManager.GetString("TCPErrorHelp_HostUnreachable");
                case OcApiTCP.TErrorCode.TEC_NETWORKUNREACHABLE:
                    return mainForm.ResourcesManager.GetString("TCPErrorHelp_NetUnreachable");
                case OcApiTCP.TErrorCode.TEC_TIMEOUT:
                    return mainForm.ResourcesManager.GetString("TCPErrorHelp_TimeOut");
                case OcApiTCP.TErrorCode.TEC_TIMEOUTDROPPED:
                    return mainForm.ResourcesManager.GetString("TCPErrorHelp_TimeOutDropped");
                default:
                    return null;
            }
        }
    }
}
