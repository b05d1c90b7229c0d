/*
 * Fixed size limits as integer constants, read by casting, e.g. (int)EDeviceCapacity.Register is
 * 65536; several members share a value, such as Timer and Counter at 256.
 */
using System;
using System.Windows.Forms;

namespace MLCEdit.Enum.PLC
{
    internal enum EDeviceCapacity
    {
        Timer = 256,
        Counter = 256,
        I_Bit = 512,
        O_Bit = 512,
        C_Bit = 512,
        S_Bit = 512,
        A_Bit = 512,
        Register = 65536,
        Register_Bit = 32,
        BitRegister = 640,
        PLCAxis = 20 ,
        KEYSCAN = 2,
        RS232TX = 3,
        FILESYSTEM = 6,
        EXTERNFUNC = 256,
        MODBUSLEN = 16,
        BackgndExecuter = 20,
        SRICOM = 8,
        SRILEN = 256
    }
}
