using System;
using System.Text;
using System.Text.RegularExpressions;
using MLCEdit.Enum.PLC;

namespace MLCEdit.Tools
{
    /// <summary>
    /// Opcode table and operand helpers for ladder cells. An operand word is stored little-endian:
    /// cell[off] is the low byte and cell[off+1] the high byte.
    /// </summary>
    public static class plc
    {
        private const OperandType N = OperandType.Null;
        private const OperandType B = OperandType.PLCBits;
        private const OperandType R = OperandType.Register;
        private const OperandType K = OperandType.ConstValue;
        private const OperandType T = OperandType.String;
        private const OperandType AX = OperandType.DeviceNameLead;   // axis number, shown as AX<n>

        /// <summary>
        /// One entry per opcode: bits 0-3 group, 4-8 func, 0x200 BiCell, 10-12 and 13-15 the
        /// operand kinds of operand 1 and 2 plus one (0 = Null). Unknown opcodes are 0.
        /// </summary>
        public static short[] plcop_map = BuildMap();

        private static readonly string[] FunctionNames = { "ADD", "SUB", "MUL", "DIV", "CMP >", "CMP <", "CMP =", "MOV", "AND", "OR", "XOR", "ROT", "Run" };
        private static readonly string[] TimerNames = { "TIM .001msec", "TIM .01msec", "TIM .1msec", "TIM 1msec" };
        private static readonly string[] CounterNames = { "CNT UP", "CNT DOWN", "CNT REST", "CNT RING_UP", "CNT RING_DOWN" };
        private static readonly string[] FlowNames = { "JMP", "JSR", "CALL", "END", "RTS", "LAB", "FASTEND" };
        private static readonly string[] AxisNames = { "Stop", "MoveTo" };
        private static readonly string[] RS232Names = { "RS232", "ASC=>R", "R=>ASC", "Pchar", "Gchar", "Hex => Dec", "MODR", "MODW", "MODRS", "SRI" };
        private static readonly string[] ExternalNames = { "External", "Backgnd Run", "Backgnd Stop" };

        private static readonly Regex DeviceName = new Regex(@"^(CT|TM|AX|[IOCSAR#])(\d+)(?:\.(\d+))?$");

        private static short[] BuildMap()
        {
            short[] map = new short[256];
            Set(map, 1, GroupType.Contact, 0, B, N);
            Set(map, 3, GroupType.Contact, 1, B, N);
            Set(map, 9, GroupType.Contact, 2, OperandType.Timer, N);
            Set(map, 10, GroupType.Contact, 3, OperandType.Timer, N);
            Set(map, 11, GroupType.Contact, 4, OperandType.Counter, N);
            Set(map, 12, GroupType.Contact, 5, OperandType.Counter, N);
            Set(map, 13, GroupType.HorizontalLink, 0, N, N);
            Set(map, 14, GroupType.Coil, 0, B, N);
            Set(map, 16, GroupType.Coil, 1, B, N);
            Set(map, 5, GroupType.Coil, 2, B, N);
            Set(map, 7, GroupType.Coil, 3, B, N);
            Set(map, 18, GroupType.Coil, 4, B, N);
            Set(map, 20, GroupType.Coil, 5, B, N);
            // Function: func is the operation; the opcode also fixes R or # for operand 1.
            int[] fn = { 33, 0, 39, 0, 51, 1, 57, 1, 69, 2, 75, 2, 87, 3, 93, 3, 94, 4, 106, 4, 98, 5, 108, 5,
                         102, 6, 110, 6, 114, 7, 112, 7, 129, 8, 135, 8, 147, 9, 153, 9, 165, 10, 171, 10 };
            for (int i = 0; i < fn.Length; i += 4)
            {
                Set(map, fn[i], GroupType.Function, fn[i + 1], R, R);
                Set(map, fn[i + 2], GroupType.Function, fn[i + 3], K, R);
            }
            Set(map, 176, GroupType.Function, 11, R, R);
            Set(map, 184, GroupType.Function, 12, AX, K);
            Set(map, 185, GroupType.Function, 12, AX, R);
            Set(map, 187, GroupType.Axis, 0, AX, N);
            Set(map, 188, GroupType.Axis, 1, AX, R);
            Set(map, 189, GroupType.Keyscan, 0, K, R);
            Set(map, 190, GroupType.FileSys, 0, K, R);
            // Timer: func is the time base .001/.01/.1/1 msec; the first four take a #preset.
            int[] tim = { 194, 195, 196, 197, 231, 226, 227, 228 };
            for (int i = 0; i < tim.Length; i++)
                Set(map, tim[i], GroupType.Timer, i % 4, OperandType.Timer, i < 4 ? K : R);
            // Counter: UP, DOWN, REST, RING_UP, RING_DOWN.
            int[] cnt = { 198, 199, 201, 224, 225 };
            for (int i = 0; i < cnt.Length; i++)
                Set(map, cnt[i], GroupType.Counter, i, OperandType.Counter, K);
            Set(map, 229, GroupType.Counter, 0, OperandType.Counter, R);
            Set(map, 230, GroupType.Counter, 1, OperandType.Counter, R);
            Set(map, 233, GroupType.Counter, 3, OperandType.Counter, R);
            Set(map, 234, GroupType.Counter, 4, OperandType.Counter, R);
            Set(map, 202, GroupType.Flow, 0, T, N);
            Set(map, 203, GroupType.Flow, 1, T, N);
            Set(map, 212, GroupType.Flow, 2, T, N);
            Set(map, 207, GroupType.Flow, 3, N, N);
            Set(map, 208, GroupType.Flow, 4, N, N);
            Set(map, 213, GroupType.Flow, 5, T, N);
            Set(map, 253, GroupType.Flow, 6, N, N);
            Set(map, 215, GroupType.External, 0, K, R);
            Set(map, 240, GroupType.External, 1, K, R);
            Set(map, 241, GroupType.External, 2, K, N);
            int[] rs = { 216, 217, 218, 219, 220, 221, 222, 223, 235, 236 };
            for (int i = 0; i < rs.Length; i++)
                Set(map, rs[i], GroupType.RS232, i, (i == 0 || i == 3) ? K : R, R);
            return map;
        }

