/*
 * Provides a modal dialog that edits one encoded ladder-program cell held as a byte array, where
 * byte 1 is the opcode. QueryCellSetting must run first: it maps the opcode through plc.MapPlcOp,
 * copies bytes 0 and 1 into a fresh eight-byte m_Cell, turns the stored operands back into text,
 * and picks which input panel, boxes and resource-string labels to show for the operation group.
 * The OK button, the Return key and okClick then parse the boxes back into bytes 2 to 7 of m_Cell
 * and record the typed text in Data1 to Data4. Escape or Cancel closes without writing those
 * bytes. The outcome is kept in both Dresult and the form's DialogResult.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using MLCEdit.Tools;
using MLCEdit.Enum.PLC;

namespace MLCEdit.Dialog
{
    /// <summary>
    /// A borderless-control-box form with two alternative layouts: UniInputPanel for a single
    /// operand, and BiInputPanel for up to four operands.
    /// </summary>
    public class SetCell : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opcode of the cell being edited, taken from Cell[1]; okClick maps it again to choose how
        /// the boxes are encoded.
        /// </summary>
        private int m_OpCode;
        /// <summary>
        /// Working copy of the cell, always eight bytes long; it is only valid after
        /// QueryCellSetting, and only okClick fills bytes 2 to 7.
        /// </summary>
        public byte[] m_Cell;
        /// <summary>
        /// Upper-cased text of the first and second boxes as read by okClick, captured before any
        /// '@' prefix is stripped.
        /// </summary>
        public string Data1 = "", Data2 = "";
        /// <summary>
        /// Box text as it stood once QueryCellSetting finished filling the boxes, including any '@'
        /// prefix it added.
        /// </summary>
        public string OriData1 = "", OriData2 = "";
        /// <summary>
        /// Upper-cased text of the third and fourth boxes, set only for the External and RS232
        /// cases in okClick that read those boxes.
        /// </summary>
        public string Data3 = "", Data4 = "";
        public string OriData3 = "", OriData4 = "";
        /// <summary>
        /// Copied from the chkOKCMT checkbox when the dialog is accepted.
        /// </summary>
        public bool editCMT = false;
        /// <summary>
        /// Mirrors the form's DialogResult, set just before each Close.
        /// </summary>
        public DialogResult Dresult;

        /// <summary>
        /// Clearing ControlBox removes the title-bar buttons, so the dialog is closed through OK,
        /// Cancel, Return or Escape.
        /// </summary>
        public SetCell() : base()
        {
            InitializeComponent();
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Releases the designer container when disposing, then defers to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The Uni panel holds one text box plus the comment checkbox; the Bi panel holds up to
        /// four boxes whose labels QueryCellSetting sets per opcode.
        /// </summary>
        public System.Windows.Forms.Panel UniInputPanel;
        public System.Windows.Forms.Label UniArgLabel;
        public System.Windows.Forms.TextBox UniArg;
        public System.Windows.Forms.Panel BiInputPanel;
        public System.Windows.Forms.Label BiArgOneLabel;
        public System.Windows.Forms.Label BiArgTwoLabel;
        public System.Windows.Forms.TextBox BiArgOne;
        public System.Windows.Forms.TextBox BiArgTwo;
        public System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Label BiArgThreeLabel;
        public System.Windows.Forms.Label BiArgFourLabel;
        public System.Windows.Forms.TextBox BiArgThree;
        public System.Windows.Forms.TextBox BiArgFour;

        /// <summary>
        /// Sits inside UniInputPanel; its state is copied into editCMT when the dialog is accepted.
        /// </summary>
        private System.Windows.Forms.CheckBox chkOKCMT;
        
        /// <summary>
        /// Created first in InitializeComponent because QueryCellSetting looks up every label text
        /// through it by key.
        /// </summary>
        public System.ComponentModel.ComponentResourceManager resources;
        

        /// <summary>
        /// Loads a cell into the dialog and returns false for operation groups it has no layout for
        /// (Flow opcodes other than the title ones, and unknown groups), true otherwise; it reads
        /// Cell[6] directly, so Cell needs at least seven bytes.
        /// </summary>
        public bool QueryCellSetting(byte[] Cell)
        {
			// The opcode decides the operand addressing modes, the group and the function number
			// used throughout.
			PLCOP PlcOp = plc.MapPlcOp(Cell[1]);
			// Bytes 2 to 7 stay zero until okClick writes them, so a cancelled dialog leaves only
			// the opcode bytes set.
			m_Cell = new byte[8];
			m_Cell[0] = Cell[0];
			m_Cell[1] = Cell[1];
            m_OpCode = Cell[1];
            // The first operand is decoded from offset 2 and the second from offset 4, the same
            // byte pairs okClick writes back.
            BiArgOne.Text = plc.GetOperandValue(PlcOp.op1addrmode, 2, Cell);
            BiArgTwo.Text = plc.GetOperandValue(PlcOp.op2addrmode, 4, Cell);
            // '@' prefixes and the External third operand apply to every group except Timer and
            // RS232; RS232 takes its extra operands from the else branch below.
            if (!(PlcOp.group == GroupType.Timer || PlcOp.group == GroupType.RS232))
            {
                {
                    // Cell[6] is a flag for indirect operands: 1 marks the second operand, 2 the
                    // first and 3 both, the same values okClick builds in iOpCount.
                    switch (Cell[6])
                    {
                        case 1:
                            BiArgTwo.Text = "@" + BiArgTwo.Text;
                            break;
                        case 2:
                            BiArgOne.Text = "@" + BiArgOne.Text;
                            break;
                        case 3:
                            BiArgOne.Text = "@" + BiArgOne.Text;
                            BiArgTwo.Text = "@" + BiArgTwo.Text;
                            break;
                    }
                }
                // Only External function 1 carries a third operand, stored at offset 7.
                if (PlcOp.group == GroupType.External & PlcOp.func == 1)
                    BiArgThree.Text = plc.GetOperandValue(OperandType.Null, 7, Cell);
            }
            else if (PlcOp.group == GroupType.RS232)
            {
                // Functions 6 and 9 use both extra boxes, while functions 7 and 8 use only the
                // third.
                if (PlcOp.func == 6 | PlcOp.func == 9)
                {
                    BiArgThree.Text = plc.GetOperandValue(OperandType.Null, 7, Cell);
                    // The fourth box shows the upper four bits of the value at offset 6; a value
                    // of 53 (0x35) gives 53 & 0xF0 = 48, and 48 >> 4 = 3.
                    BiArgFour.Text = Convert.ToString((Convert.ToInt32(plc.GetOperandValue(OperandType.Null, 6, Cell)) & 0xF0) >> 4);
                }
                else if (PlcOp.func == 7 | PlcOp.func == 8)
                {
                    BiArgThree.Text = plc.GetOperandValue(OperandType.Null, 7, Cell);
                }
            }
            
            // This snapshot is taken after the '@' prefixes are added; the Contact and Coil case
            // below replaces the first two values.
            OriData1 = BiArgOne.Text;
            OriData2 = BiArgTwo.Text;
            OriData3 = BiArgThree.Text;
            OriData4 = BiArgFour.Text;
            // Every call first resets the Bi panel to its first box only, then each group case
            // below turns on the boxes and labels it needs.
            BiInputPanel.Visible = true;
            BiArgTwo.Visible = false;
            BiArgThree.Visible = false;
            BiArgFour.Visible = false;
            BiArgTwoLabel.Visible = false;
            BiArgThreeLabel.Visible = false;
            BiArgFourLabel.Visible = false;
            
            // Besides choosing labels, the Contact, Coil and Flow-title cases switch to the
            // single-operand panel.
            switch (PlcOp.group)
            {
                case GroupType.Contact:
                case GroupType.Coil:
                    // Addressing mode 0 is the same test okClick uses to choose the
                    // prefixed-address parser; mode 0, Timer mode and any other mode give the
                    // ContactNo, TimerNo or CounterNo label, all reading the operand at offset 2.
                    if ((int)PlcOp.op1addrmode == 0)
                    {
                        UniArg.Text = plc.GetOperandValue(PlcOp.op1addrmode, 2, Cell);
                        UniArgLabel.Text = resources.GetString("ContactNo");
                    }
                    else if (PlcOp.op1addrmode == OperandType.Timer)
                    {
                        UniArg.Text = plc.GetOperandValue(PlcOp.op1addrmode, 2, Cell);
                        UniArgLabel.Text = resources.GetString("TimerNo");
                    }
                    else
                    {
                        UniArg.Text = plc.GetOperandValue(PlcOp.op1addrmode, 2, Cell);
                        UniArgLabel.Text = resources.GetString("CounterNo");
                    }
                    UniInputPanel.Visible = true;
                    BiInputPanel.Visible = false;
                    // The single box becomes the original first value and the second is cleared,
                    // because these groups have only one operand.
                    OriData1 = UniArg.Text;
                    OriData2 = "";
                    break;
                case GroupType.Function:
                case GroupType.Tool:
                    {
                        // Opcodes 184 to 186 fix the first label to AxisNo with a specific second
                        // label; any other Function or Tool opcode labels the second box DestReg
                        // and the first SrcReg or Value, depending on its addressing mode.
                        switch (m_OpCode)
                        {
                            case 184:
                                {
                                    BiArgTwoLabel.Text = resources.GetString("ProgramNo");
                                    BiArgOneLabel.Text = resources.GetString("AxisNo");
                                    break;
                                }

                            case 185:
                                {
                                    BiArgTwoLabel.Text = resources.GetString("RegisterNo");
                                    BiArgOneLabel.Text = resources.GetString("AxisNo");
                                    break;
                                }

                            case 186:
                                {
                                    BiArgTwoLabel.Text = resources.GetString("Value");
                                    BiArgOneLabel.Text = resources.GetString("AxisNo");
                                    break;
                                }

                            default:
                                {
                                    BiArgTwoLabel.Text = resources.GetString("DestReg");
                                    if (PlcOp.op1addrmode == OperandType.Register)
                                    {
                                        BiArgOneLabel.Text = resources.GetString("SrcReg");
                                    }
                                    else
                                    {
                                        BiArgOneLabel.Text = resources.GetString("Value");
                                    }
                                    break;
                                }
                        }
                    }
                    {
                        BiArgTwo.Visible = true;
                        BiArgTwoLabel.Visible = true;
                    }

                    break;
                // The Axis, Keyscan, Coord, Timer and Counter cases follow one pattern: a fixed
                // first label, and a second label of RegisterNo or Value depending on the second
                // operand's addressing mode.
                case GroupType.Axis:
                    BiArgOneLabel.Text = resources.GetString("AxisNo");
                    if (PlcOp.op2addrmode == OperandType.Register)
                    {
                        BiArgTwoLabel.Text = resources.GetString("RegisterNo");
                    }
                    else
                    {
                        BiArgTwoLabel.Text = resources.GetString("Value");
                    }

                    BiArgTwo.Visible = true;
                    BiArgTwoLabel.Visible = true;
                    break;
                case GroupType.Keyscan:
                    BiArgOneLabel.Text = resources.GetString("KeyboardNo");
                    if (PlcOp.op2addrmode == OperandType.Register)
                    {
                        BiArgTwoLabel.Text = resources.GetString("RegisterNo");
                    }
                    else
                    {
                        BiArgTwoLabel.Text = resources.GetString("Value");
                    }

                    BiArgTwo.Visible = true;
                    BiArgTwoLabel.Visible = true;
                    break;
                // Box counts for RS232: opcodes 222 and 236 show four boxes, 223 and 235 show
                // three, and every other opcode shows two.
                case GroupType.RS232:
                    {
                        switch (m_OpCode)
                        {
                            case 216:
                                {
                                    BiArgOneLabel.Text = resources.GetString("ComportNo");
                                    BiArgTwoLabel.Text = resources.GetString("RegisterNo");
                                    break;
                                }

                            case 217:
                                {
                                    BiArgOneLabel.Text = resources.GetString("SrcReg");
                                    BiArgTwoLabel.Text = resources.GetString("DestReg");
                                    break;
                                }

                            case 218:
                                {
                                    BiArgOneLabel.Text = resources.GetString("SrcReg");
                                    BiArgTwoLabel.Text = resources.GetString("DestReg");
                                    break;
                                }

                            case 220:
                                {
                                    BiArgOneLabel.Text = resources.GetString("SrcReg");
                                    BiArgTwoLabel.Text = resources.GetString("DestReg");
                                    break;
                                }

                            case 221:
                                {
                                    BiArgOneLabel.Text = resources.GetString("SrcReg");
                                    BiArgTwoLabel.Text = resources.GetString("DestReg");
                                    break;
                                }

                            case 222:
                                {
                                    BiArgOneLabel.Text = resources.GetString("StartReg");
                                    BiArgTwoLabel.Text = resources.GetString("RetReg");
                                    BiArgThreeLabel.Text = resources.GetString("StationNo");
                                    BiArgFourLabel.Text = resources.GetString("DataLength");
                                    BiArgThreeLabel.Visible = true;
                                    BiArgFourLabel.Visible = true;
                                    BiArgThree.Visible = true;
                                    BiArgFour.Visible = true;
                                    break;
                                }

                            case 223:
                                {
                                    BiArgOneLabel.Text = resources.GetString("AddrReg");
                                    BiArgTwoLabel.Text = resources.GetString("DataReg");
                                    BiArgThreeLabel.Text = resources.GetString("StationNo");
                                    BiArgThreeLabel.Visible = true;
                                    BiArgThree.Visible = true;
                                    break;
                                }

                            case 235:
                                {
                                    BiArgOneLabel.Text = resources.GetString("SourceReg");
                                    BiArgTwoLabel.Text = resources.GetString("RetReg");
                                    BiArgThreeLabel.Text = resources.GetString("SourceLen");
                                    BiArgThreeLabel.Visible = true;
                                    BiArgThree.Visible = true;
                                    break;
                                }

                            case 236:
                                {
                                    BiArgOneLabel.Text = resources.GetString("SourceReg");
                                    BiArgTwoLabel.Text = resources.GetString("RetReg");
                                    BiArgThreeLabel.Text = resources.GetString("SourceLen");
                                    BiArgFourLabel.Text = resources.GetString("StationNo");
                                    BiArgThreeLabel.Visible = true;
                                    BiArgThree.Visible = true;
                                    BiArgFourLabel.Visible = true;
                                    BiArgFour.Visible = true;
                                    break;
                                }

                            default:
                                {
                                    BiArgTwoLabel.Text = resources.GetString("DestReg");
                                    if (PlcOp.op1addrmode == OperandType.Register)
                                    {
                                        BiArgOneLabel.Text = resources.GetString("SrcReg");
                                    }
                                    else
                                    {
                                        BiArgOneLabel.Text = resources.GetString("Value");
                                    }
                                    break;
                                }

                        }
                    }
                    {
                        BiArgTwo.Visible = true;
                        BiArgTwoLabel.Visible = true;
                    }

                        break;
                // FileSys always labels the second box RegisterNo, whatever its addressing mode.
                case GroupType.FileSys:
                    BiArgOneLabel.Text = resources.GetString("FileSysNo");
                    BiArgTwoLabel.Text = resources.GetString("RegisterNo");
                    BiArgTwo.Visible = true;
                    BiArgTwoLabel.Visible = true;
                    break;
                // In the External group, opcode 240 shows three boxes, 241 shows only the first,
                // and any other opcode shows two.
                case GroupType.External:
                    {
                        switch (m_OpCode)
                        {
                            case 240:
                                {
                                    BiArgOneLabel.Text = resources.GetString("FileNo");
                                    BiArgTwoLabel.Text = resources.GetString("LineNoRegister");
                                    BiArgThreeLabel.Text = resources.GetString("BGndNo");
                                    BiArgTwo.Visible = true;
                                    BiArgTwoLabel.Visible = true;
                                    BiArgThreeLabel.Visible = true;
                                    BiArgThree.Visible = true;
                                    break;
                                }

                            case 241:
                                {
                                    BiArgOneLabel.Text = resources.GetString("BGndNo");
                                    break;
                                }

                            default:
                                {
                                    BiArgOneLabel.Text = resources.GetString("ExternalNo");
                                    BiArgTwoLabel.Text = resources.GetString("RegisterNo");
                                    BiArgTwo.Visible = true;
                                    BiArgTwoLabel.Visible = true;
                                    break;
                                }
                        }
                    }

                        break;
                case GroupType.Coord:
                    BiArgOneLabel.Text = resources.GetString("CoordiNo");
                    if (PlcOp.op2addrmode == OperandType.Register)
                    {
                        BiArgTwoLabel.Text = resources.GetString("RegisterNo");
                    }
                    else
                    {
                        BiArgTwoLabel.Text = resources.GetString("Value");
                    }

                    BiArgTwo.Visible = true;
                    BiArgTwoLabel.Visible = true;
                    break;
                case GroupType.Timer:
                    BiArgOneLabel.Text = resources.GetString("TimerNo");
                    if (PlcOp.op2addrmode == OperandType.Register)
                    {
                        BiArgTwoLabel.Text = resources.GetString("RegisterNo");
                    }
                    else
                    {
                        BiArgTwoLabel.Text = resources.GetString("Value");
                    }
                    BiArgTwo.Visible = true;
                    BiArgTwoLabel.Visible = true;
                    break;
                case GroupType.Counter:
                    BiArgOneLabel.Text = resources.GetString("CounterNo");
                    if (PlcOp.op2addrmode == OperandType.Register)
                    {
                        BiArgTwoLabel.Text = resources.GetString("RegisterNo");
                    }
                    else
                    {
                        BiArgTwoLabel.Text = resources.GetString("Value");
                    }
                    BiArgTwo.Visible = true;
                    BiArgTwoLabel.Visible = true;
                    break;
                // Only the four title opcodes can be edited; they use the single panel for text
                // stored at offset 2, and any other Flow opcode ends the query with false.
                case GroupType.Flow:
                    switch (m_OpCode)
                    {
                        case 202:
                        case 203:
                        case 212:
                        case 213:
                            UniArg.Text = plc.GetOperandValue(PlcOp.op1addrmode, 2, Cell);
                            UniArgLabel.Text = resources.GetString("Title");
                            UniInputPanel.Visible = true;
                            BiInputPanel.Visible = false;
                            break;
                        default:
                            return false;
                    }
                    BiArgTwo.Visible = true;
                    BiArgTwoLabel.Visible = true;
                    break;
                // Unknown groups still show two boxes but report false.
                default:
                    BiArgTwo.Visible = true;
                    BiArgTwoLabel.Visible = true;
                    return false;
            }
            // Reached by every group except the two that return false above.
            return true;
        }

        /// <summary>
        /// Encodes the visible boxes into m_Cell according to the operation group, then accepts and
        /// closes the dialog. m_Cell and m_OpCode must come from an earlier QueryCellSetting, or
        /// the byte writes fail. Input that cannot be parsed is reported in a message box and
        /// encoded as 0 instead of stopping, so the dialog still closes. The one early return
        /// leaves the dialog open.
        /// </summary>
        public void okClick()
        {
            string TmpVaraible, x;
            int Int_Rtn, Int_Rtn2, Int_Rtn3, Int_Rtn4;
            PLCOP PlcOp;
            int i, NoValue, iOpCount;
            // Zero-initialized, so titles shorter than six characters are padded with zero bytes;
            // only the first six slots are ever used.
            char[] VarHead = new char[21];
            PlcOp = plc.MapPlcOp((byte)(m_OpCode));
            // Counts '@' prefixes: 2 for the first operand and 1 for the second, giving the same
            // flag values QueryCellSetting decodes from Cell[6].
            iOpCount = 0;
            switch (PlcOp.group)
            {
                case GroupType.Contact:
                case GroupType.Coil:
                    Data1 = UniArg.Text.ToUpper();
                    Data2 = "";
                    // With mode 0 the operand is a letter prefix plus a number, packed into one
                    // address; any other mode takes a plain number.
                    if ((int)PlcOp.op1addrmode == 0)
                    {
                        Data1 = UniArg.Text.ToUpper();
                        Data2 = "";
                        NoValue = 0;
                        try
                        {
                            // An empty box makes Text[0] throw, which the catch below turns into
                            // address 0. A prefix not listed here also leaves address 0.
                            switch (UniArg.Text[0])
                            {
                                case 'I':
                                case 'i':
                                    TmpVaraible = UniArg.Text.Substring(1);
                                    Int_Rtn = Convert.ToInt32(TmpVaraible);
                                    // Only values above 511 are clamped, so I700 encodes like
                                    // I511.
                                    if (Int_Rtn > 511) Int_Rtn = 511;
                                    // Owner is cast to mainForm here, so a null Owner or another
                                    // owner type throws, and the catch writes address 0. A Coil
                                    // for a non-admin user is shifted into the O range: I5 gives
                                    // 517, the same as O5.
                                    if (PlcOp.group == GroupType.Contact || (PlcOp.group == GroupType.Coil && ((mainForm)Owner).isSuperAdmin))
                                    {
                                        NoValue = Int_Rtn; // 輸入的Address
                                    }
                                    else
                                    {
                                        NoValue = 512 + Int_Rtn; // 輸入的Address+512
                                    }

                                    break;
                                case 'O':
                                case 'o':
                                    TmpVaraible = UniArg.Text.Substring(1);
                                    Int_Rtn = Convert.ToInt32(TmpVaraible);
                                    if (Int_Rtn > 511) Int_Rtn = 511;
                                    NoValue = 512 + Int_Rtn; // 輸入的Address+512
                                    break;
                                case 'A':
                                case 'a':
                                    TmpVaraible = UniArg.Text.Substring(1);
                                    Int_Rtn = Convert.ToInt32(TmpVaraible);
                                    if (Int_Rtn > 511) Int_Rtn = 511;
                                    // Prefixes map to fixed bases: O 512, C 1024, A 2048, S 1536
                                    // for contacts and 1024 for coils, so C7 gives 1031.
                                    NoValue = 2048 + Int_Rtn;
                                    break;
                                case 'C':
                                case 'c':
                                    TmpVaraible = UniArg.Text.Substring(1);
                                    Int_Rtn = Convert.ToInt32(TmpVaraible);
                                    if (Int_Rtn > 511) Int_Rtn = 511;
                                    NoValue = 1024 + Int_Rtn;
                                    break;
                                case 'S':
                                case 's':
                                    TmpVaraible = UniArg.Text.Substring(1);
                                    Int_Rtn = Convert.ToInt32(TmpVaraible);
                                    if (Int_Rtn > 511) Int_Rtn = 511;
                                    if (PlcOp.group == GroupType.Contact)
                                    {
                                        NoValue = 1536 + Int_Rtn; // 輸入的Address+1024+512
                                    }
                                    else
                                    {
                                        NoValue = 1024 + Int_Rtn;
                                    }
                                    break;
                                // R addresses a bit within a register as R<word>.<bit>; without a
                                // dot, IndexOf returns -1, which the bit clamp below raises to 0.
                                case 'R':
                                case 'r':
                                    Int_Rtn = 0;
                                    TmpVaraible = UniArg.Text.Substring(1);
                                    Int_Rtn2 = TmpVaraible.IndexOf(".", 0);
                                    if (Int_Rtn2 >= 0)
                                    {
                                        // A dot with no word number in front stops here with a
                                        // message and returns without closing the dialog or
                                        // changing m_Cell.
                                        if (Int_Rtn2 == 0)
                                        {
                                            MessageBox.Show("R型一定要輸入任一bit做為起始位置!");
                                            return;
                                        }
                                        x = TmpVaraible.Substring(0, Int_Rtn2);
                                        Int_Rtn = Convert.ToInt32(x);
                                        x = TmpVaraible.Substring(Int_Rtn2 + 1);
                                        Int_Rtn2 = Convert.ToInt32(x);
                                    }
                                    else
                                    {
                                        Int_Rtn = Convert.ToInt32(TmpVaraible);
                                    }

                                    // The bit is clamped to 0 to 31 and the word to 0 to 639, so
                                    // R700.40 encodes as R639.31.
                                    if (Int_Rtn2 < 0)
                                    {
                                        Int_Rtn2 = 0;
                                    }
                                    else if (Int_Rtn2 > 31)
                                    {
                                        Int_Rtn2 = 31;
                                    }
                                    if (Int_Rtn < 0)
                                    {
                                        Int_Rtn = 0;
                                    }
                                    else if (Int_Rtn > (640 - 1))
                                    {
                                        Int_Rtn = 640 - 1;
                                    }
                                    // Each word spans 32 addresses above 4096; R10.5 gives 4096 +
                                    // 10*32 + 5 = 4421, and R10 gives 4416.
                                    NoValue = 4096 + Int_Rtn * 32 + Int_Rtn2;
                                    break;
                            }
                        }
                        catch (Exception  Err)
                        {
                            // Parse errors, such as letters after the prefix, are shown and
                            // encoded as address 0.
                            MessageBox.Show("Error:" + Err);
                            NoValue = 0;
                        }
                        // The address is written as two bytes at offsets 2 and 3 through the plc
                        // byte helpers, the pair QueryCellSetting decodes from offset 2.
                        m_Cell[2] = plc.InttoHighByte(NoValue);
                        m_Cell[3] = plc.InttoLowByte(NoValue);
                    }
                    else
                    {
                        // Timer or counter numbers are clamped to 255 only from above; a failed
                        // parse writes 0.
                        TmpVaraible = UniArg.Text;
                        try
                        {
                            Int_Rtn = Convert.ToInt32(TmpVaraible);
                            if (Int_Rtn > 255) Int_Rtn = 255;
                        }
                        catch (Exception  Err)
                        {
                            MessageBox.Show("Error:" + Err);
                            Int_Rtn = 0;
                        }
                        m_Cell[2] = plc.InttoHighByte(Int_Rtn);
                        m_Cell[3] = plc.InttoLowByte(Int_Rtn);
                    }
                    break;
                case GroupType.Function:
                case GroupType.Counter:
                case GroupType.Axis:
                case GroupType.Coord:
                case GroupType.Tool:
                case GroupType.Keyscan:
                case GroupType.FileSys:
                case GroupType.External:
                    try
                    {
                        // Data1 and Data2 keep the '@' prefix because they are captured before the
                        // prefix is stripped from the box text.
                        Data1 = BiArgOne.Text.ToUpper();
                        Data2 = BiArgTwo.Text.ToUpper();
                        // An empty first or second box makes Text[0] throw; both operands then
                        // become 0, while any '@' already counted stays in iOpCount.
                        if (string.Equals(Convert.ToString(BiArgOne.Text[0]), "@"))
                        {
                            // Stripping the prefix changes the visible box text as well, not just
                            // the parsed value.
                            BiArgOne.Text = BiArgOne.Text.Substring(1);
                            iOpCount = iOpCount + 2;
                        }
                        if (string.Equals(Convert.ToString(BiArgTwo.Text[0]), "@"))
                        {
                            BiArgTwo.Text = BiArgTwo.Text.Substring(1);
                            iOpCount = iOpCount + 1;
                        }
                        // Only Counter numbers are clamped, to at most 255; other groups pass the
                        // first operand through unchanged.
                        Int_Rtn = Convert.ToInt32(BiArgOne.Text);
                        if (PlcOp.group == GroupType.Counter)
                        {
                            if (Int_Rtn > 255) Int_Rtn = 255;
                        }
                        Int_Rtn2 = Convert.ToInt32(BiArgTwo.Text);
                    }
                    catch (Exception  Err)
                    {
                        MessageBox.Show("Error:" + Err);
                        Int_Rtn = 0;
                        Int_Rtn2 = 0;
                    }

                    // Operands go into byte pairs 2-3 and 4-5, matching offsets 2 and 4 in
                    // QueryCellSetting.
                    m_Cell[2] = plc.InttoHighByte(Int_Rtn);
                    m_Cell[3] = plc.InttoLowByte(Int_Rtn);
                    m_Cell[4] = plc.InttoHighByte(Int_Rtn2);
                    m_Cell[5] = plc.InttoLowByte(Int_Rtn2);
                    // The flag byte: '@5' with '7' gives 2, '5' with '@7' gives 1, and both
                    // prefixed gives 3.
                    m_Cell[6] = (byte)(iOpCount);
                    // Only External function 1 stores a third operand in byte 7; every other group
                    // in this case gets 0x80 there.
                    if (PlcOp.func == 1 & PlcOp.group == GroupType.External)
                    {
                        try
                        {
                            Data3 = BiArgThree.Text.ToUpper();
                            Int_Rtn3 = Convert.ToInt32(BiArgThree.Text);
                        }
                        catch
                        {
                            // A bad third value silently becomes 0, without the message box used
                            // for the first two boxes.
                            Int_Rtn3 = 0;
                        }
                        m_Cell[7] = plc.InttoHighByte(Int_Rtn3);
                    }
                    else
                    {
                        m_Cell[7] = 0x80;
                    }
                    break;
                case GroupType.RS232:
                    // RS232 operands take no '@' prefix, so byte 6 is used for the extra field or
                    // set to 0 instead.
                    try
                    {
                        Data1 = BiArgOne.Text.ToUpper();
                        Data2 = BiArgTwo.Text.ToUpper();
                        Int_Rtn = Convert.ToInt32(BiArgOne.Text);
                        Int_Rtn2 = Convert.ToInt32(BiArgTwo.Text);
                    }
                    catch (Exception  Err)
                    {
                        MessageBox.Show("Error:" + Err);
                        Int_Rtn = 0;
                        Int_Rtn2 = 0;
                    }

                    m_Cell[2] = plc.InttoHighByte(Int_Rtn);
                    m_Cell[3] = plc.InttoLowByte(Int_Rtn);
                    m_Cell[4] = plc.InttoHighByte(Int_Rtn2);
                    m_Cell[5] = plc.InttoLowByte(Int_Rtn2);
                    if (PlcOp.func == 6 | PlcOp.func == 9)
                    {
                        try
                        {
                            Data3 = BiArgThree.Text.ToUpper();
                            Data4 = BiArgFour.Text.ToUpper();
                            Int_Rtn3 = Convert.ToInt32(BiArgThree.Text);
                            Int_Rtn4 = Convert.ToInt32(BiArgFour.Text);
                        }
                        catch
                        {
                            Int_Rtn3 = 0;
                            Int_Rtn4 = 0;
                        }
                        // The fourth box's value is shifted left four bits so it lands in the
                        // upper half of byte 6, the part QueryCellSetting reads back into
                        // BiArgFour.
                        m_Cell[6] = (byte)(plc.InttoHighByte(Int_Rtn4) << 4);
                        m_Cell[7] = plc.InttoHighByte(Int_Rtn3);
                    }
                    else if (PlcOp.func == 7 | PlcOp.func == 8)
                    {
                        try
                        {
                            Data3 = BiArgThree.Text.ToUpper();
                            Int_Rtn3 = Convert.ToInt32(BiArgThree.Text);
                        }
                        catch
                        {
                            Int_Rtn3 = 0;
                        }
                        // Functions 7 and 8 clear byte 6 and store only the third box in byte 7.
                        m_Cell[6] = 0;
                        m_Cell[7] = plc.InttoHighByte(Int_Rtn3);
                    }
                    else
                    {
                        // Other RS232 functions have no extra operands: byte 6 is 0 and byte 7 is
                        // 0x80.
                        m_Cell[6] = 0;
                        m_Cell[7] = 0x80;
                    }
                    break;
                // Timer numbers are clamped to at most 255; Timer cells also fill bytes 6 and 7
                // without any '@' flags.
                case GroupType.Timer:
                    try
                    {
                        Data1 = BiArgOne.Text.ToUpper();
                        Data2 = BiArgTwo.Text.ToUpper();
                        Int_Rtn = Convert.ToInt32(BiArgOne.Text);
                        if (Int_Rtn > 255) Int_Rtn = 255;
                        Int_Rtn2 = Convert.ToInt32(BiArgTwo.Text);
                    }
                    catch (Exception  Err)
                    {
                        MessageBox.Show("Error:" + Err);
                        Int_Rtn = 0;
                        Int_Rtn2 = 0;
                    }

                    m_Cell[2] = plc.InttoHighByte(Int_Rtn);
                    m_Cell[3] = plc.InttoLowByte(Int_Rtn);
                    m_Cell[4] = plc.InttoHighByte(Int_Rtn2);
                    m_Cell[5] = plc.InttoLowByte(Int_Rtn2);
                    m_Cell[6] = plc.InttoHighByte(Int_Rtn2);
                    m_Cell[7] = 128;
                    break;
                // Only the four title opcodes write anything; for other Flow opcodes m_Cell keeps
                // its zeroed bytes 2 to 7.
                case GroupType.Flow:
                    switch (m_OpCode)
                    {
                        case 202:
                        case 203:
                        case 212:
                        case 213:
                            // At most six characters are copied (i runs 0 to 5), so "ABCDEFGH"
                            // keeps "ABCDEF".
                            for (i = 0; i <= 5 && i < UniArg.Text.Length; i++)
                            {
                                VarHead[i] = Convert.ToChar(UniArg.Text[i]);
                            }
                            // All six bytes 2 to 7 are written, so a title of "AB" yields 'A', 'B'
                            // and four zero bytes.
                            for (i = 0; i <= 5; i++)
                            {
                                m_Cell[2 + i] = (byte)(VarHead[i]);
                            }
                            break;
                    }
                    break;
            }
            // The checkbox state is recorded for every group, not just those that show the single
            // panel.
            editCMT = chkOKCMT.Checked;
            // Dresult is set alongside DialogResult so callers can read the outcome from the field
            // after Close.
            Dresult = DialogResult.OK;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// The OK button delegates to okClick, so clicking and pressing Return follow the same
        /// path.
        /// </summary>
        public void cmdOKClick(object sender, System.EventArgs e)
        {
            okClick();
        }

        /// <summary>
        /// Cancel leaves m_Cell, Data1 to Data4 and editCMT untouched.
        /// </summary>
        public void cmdCancelClick(object sender, System.EventArgs e)
        {
            Dresult = DialogResult.Cancel;
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The second check runs last, so if both panels are visible the focus ends on BiArgOne.
        /// </summary>
        public void FormShow(object Sender)
        {
            if (UniInputPanel.Visible)
            {
                UniArg.Focus();
            }
            if (BiInputPanel.Visible)
            {
                BiArgOne.Focus();
            }
        }

        /// <summary>
        /// Shared KeyDown handler attached to every box, the checkbox, both buttons and the form
        /// itself: Return accepts through okClick and Escape cancels.
        /// </summary>
        private void UniArg_KeyDown(object sender, KeyEventArgs e)
        {
			// Returning right after okClick matters because okClick may return early and leave the
			// dialog open.
			if(e.KeyCode == Keys.Return){ 
				okClick();
				return;
				}
			// Escape does the same as cmdCancelClick: it sets both result fields to Cancel and
			// closes.
			if(e.KeyCode == Keys.Escape){ 
				Dresult = DialogResult.Cancel;
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
				return;
				}
        }

        /// <summary>
        /// Builds the dialog's controls. The resource manager is created first, and most layout,
        /// text and size come from ApplyResources. The third and fourth boxes and their labels are
        /// created in code with a fixed Arial 12 font, position and default label text;
        /// QueryCellSetting replaces those label texts for the opcodes that use them. Tab order
        /// runs from UniArg (0) and the checkbox (1), through the four Bi boxes (2 to 5), to OK (6)
        /// and Cancel (7). Every input control, both buttons and the form share the UniArg_KeyDown
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
      this.resources = new System.ComponentModel.ComponentResourceManager(typeof(MLCEdit.Dialog.SetCell));
      this.UniInputPanel = new System.Windows.Forms.Panel();
      this.chkOKCMT = new System.Windows.Forms.CheckBox();
      this.UniArgLabel = new System.Windows.Forms.Label();
      this.UniArg = new System.Windows.Forms.TextBox();
      this.BiInputPanel = new System.Windows.Forms.Panel();
      this.BiArgOneLabel = new System.Windows.Forms.Label();
      this.BiArgTwoLabel = new System.Windows.Forms.Label();
      this.BiArgOne = new System.Windows.Forms.TextBox();
      this.BiArgTwo = new System.Windows.Forms.TextBox();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.cmdOK = new System.Windows.Forms.Button();
      this.UniInputPanel.SuspendLayout();
      this.BiInputPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // UniInputPanel
      // 
      this.UniInputPanel.BackColor = System.Drawing.Color.White;
      this.UniInputPanel.Controls.Add(this.chkOKCMT);
      this.UniInputPanel.Controls.Add(this.UniArgLabel);
      this.UniInputPanel.Controls.Add(this.UniArg);
      resources.ApplyResources(this.UniInputPanel, "UniInputPanel");
      this.UniInputPanel.Name = "UniInputPanel";
      // 
      // chkOKCMT
      // 
      resources.ApplyResources(this.chkOKCMT, "chkOKCMT");
      this.chkOKCMT.Name = "chkOKCMT";
      this.chkOKCMT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UniArg_KeyDown);
      this.chkOKCMT.TabIndex = 1;
      // 
      // UniArgLabel
      // 
      resources.ApplyResources(this.UniArgLabel, "UniArgLabel");
      this.UniArgLabel.Name = "UniArgLabel";
      // 
      // UniArg
      // 
      resources.ApplyResources(this.UniArg, "UniArg");
      this.UniArg.Name = "UniArg";
      this.UniArg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.UniArg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UniArg_KeyDown);
      this.UniArg.TabIndex = 0;
      // 
      // BiInputPanel
      // 
      this.BiInputPanel.BackColor = System.Drawing.Color.Silver;
      this.BiInputPanel.Controls.Add(this.BiArgOneLabel);
      this.BiInputPanel.Controls.Add(this.BiArgTwoLabel);
      this.BiInputPanel.Controls.Add(this.BiArgOne);
      this.BiInputPanel.Controls.Add(this.BiArgTwo);
      resources.ApplyResources(this.BiInputPanel, "BiInputPanel");
      this.BiInputPanel.Name = "BiInputPanel";
      // 
      // BiArgOneLabel
      // 
      resources.ApplyResources(this.BiArgOneLabel, "BiArgOneLabel");
      this.BiArgOneLabel.Name = "BiArgOneLabel";
      // 
      // BiArgTwoLabel
      // 
      resources.ApplyResources(this.BiArgTwoLabel, "BiArgTwoLabel");
      this.BiArgTwoLabel.Name = "BiArgTwoLabel";
      this.BiArgThreeLabel = new System.Windows.Forms.Label();
      this.BiArgThreeLabel.Font = new System.Drawing.Font("Arial", 12F);
      this.BiArgThreeLabel.Location = new System.Drawing.Point(11, 94);
      this.BiArgThreeLabel.Size = new System.Drawing.Size(125, 18);
      this.BiArgThreeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.BiArgThreeLabel.Name = "BiArgThreeLabel";
      this.BiArgThreeLabel.Text = "Station No.";
      this.BiInputPanel.Controls.Add(this.BiArgThreeLabel);
      this.BiArgFourLabel = new System.Windows.Forms.Label();
      this.BiArgFourLabel.Font = new System.Drawing.Font("Arial", 12F);
      this.BiArgFourLabel.Location = new System.Drawing.Point(11, 132);
      this.BiArgFourLabel.Size = new System.Drawing.Size(125, 18);
      this.BiArgFourLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.BiArgFourLabel.Name = "BiArgFourLabel";
      this.BiArgFourLabel.Text = "Data Len.";
      this.BiInputPanel.Controls.Add(this.BiArgFourLabel);
      // 
      // BiArgOne
      // 
      resources.ApplyResources(this.BiArgOne, "BiArgOne");
      this.BiArgOne.Name = "BiArgOne";
      this.BiArgOne.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.BiArgOne.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UniArg_KeyDown);
      this.BiArgOne.TabIndex = 2;
      // 
      // BiArgTwo
      // 
      resources.ApplyResources(this.BiArgTwo, "BiArgTwo");
      this.BiArgTwo.Name = "BiArgTwo";
      this.BiArgTwo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.BiArgTwo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UniArg_KeyDown);
      this.BiArgTwo.TabIndex = 3;
      this.BiArgThree = new System.Windows.Forms.TextBox();
      this.BiArgThree.Font = new System.Drawing.Font("Arial", 12F);
      this.BiArgThree.Location = new System.Drawing.Point(139, 90);
      this.BiArgThree.Size = new System.Drawing.Size(105, 26);
      this.BiArgThree.TabIndex = 4;
      this.BiArgThree.Name = "BiArgThree";
      this.BiArgThree.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.BiArgThree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UniArg_KeyDown);
      this.BiInputPanel.Controls.Add(this.BiArgThree);
      this.BiArgFour = new System.Windows.Forms.TextBox();
      this.BiArgFour.Font = new System.Drawing.Font("Arial", 12F);
      this.BiArgFour.Location = new System.Drawing.Point(139, 127);
      this.BiArgFour.Size = new System.Drawing.Size(105, 26);
      this.BiArgFour.TabIndex = 5;
      this.BiArgFour.Name = "BiArgFour";
      this.BiArgFour.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.BiArgFour.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UniArg_KeyDown);
      this.BiInputPanel.Controls.Add(this.BiArgFour);
      // 
      // cmdCancel
      // 
      resources.ApplyResources(this.cmdCancel, "cmdCancel");
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Click += new System.EventHandler(this.cmdCancelClick);
      this.cmdCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UniArg_KeyDown);
      this.cmdCancel.TabIndex = 7;
      // 
      // cmdOK
      // 
      resources.ApplyResources(this.cmdOK, "cmdOK");
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Click += new System.EventHandler(this.cmdOKClick);
      this.cmdOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UniArg_KeyDown);
      this.cmdOK.TabIndex = 6;
      // 
      // TCellSettingDlg
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.UniInputPanel);
      this.Controls.Add(this.BiInputPanel);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.cmdOK);
      this.Name = "TCellSettingDlg";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UniArg_KeyDown);
      this.UniInputPanel.ResumeLayout(false);
      this.BiInputPanel.ResumeLayout(false);
      this.ResumeLayout(false);

        }
    }
}
