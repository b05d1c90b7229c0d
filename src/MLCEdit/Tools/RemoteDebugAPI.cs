/*
 * Asks the controller to reload the PLC ladder through CKrnalAPI and turns a non-zero result into
 * a readable message built from localized resource strings in mainForm.ResourcesManager.
 */
using System.Text;
using System.Windows.Forms;
using Syntec.OpenCNC;

namespace MLCEdit.Tools
{
    public class RemoteDebugAPI
    {
        public static bool ReloadLadder(ref string szErrMsg)
        {
			szErrMsg = "";
            int nErrMsg = CKrnalAPI.ReloadPLC();
			// Zero is success; szErrMsg stays empty in that case.
			if (nErrMsg == 0)
				return true;
			szErrMsg = GetErrMsg(nErrMsg);
            return false;
        }

        private static string GetErrMsg(int nReloadStatus)
        {

            string szMsg = "";
            // -1 is checked before the mask, so it yields only the not-supported text.
            if(nReloadStatus == -1)
            {
                szMsg = mainForm.ResourcesManager.GetString("SysMsg_ReloadLadderNotSupported");
                return szMsg;
            }
			szMsg = mainForm.ResourcesManager.GetString("SysMsg_ReloadLadderFail_CheckStatus") + "\n";

			// Other codes are read as a bit mask over bits 0 to 3, with one message line per set
			// bit; for example 5 (binary 0101) adds the FailbyCNC and FailbyROT messages, in that
			// order.
			int nCheckBit = 1;
			for (int i = 0; i < 4;i++)
			{
				nCheckBit = 1 << i;
				if((nCheckBit & nReloadStatus) == nCheckBit)
				{
					szMsg += GetMsgFromCheckBit(i);
					szMsg += "\n";

				}
			}

            return szMsg;
        }

        private static string GetMsgFromCheckBit(int nCheckBitPos)
        {
            switch(nCheckBitPos)
            {
                case 0:
                    return mainForm.ResourcesManager.GetString("SysMsg_ReloadLadderFailbyCNC");                    
                case 1:
                    return mainForm.ResourcesManager.GetString("SysMsg_ReloadLadderFailbySPLC");                    
                case 2:
                    return mainForm.ResourcesManager.GetString("SysMsg_ReloadLadderFailbyROT");                    
                case 3:
                    return mainForm.ResourcesManager.GetString("SysMsg_ReloadLadderFailbyLaser");                    
                default:
                    return "";
            }
        }
    }
}
