/*
 * Two ints in sequential layout, so marshaling keeps hr before nResult.
 */
using System.Runtime.InteropServices;

namespace MLCEdit.Tools
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]

    public struct Out_OCK_ReloadPLC
    {
        public int hr;
        public int nResult;
    }
}