        private static void Set(short[] map, int op, GroupType group, int func, OperandType op1, OperandType op2)
        {
            int v = (int)group | func << 4 | ((int)op1 + 1) << 10 | ((int)op2 + 1) << 13;
            if (group != GroupType.Contact && group != GroupType.Coil && group != GroupType.HorizontalLink)
                v |= 0x200;
            map[op] = unchecked((short)v);
        }

        public static PLCOP MapPlcOp(byte opcode)
        {
            int v = (ushort)plcop_map[opcode];
            PLCOP op;
            op.group = (GroupType)(v & 0xF);
            op.func = (v >> 4) & 0x1F;
            op.BiCell = (v & 0x200) != 0;
            op.op1addrmode = (OperandType)(((v >> 10) & 7) - 1);
            op.op2addrmode = (OperandType)(((v >> 13) & 7) - 1);
            return op;
        }

        /// <summary>
        /// Mnemonic drawn in a function box; each space starts a new line. "" when there is none.
        /// </summary>
        public static string GetFunction(GroupType group, int func)
        {
            string[] names;
            switch (group)
            {
                case GroupType.Function: names = FunctionNames; break;
                case GroupType.Timer: names = TimerNames; break;
                case GroupType.Counter: names = CounterNames; break;
                case GroupType.Flow: names = FlowNames; break;
                case GroupType.Axis: names = AxisNames; break;
                case GroupType.Keyscan: names = new[] { "KeyScan" }; break;
                case GroupType.FileSys: names = new[] { "Teach" }; break;
                case GroupType.RS232: names = RS232Names; break;
                case GroupType.External: names = ExternalNames; break;
                default: return "";
            }
            return func >= 0 && func < names.Length ? names[func] : "";
        }

        /// <summary>
        /// Raw operand text: I012, O005, C020, S100, A125, R0614.04 (bits), R0614 (register),
        /// TM005, CT005, #50 (constant), AX1. A flow label is returned with one trailing '\0',
        /// which callers cut at. Bit values with no device (2560-4095) give "ERR".
        /// </summary>
        public static string GetOperand(GroupType group, OperandType mode, int offset, byte[] cell)
        {
            if (mode == OperandType.Null)
                return "";
            if (mode == OperandType.String)
                return Label(offset, cell) + "\0";
            int v = cell[offset] | cell[offset + 1] << 8;
            switch (mode)
            {
                case OperandType.PLCBits:
                    if (v < 512) return "I" + v.ToString("D3");
                    if (v < 1024) return "O" + (v - 512).ToString("D3");
                    if (v < 1536) return "C" + (v - 1024).ToString("D3");
                    if (v < 2048) return "S" + (v - 1536);
                    if (v < 2560) return "A" + (v - 2048);
                    if (v < 4096) return "ERR";
                    return "R" + ((v - 4096) / 32).ToString("D4") + "." + ((v - 4096) % 32).ToString("D2");
                case OperandType.Timer: return "TM" + v.ToString("D3");
                case OperandType.Counter: return "CT" + v.ToString("D3");
                case OperandType.Register: return "R" + v.ToString("D4");
                case OperandType.DeviceNameLead: return "AX" + v;
                default: return "#" + v;
            }
        }

