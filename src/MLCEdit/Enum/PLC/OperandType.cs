/*
 * Null is -1, so a default-initialized OperandType is PLCBits (0), not Null.
 */
using System;
using System.Windows.Forms;

namespace MLCEdit.Enum.PLC
{
    public enum OperandType
    {
        Null = -1,
        PLCBits = 0,
        Timer = 1,
        Counter = 2,
        Register = 3,
        ConstValue = 4,
        String = 5,
        DeviceNameLead = 6,
    }
}
