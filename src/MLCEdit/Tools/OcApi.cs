/*
 * Binds one native OCAPI.dll call by export ordinal 92; both buffers pass by reference so native
 * code can write them.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MLCEdit.Tools
{
    class OcApi
    {
        #region OCAPI.DLL API LISTS

        [DllImport(@"OCAPI.dll", EntryPoint = "#92")]
        public static extern int MultiTCPKrnlAPI(IntPtr lpLinkHandle, int dwCode, ref int pBufferIn, int dwSizeIn, ref Out_OCK_ReloadPLC pBufferOut, int dwSizeOut);

        #endregion
    }
}
