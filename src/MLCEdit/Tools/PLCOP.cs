/*
 * Bundles a GroupType, an int function code, a BiCell flag and two OperandType modes.
 */
using System.Windows.Forms;
using MLCEdit.Enum.PLC;

namespace MLCEdit.Tools
{
    public  struct PLCOP
    {
        public GroupType group;
        public int func;
        public bool BiCell;
        public OperandType op1addrmode;
        public OperandType op2addrmode;
    };
}
