/*
 * Checks the plc helpers that turn devices into cell bytes and back. A device value split into two
 * bytes must decode through MapPlcOp and GetOperand to the raw name, and GetOperandValue must give
 * its print form. Normalize, GetDeviceInfo and GetPrintString must agree on raw and print names.
 */
using MLCEdit.Enum.PLC;
using MLCEdit.Tools;
using NUnit.Framework;

namespace MLCEdit.Tests
{
    public class PlcTests
    {
        // Value as SetCell.okClick computes it for a contact, the two bytes it must land in at
        // offsets 2 and 3, and the raw name GetOperand must give back.
        [TestCase(12, 0x0C, 0x00, "I012")]
        [TestCase(512 + 5, 0x05, 0x02, "O005")]
        [TestCase(1024 + 511, 0xFF, 0x05, "C511")]
        [TestCase(1536 + 100, 0x64, 0x06, "S100")]
        [TestCase(2048 + 125, 0x7D, 0x08, "A125")]
        [TestCase(4096 + 614 * 32 + 4, 0xC4, 0x5C, "R0614.04")]
        [TestCase(4096 + 639 * 32 + 31, 0xFF, 0x5F, "R0639.31")]
        public void SetCellBytesDecodeToRawName(int value, int low, int high, string raw)
        {
            // Byte 0 stays zero and byte 1 holds opcode 1, as a contact has. For 614 * 32 + 4 +
            // 4096 = 23748 = 0x5CC4, offset 2 must get 0xC4 and offset 3 must get 0x5C.
            byte[] cell = { 0, 1, plc.InttoHighByte(value), plc.InttoLowByte(value) };
            Assert.That(new[] { cell[2], cell[3] }, Is.EqualTo(new[] { (byte)low, (byte)high }));
            // The opcode byte picks the operand's group and addressing mode, so the same cell
            // decodes as a contact would.
            PLCOP op = plc.MapPlcOp(cell[1]);
            Assert.That(plc.GetOperand(op.group, op.op1addrmode, 2, cell), Is.EqualTo(raw));
            // GetOperandValue reads the same bytes but returns the print form, so it must equal
            // GetPrintString of the raw name.
            Assert.That(plc.GetOperandValue(op.op1addrmode, 2, cell), Is.EqualTo(plc.GetPrintString(raw)));
        }

        // FindForm compares GetOperand output with Normalize output and re-encodes operands from
        // GetDeviceInfo(name).deviceNO, so all three must agree for raw and print forms.
        [TestCase("R614.4", DeviceType.Register_Bit, 614)]
        [TestCase("R614", DeviceType.Register_Var, 614)]
        [TestCase("I5", DeviceType.I_Bit, 5)]
        [TestCase("CT1", DeviceType.Counter, 1)]
        [TestCase("TM7", DeviceType.Timer, 7)]
        public void NormalizeAndDeviceInfoAgree(string name, DeviceType type, int no)
        {
            string raw = "";
            // Normalize fills raw through the ref argument and reports success; raw starts empty.
            Assert.That(plc.Normalize(name, ref raw), Is.True);
            TDeviceInfo printInfo = plc.GetDeviceInfo(name), rawInfo = plc.GetDeviceInfo(raw);
            Assert.That(rawInfo.deviceType, Is.EqualTo(type));
            Assert.That(rawInfo.deviceNO, Is.EqualTo(no));
            // The raw and print forms must both report the print name as deviceName, such as
            // "R614.4".
            Assert.That(rawInfo.deviceName, Is.EqualTo(name).And.EqualTo(printInfo.deviceName));
            Assert.That(plc.GetPrintString(raw), Is.EqualTo(name));
        }

        [Test]
        public void RegisterOperandOfFunctionCellMatchesNormalizedName()
        {
            // An 8-byte cell with opcode 33: operand 1 is 614 at offsets 2 and 3, and operand 2 is
            // 0x2A, 0x00 at offsets 4 and 5.
            byte[] cell = { 0, 33, plc.InttoHighByte(614), plc.InttoLowByte(614), 0x2A, 0x00, 0, 0x80 };
            PLCOP op = plc.MapPlcOp(cell[1]);
            string raw = "";
            plc.Normalize("R614", ref raw);
            // BiCell must match bit 0x200 of the opcode's map entry, and that bit must be set for
            // opcode 33.
            Assert.That(op.BiCell, Is.EqualTo((plc.plcop_map[33] & 0x200) != 0).And.True);
            Assert.That(plc.GetOperand(op.group, op.op1addrmode, 2, cell), Is.EqualTo(raw));
            // Operand 2 is read from offset 4 with its own addressing mode; 0x2A gives device
            // number 42.
            Assert.That(plc.GetDeviceInfo(plc.GetOperand(op.group, op.op2addrmode, 4, cell)).deviceNO, Is.EqualTo(42));
        }
    }
}