        /// <summary>
        /// Extra one-byte fields as decimal: offset 6 gives its high nibble (data length), other
        /// offsets the byte itself.
        /// </summary>
        public static string GetOperandEx(GroupType group, int func, OperandType mode, int offset, byte[] cell)
        {
            if (mode != OperandType.Null)
                return GetOperand(group, mode, offset, cell);
            return (offset == 6 ? (cell[6] & 0xF0) >> 4 : cell[offset]).ToString();
        }

        /// <summary>
        /// Text the SetCell dialog edits: a print-form name for bits, the label for flow
        /// operands, the single byte for Null, and a bare number otherwise.
        /// </summary>
        public static string GetOperandValue(OperandType mode, int offset, byte[] cell)
        {
            switch (mode)
            {
                case OperandType.PLCBits: return GetPrintString(GetOperand(GroupType.Null, mode, offset, cell));
                case OperandType.String: return Label(offset, cell);
                case OperandType.Null: return cell[offset].ToString();
                default: return (cell[offset] | cell[offset + 1] << 8).ToString();
            }
        }

        private static string Label(int offset, byte[] cell)
        {
            StringBuilder s = new StringBuilder();
            for (int i = offset; i < cell.Length && cell[i] != 0; i++)
                s.Append((char)cell[i]);
            return s.ToString();
        }

        /// <summary>
        /// Drops leading zeros from the number and the bit ("R0614.04" gives "R614.4"). Anything
        /// that is not a device name comes back unchanged.
        /// </summary>
        public static string GetPrintString(string name)
        {
            if (name == null)
                return "";
            Match m = DeviceName.Match(name);
            if (!m.Success)
                return name;
            string s = m.Groups[1].Value + NoZeros(m.Groups[2].Value);
            if (m.Groups[3].Success)
                s += "." + NoZeros(m.Groups[3].Value);
            return s;
        }

        private static string NoZeros(string digits)
        {
            digits = digits.TrimStart('0');
            return digits == "" ? "0" : digits;
        }

        /// <summary>
        /// Raw form of a legal name: R word 4 digits and bit 2, I/O/C/CT/TM 3 digits, S, A and AX
        /// as given. Returns false, leaving normalized alone, for an illegal name.
        /// </summary>
        public static bool Normalize(string name, ref string normalized)
        {
            string prefix;
            int no, bit;
            if (!isLegalDevice(name))
                return false;
            Parse(name, out prefix, out no, out bit);
            switch (prefix)
            {
                case "R":
                    normalized = "R" + no.ToString("D4") + (bit >= 0 ? "." + bit.ToString("D2") : "");
                    break;
                case "S":
                case "A":
                case "AX":
                    normalized = name;
                    break;
                default:
                    normalized = prefix + no.ToString("D3");
                    break;
            }
            return true;
        }

        public static string GetRelayState(int value)
        {
            if (value == -1)
                return "ON";
            if (value == 0)
                return "OFF";
            return "";
        }

        /// <summary>
        /// I, O, C, S, A 0-511; CT and TM 0-255; AX 0-19; R word 0-65535 with an optional bit
        /// 0-31. Only R takes a bit.
        /// </summary>
        public static bool isLegalDevice(string name)
        {
            string prefix;
            int no, bit;
            if (!Parse(name, out prefix, out no, out bit) || prefix == "#")
                return false;
            switch (prefix)
            {
                case "R": return no <= 65535 && bit <= 31;
                case "CT":
                case "TM": return no < (int)EDeviceCapacity.Timer;
                case "AX": return no < (int)EDeviceCapacity.PLCAxis;
                default: return no < (int)EDeviceCapacity.I_Bit;
            }
        }

        /// <summary>
        /// Splits a raw or print-form name (or a #constant); bit is -1 when absent. False when the
        /// text is no device name or a non-R name has a bit.
        /// </summary>
        private static bool Parse(string name, out string prefix, out int no, out int bit)
        {
            Match m = DeviceName.Match(name);
            prefix = m.Groups[1].Value;
            no = 0;
            bit = -1;
            if (!m.Success || !int.TryParse(m.Groups[2].Value, out no))
                return false;
            if (m.Groups[3].Success)
                return prefix == "R" && int.TryParse(m.Groups[3].Value, out bit);
            return true;
        }

