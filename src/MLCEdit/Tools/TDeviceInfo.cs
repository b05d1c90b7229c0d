/*
 * One device's type, name, number, status, value and setting; a default instance has deviceType
 * I_Bit (0), not None.
 */
using System;
using MLCEdit.Enum.PLC;

namespace MLCEdit.Tools
{
    public struct TDeviceInfo
    {
        public DeviceType deviceType;
        public String deviceName;
        public Int32 deviceNO;
        public Int32 RBitNO;	// for Register bit
        public Int32 status;
        public Int32 Value;
        public Int32 Setting;
    }
}
