using System;

namespace MLCEdit.Enum.PLC
{
    /// <summary>
    /// MLC device type,for replace the old parameter {0} 
    /// </summary>
    public enum DeviceType
    {
        I_Bit,
        O_Bit,
        C_Bit,
        S_Bit,
        A_Bit,
        Register_Bit,
        Register_Var,
        Timer,
        Counter,
        PLCAxis,
        Bgnd,
        SRI,
        Const,
        
        /// <summary>
        /// no type
        /// </summary>
        None
    }
}
