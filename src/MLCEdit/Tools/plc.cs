using System;
using MLCEdit.Enum.PLC;

namespace MLCEdit.Tools
{
    public static class plc
    {
        public static short[] plcop_map = new short[256];
        public static PLCOP MapPlcOp(byte opcode) { throw new NotImplementedException(); }
        public static string GetFunction(GroupType group, int func) { throw new NotImplementedException(); }
        public static string GetOperand(GroupType group, OperandType mode, int offset, byte[] cell) { throw new NotImplementedException(); }
        public static string GetOperandEx(GroupType group, int func, OperandType mode, int offset, byte[] cell) { throw new NotImplementedException(); }
        public static string GetOperandValue(OperandType mode, int offset, byte[] cell) { throw new NotImplementedException(); }
        public static string GetPrintString(string name) { throw new NotImplementedException(); }
        public static bool Normalize(string name, ref string normalized) { throw new NotImplementedException(); }
        public static string GetRelayState(int value) { throw new NotImplementedException(); }
        public static bool isLegalDevice(string name) { throw new NotImplementedException(); }
        public static TDeviceInfo GetDeviceInfo(string name) { throw new NotImplementedException(); }
        public static void PutDeviceBitValue(string name, bool on) { throw new NotImplementedException(); }
        public static void PutRegister(string name, int value) { throw new NotImplementedException(); }
        public static byte InttoHighByte(int value) { throw new NotImplementedException(); }
        public static byte InttoLowByte(int value) { throw new NotImplementedException(); }
        public static byte[] Copy(byte[] src, int srcIndex, byte[] dst, int dstIndex, int count) { throw new NotImplementedException(); }
    }
}