        /// <summary>
        /// Type, print name and number are worked out from the name alone. Live values (status,
        /// Value, Setting) are read from LadDLL only in Simulate mode; a constant's status is its
        /// value. Unknown names give deviceType None.
        /// </summary>
        public static TDeviceInfo GetDeviceInfo(string name)
        {
            TDeviceInfo info = new TDeviceInfo();
            string prefix;
            int no, bit;
            info.deviceType = DeviceType.None;
            info.deviceName = name;
            if (!Parse(name, out prefix, out no, out bit))
                return info;
            info.deviceName = GetPrintString(name);
            info.deviceNO = no;
            switch (prefix)
            {
                case "I": info.deviceType = DeviceType.I_Bit; break;
                case "O": info.deviceType = DeviceType.O_Bit; break;
                case "C": info.deviceType = DeviceType.C_Bit; break;
                case "S": info.deviceType = DeviceType.S_Bit; break;
                case "A": info.deviceType = DeviceType.A_Bit; break;
                case "TM": info.deviceType = DeviceType.Timer; break;
                case "CT": info.deviceType = DeviceType.Counter; break;
                case "AX": info.deviceType = DeviceType.PLCAxis; break;
                case "#":
                    info.deviceType = DeviceType.Const;
                    info.status = no;
                    break;
                default:
                    info.deviceType = bit >= 0 ? DeviceType.Register_Bit : DeviceType.Register_Var;
                    info.RBitNO = Math.Max(bit, 0);
                    break;
            }
            if (mainForm.EditorMode == MLCEdit.Enum.System.Mode.Simulate)
                ReadLiveValues(ref info);
            return info;
        }

        private static void ReadLiveValues(ref TDeviceInfo info)
        {
            int no = info.deviceNO;
            switch (info.deviceType)
            {
                case DeviceType.I_Bit: info.status = LadDllAPI.GetIBit(no); break;
                case DeviceType.O_Bit: info.status = LadDllAPI.GetOBit(no); break;
                case DeviceType.C_Bit: info.status = LadDllAPI.GetCBit(no); break;
                case DeviceType.S_Bit: info.status = LadDllAPI.GetSBit(no); break;
                case DeviceType.A_Bit: info.status = LadDllAPI.GetABit(no); break;
                case DeviceType.Register_Var: info.status = LadDllAPI.GetRegister(no); break;
                case DeviceType.Register_Bit:
                    info.status = (LadDllAPI.GetRegister(no) >> info.RBitNO & 1) != 0 ? -1 : 0;
                    break;
                case DeviceType.Timer:
                    info.status = LadDllAPI.GetTimerBit(no);
                    LadDllAPI.GetTimerState(no, ref info.Value, ref info.Setting);
                    break;
                case DeviceType.Counter:
                    info.status = LadDllAPI.GetCounterBit(no);
                    LadDllAPI.GetCounterState(no, ref info.Value, ref info.Setting);
                    break;
            }
        }

        /// <summary>
        /// Forces I, A or S bits (-1 on, 0 off) and R bits (read-modify-write of the word). O and C
        /// have no setter in LadDLL and are left alone.
        /// </summary>
        public static void PutDeviceBitValue(string name, bool on)
        {
            string prefix;
            int no, bit;
            if (!Parse(name, out prefix, out no, out bit))
                return;
            int value = on ? -1 : 0;
            switch (prefix)
            {
                case "I": LadDllAPI.PutIBit(no, value); break;
                case "A": LadDllAPI.PutABit(no, value); break;
                case "S": LadDllAPI.PutSBit(no, value); break;
                case "R":
                    if (bit < 0)
                        break;
                    int word = LadDllAPI.GetRegister(no);
                    LadDllAPI.PutRegister(no, on ? word | 1 << bit : word & ~(1 << bit));
                    break;
            }
        }

        public static void PutRegister(string name, int value)
        {
            LadDllAPI.PutRegister(GetDeviceInfo(name).deviceNO, value);
        }

        /// <summary>Low byte of an operand word, stored first (cell[off]).</summary>
        public static byte InttoHighByte(int value)
        {
            return (byte)(value & 0xFF);
        }

        /// <summary>High byte of an operand word, stored second (cell[off+1]).</summary>
        public static byte InttoLowByte(int value)
        {
            return (byte)((value >> 8) & 0xFF);
        }

        /// <summary>
        /// Copies into dst in place and returns dst. The count is cut to what fits in both arrays.
        /// </summary>
        public static byte[] Copy(byte[] src, int srcIndex, byte[] dst, int dstIndex, int count)
        {
            count = Math.Min(count, Math.Min(src.Length - srcIndex, dst.Length - dstIndex));
            if (count > 0)
                Array.Copy(src, srcIndex, dst, dstIndex, count);
            return dst;
        }
    }
}
