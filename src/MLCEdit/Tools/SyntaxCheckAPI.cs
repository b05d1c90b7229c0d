/*
 * Checks the ladder program held in Ladder.Data, where each row's PlcBuf holds ten 4-byte cells:
 * the first byte carries line flags and the second the opcode. CheckSyntax runs the native DLL
 * check, then the vertical-connection, line-end contact, END presence and multi-output checks in
 * that order. It stops at the first failure and reports its type and, where known, a 1-based row.
 * A cell whose opcode has CELL_BICELL set in plc.plcop_map spans two columns, and the scans either
 * step over its second half or carry state across it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MLCEdit.Enum.SyntaxCheck;
using MLCEdit.Tools;
using MLCEdit.Enum.PLC;
using MLCEdit.Dialog;
using MLCEdit.Enum;
using System.Drawing;

#endregion

namespace MLCEdit.Tools
{
    public class SyntaxCheckAPI
    {
        #region ConstDefine

        /// <summary>
        /// These are the line flags in a cell's first byte. Bits 0 and 1 are the right edge going
        /// up and down, and bits 2 and 3 the left edge, so 0x03 masks the right side and 0x0C the
        /// left.
        /// </summary>
        private const byte LINE_RU = 0x01;     //right up
        private const byte LINE_RD = 0x02;     //right down
        private const byte LINE_LU = 0x04;     //left up
        private const byte LINE_LD = 0x08;     //left down
        private const byte LINE_NA = 0x00;     //no connect
        /// <summary>
        /// A plc.plcop_map entry with this bit set is an opcode that occupies its own cell and the
        /// next one.
        /// </summary>
        private const short CELL_BICELL = 0x200;     //cell is bicell
        #endregion

        #region MemberFunction
        /// <summary>
        /// multiOut receives duplicated outputs only when every earlier stage passes. If no ladder
        /// bytes can be produced, the DLL stage fails with nErrType still Null, and Null is
        /// returned.
        /// </summary>
        public static SyntaxErr CheckSyntax(ref Int32 nErrLineNo, ref ArrayList multiOut)
        {

            SyntaxErr nErrType = SyntaxErr.Null;
            if (!LadDLLCheckSyntax(ref nErrLineNo, ref nErrType))
            {
                return nErrType;
            }

            if (!CheckVerticalConnection(ref nErrLineNo))
            {
                return SyntaxErr.VerticalConnectErr;
            }

            if (!CheckContactOnTheLineEnd(ref nErrLineNo))
            {
                return SyntaxErr.ContactOnTheLineEndErr;
            }

            if (!CheckEndSymbolExist())
            {
                return SyntaxErr.NoENDFunctionErr;
            }

            if (!CheckMultiOutput(ref multiOut))
            {
                return SyntaxErr.MultiOutputErr;
            }

            return SyntaxErr.Pass;
        }

        public static Boolean LadDLLCheckSyntax(ref Int32 nErrLineNo, ref SyntaxErr nErrType)
        {
            Byte[] ladderBytes = Ladder.GetLadderByteArray();

            if (ladderBytes == null)
            {
                return false;
            }
            // The first element is passed by reference so the native side receives the start of
            // the whole buffer. A zero-length array throws here.
            LadDllAPI.SyntaxCheck(ref ladderBytes[0]);
            if (LadDllAPI.GetErrorCount() == 0)                //輸入電路沒有錯誤
            {
                return true;
            }

            //Ladder has syntax errors
            nErrLineNo = LadDllAPI.GetErrorLine();
            // The row and type are read back from the DLL after SyntaxCheck rather than returned
            // by it. The row is stored exactly as the DLL gives it.
            nErrType = (SyntaxErr)LadDllAPI.GetSyntaxErrType();
            return false;
        }

        public static bool GenerateILCode(string programName)
        {
            Byte[] ladderBytes = Ladder.GetLadderByteArray();
            if (ladderBytes == null)
            {
                return false;
            }
            // The DLL reports success as 1. Any other value, or missing ladder bytes, yields
            // false.
            if (LadDllAPI.GenerateILCode(programName, ref ladderBytes[0]) != 1)
            {
                return false;
            }
            return true;
        }

        public static bool CheckSubProgramValid(string programName)
        {
            Int32 nStart = -1, nEnd = -1; //子程序的起始结束
            TCellNode nCurNode;
            // Names must be one to six ASCII letters or digits: "MAIN01" passes, while "SUB_1" and
            // any seven-character name fail.
            Regex regPN = new Regex("^[a-zA-Z0-9]{1,6}$");
            if (!(regPN.IsMatch(programName)))
            {
                MessageBox.Show(programName + mainForm.ResourcesManager.GetString("Edit_ExpressError"));
                return false;
            }
            Ladder.GetProgramRowBoundary(programName, ref nStart, ref nEnd);

            // Both bounds start at -1, so if GetProgramRowBoundary leaves them untouched the check
            // fails here. Otherwise both must be valid row indexes with start not after end.
            if (nStart < 0 || nStart >= Ladder.Data.Count || nStart > nEnd || nEnd < 0 || nEnd >= Ladder.Data.Count)
            {
                MessageBox.Show(mainForm.ResourcesManager.GetString("SubProgram") + mainForm.ResourcesManager.GetString("Edit_ExpressError"));
                return false;
            }
            // Rows nStart and nStart+1 and the end row itself are not scanned. With nStart 10 and
            // nEnd 15, rows 12 to 14 are checked, and any label or RTS opcode in them rejects the
            // subprogram.
            for (Int32 i = nStart + 2; i < nEnd; i++)
            {

                nCurNode = (TCellNode)Ladder.Data[i];
                if (!nCurNode.isComment)
                {
                    for (Int32 j = 0; j < 10; j++)
                    {
                        if (nCurNode.PlcBuf[j * 4 + 1] == (byte)DecodeType.ADDR_LABEL_P_CELL)
                        {
                            MessageBox.Show(mainForm.ResourcesManager.GetString("Edit_LabelHasExisted"));
                            return false;
                        }
                        if (nCurNode.PlcBuf[j * 4 + 1] == (byte)DecodeType.ADDR_RTS_P_CELL)
                        {
                            MessageBox.Show(mainForm.ResourcesManager.GetString("Edit_RTSHasExisted"));
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when the check passes. On failure, nErrLineNo receives the first faulty
        /// row, 1-based like the DLL's.
        /// </summary>
        public static bool CheckVerticalConnection(ref int nErrLineNo)
        {
            List<int> errLineList = new List<int>();
            bool bErrOccur = CheckVerticalConnection(ref errLineList);

            if (!bErrOccur)
            {
                // The inner check fails only after adding at least one row, so index 0 exists.
                // Adding 1 turns the 0-based index into the row number, so index 4 reports row 5.
                nErrLineNo = errLineList[0] + 1;
                return false;
            }
            return bErrOccur;
        }

        /// <summary>
        /// Walks each row cell by cell and checks that every vertical stub on a cell edge meets its
        /// partner in the neighbouring row. For example, a left-up flag needs left-down in the row
        /// above at that column, and a right-down flag needs right-up in the row below. A comment
        /// row counts as absent, so its state is 0 and any stub pointing at it is an error. The
        /// current row is scanned even when it is a comment, and one row can be added once per
        /// failing stub.
        /// </summary>
        public static bool CheckVerticalConnection(ref List<int> errLineList)
        {
            List<int> errRow = new List<int>();    //Error row number

            //Connection status for pre, current, and next row
            TCellNode? preNode;
            TCellNode curNode;
            TCellNode? nextNode;

            byte preState, nextState;

            //使用循环处理，逐行处理，需要处理的情况有：1.没有线的地方；2.有横线的地方；3.有线的地方

            for (Int32 i = 0; i < Ladder.Data.Count; i++)
            {
                preNode = null;
                nextNode = null;
                // xLine and nextXLine are true while j is on the second column of a bicell in the
                // neighbour row. That bicell's right-edge flags are then read from the byte four
                // positions back, where the bicell starts.
                bool xLine = false;          //前一个单元格有短横线或长横线
                bool nextXLine = false;      //当前单元格有短横线或者长横线
                bool curNodeXLine = false;   //当前单元格是否有横线,没有编辑则为false
                curNode = (TCellNode)Ladder.Data[i];
                if (i > 0)                  //前一行单元格
                {
                    if (!((TCellNode)Ladder.Data[i - 1]).isComment)
                    {
                        preNode = (TCellNode)Ladder.Data[i - 1];
                    }
                }
                if (i < Ladder.Data.Count - 1)                  //后一行单元格
                {
                    if (!((TCellNode)Ladder.Data[i + 1]).isComment)
                    {
                        nextNode = (TCellNode)Ladder.Data[i + 1];
                    }
                }

                // Column
                for (int j = 0; j <= 36; j += 4)
                {
                    preState = 0;
                    nextState = 0;
                    // xLine can be true only when preNode exists, because it is set only inside
                    // the preNode block below. For an ordinary neighbour cell both sides count,
                    // but for a bicell start only its left flags count here. Example: flags 0x0A
                    // above give preState 0x0A for a plain cell but 0x08 for a bicell start.
                    if (xLine)
                        preState = (byte)(preNode.Value.PlcBuf[j - 4] & 0x03);
                    else if (preNode != null)
                    {
                        preState = (byte)(preNode.Value.PlcBuf[j] & 0x0C);
                        if ((plc.plcop_map[preNode.Value.PlcBuf[j + 1]] & CELL_BICELL) == 0)       //上下两行都是主操作码，并且当前行是主操作码，需要检查下一行的码
                        {
                            preState |= (byte)(preNode.Value.PlcBuf[j] & 0x03);
                        }
                    }
                    if (nextXLine)
                        nextState = (byte)(nextNode.Value.PlcBuf[j - 4] & 0x03);
                    else if (nextNode != null)
                    {
                        nextState = (byte)(nextNode.Value.PlcBuf[j] & 0x0C);
                        if ((plc.plcop_map[nextNode.Value.PlcBuf[j + 1]] & CELL_BICELL) == 0)     //如果上下两行都为主操作码，并且下一行不是，则需要验证下一行的数据情况。
                        {
                            nextState |= (byte)(nextNode.Value.PlcBuf[j] & 0x03);
                        }
                    }

                    // At a bicell start only the left-edge flags are checked. curNodeXLine then
                    // defers the right-edge flags to the next column, which reads them from byte
                    // j-4.
                    if (!curNodeXLine)   //当前行第一个单元格不是横线
                    {
                        if ((curNode.PlcBuf[j] & LINE_LU) != 0)     //左上角有线
                        {
                            if ((preState & LINE_LD) == 0)
                                errRow.Add(i);
                        }
                        if ((curNode.PlcBuf[j] & LINE_LD) != 0)     //左下脚有线
                        {
                            if ((nextState & LINE_LU) == 0)
                                errRow.Add(i);
                        }
                        if ((plc.plcop_map[curNode.PlcBuf[j + 1]] & CELL_BICELL) != 0)       //只有主功能码和其所在单元格连续
                        {
                            curNodeXLine = true;
                        }
                        if (!curNodeXLine)
                        {
                            if ((curNode.PlcBuf[j] & LINE_RU) != 0)     //右上角有线
                            {
                                if ((preState & LINE_RD) == 0)
                                    errRow.Add(i);
                            }
                            if ((curNode.PlcBuf[j] & LINE_RD) != 0)     //右下角脚有线
                            {
                                if ((nextState & LINE_RU) == 0)
                                    errRow.Add(i);
                            }
                        }
                    }
                    else  //当前行第一个单元格有横线
                    {
                        if ((curNode.PlcBuf[j - 4] & LINE_RU) != 0)     //右上角有线
                        {
                            if ((preState & LINE_RD) == 0)
                                errRow.Add(i);
                        }
                        if ((curNode.PlcBuf[j - 4] & LINE_RD) != 0)     //右下角脚有线
                        {
                            if ((nextState & LINE_RU) == 0)
                                errRow.Add(i);
                        }

                        curNodeXLine = false;                   //下一个无横线或者主操作码
                    }
                    //preNode,nextNode保存上一个和下一个Node,为判断上下行是否有线做准备，pre代表上一行，next代表下一行；
                    //xLine,nextXLine,保存上一行和下一行各有没有横线，为判断是否有线做准备
                    //按位操作码为功能码且其长度为1时，主操作码占用一个单元格即无横线，要验证其上一行和下一行有无与当前功能码连通
                    //其他情况，要根据前1个单元格或后1个单元格是否有横线来判断
                    //如果第一个单元格有横线，则上下的行都要验证，并且该单元格没有左上线和左下线
                    if (preNode != null)
                    {
                        if (xLine)
                        {
                            xLine = false;                   //下一个无横线或者主操作码
                        }
                        else if ((plc.plcop_map[preNode.Value.PlcBuf[j + 1]] & CELL_BICELL) != 0)
                        {
                            xLine = true;
                        }
                    }
                    if (nextNode != null)
                    {
                        if (nextXLine)
                        {
                            nextXLine = false;                   //下一个无横线或者主操作码
                        }
                        else if ((plc.plcop_map[nextNode.Value.PlcBuf[j + 1]] & CELL_BICELL) != 0)
                        {
                            nextXLine = true;
                        }
                    }
                }
            }

            if (errRow.Count > 0)
            {
                errLineList.AddRange(errRow);
                return false;
            }

            return true;
        }

        public static bool CheckContactOnTheLineEnd(ref int nErrLineNo)
        {
            List<int> errLineList = new List<int>();
            bool bErrOccur = CheckContactOnTheLineEnd(ref errLineList);

            if (!bErrOccur)
            {
                // As in the vertical check, the first failing 0-based row plus one becomes the
                // reported row.
                nErrLineNo = errLineList[0] + 1;
                return false;
            }
            return bErrOccur;
        }

        /// <summary>
        /// 行末不能有接点
        /// </summary>
        /// <param name="errLineList"></param>
        /// <returns></returns>
        public static bool CheckContactOnTheLineEnd(ref List<int> errLineList)
        {
            List<int> errRow = new List<int>();    //错误行号
            Byte[] rowBytes = new Byte[40];
            for (Int32 i = 0; i < Ladder.Data.Count; i++)
            {
                rowBytes = ((TCellNode)Ladder.Data[i]).PlcBuf;

                if (!((TCellNode)Ladder.Data[i]).isComment)
                {
                    // Byte 33 is the opcode of the ninth cell (8*4+1). If that cell is a bicell,
                    // the tenth cell is its second half and is not tested; otherwise byte 37, the
                    // tenth cell's opcode, must not be a contact. Comment rows are skipped.
                    PLCOP operater = plc.MapPlcOp(rowBytes[33]);
                    if (!operater.BiCell)
                    {
                        operater = plc.MapPlcOp(rowBytes[37]);

                        //有接点
                        if (operater.group == GroupType.Contact)
                        {
                            errRow.Add(i);
                        }
                    }

                }
            }

            if (errRow.Count > 0)
            {
                errLineList.AddRange(errRow);
                return false;
            }

            return true;
        }

        public static bool CheckEndSymbolExist()
        {
            Byte[] rowBytes = new Byte[40];
            PLCOP operater;
            for (int i = 0; i < Ladder.Data.Count; i++)
            {
                rowBytes = ((TCellNode)Ladder.Data[i]).PlcBuf;

                if (!((TCellNode)Ladder.Data[i]).isComment)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        operater = plc.MapPlcOp(rowBytes[j * 4 + 1]);
                        // The function text is upper-cased before comparing, so "end" also counts.
                        // The first END found in any non-comment row ends the search with true.
                        if (operater.group == GroupType.Flow
                            && plc.GetFunction(operater.group, operater.func).ToUpper() == "END")
                        {
                            return true;
                        }
                        // Skipping a bicell's second column keeps its byte from being decoded as
                        // an instruction of its own.
                        if (operater.BiCell)
                        {
                            j++;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Check that the FASTEND symbol appears at most once
        /// </summary>
        public static bool CheckFastEndSymbolValid()
        {
            // bEnd marks the first FASTEND. A second one returns false at once, and zero or one
            // passes.
            bool bEnd = false;
            Byte[] rowBytes = new Byte[40];
            PLCOP operater;
            for (int i = 0; i < Ladder.Data.Count; i++)
            {
                rowBytes = ((TCellNode)Ladder.Data[i]).PlcBuf;

                if (!((TCellNode)Ladder.Data[i]).isComment)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        operater = plc.MapPlcOp(rowBytes[j * 4 + 1]);
                        if (operater.group == GroupType.Flow
                            && plc.GetFunction(operater.group, operater.func).ToUpper() == "FASTEND")
                        {
                            if (!bEnd)
                            {
                                bEnd = true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        if (operater.BiCell)
                        {
                            j++;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gathers every output that sits in more than one valid position. Each output's 1-based
        /// (row, column) points are kept, converted to 0-based, only where the opcode there is a
        /// Coil, or a Timer when the name starts with TM. Outputs left with two or more points go
        /// into arrayList as new Cell objects. The result tests arrayList.Count, so entries the
        /// caller passes in also make it return false.
        /// </summary>
        public static bool CheckMultiOutput(ref ArrayList arrayList)
        {
            int nRow;
            int nCell;
            Byte[] rowBytes = new Byte[40];
            PLCOP operater;
            Cell tmpCell;
            List<List<Cell>> outputCellList = CellComment.GetOutputCellList();   //所有主功能码的线圈的list集合，集合中的list是根据线圈分类的

            for (int i = 0; i < outputCellList.Count; i++)
            {
                //线圈的名字有时会与线圈的功能码不一致，如SET MD0裸机里生成的功能码却是OUT，长度为1，或是ST、OT等，此时就不会检查这类线圈
                if (outputCellList[i] == null)  //集合中没有这种key
                    continue;
                foreach (Cell cell in outputCellList[i])
                {
                    tmpCell = new Cell();
                    tmpCell.Name = cell.Name;
                    tmpCell.ShortComment = cell.ShortComment;
                    //判断每个线圈的操作码所在的行和列出的功能码是否与其对应，不对应则删除
                    for (int j = 0; j < cell.PointList.Count; j++)
                    {
                        // Example: point (5, 3) reads row index 4 and opcode byte 2*4+1 = 9 of
                        // that row.
                        nRow = cell.PointList[j].X - 1;              //要验证的线圈在Ladder.Data中的行号
                        nCell = cell.PointList[j].Y - 1;             //要验证的线圈功能码在整个这一行的cell中的列号
                        rowBytes = ((TCellNode)Ladder.Data[nRow]).PlcBuf;
                        operater = plc.MapPlcOp(rowBytes[nCell * 4 + 1]);
                        if (operater.group == GroupType.Coil)
                            tmpCell.PointList.Add(new Point(nRow, nCell));
                        if (tmpCell.Name.StartsWith("TM") && operater.group == GroupType.Timer)
                            tmpCell.PointList.Add(new Point(nRow, nCell));
                    }
                    if (tmpCell.PointList.Count > 1)
                    {
                        arrayList.Add(tmpCell);
                    }
                }
            }



            if (arrayList.Count > 0)
            {
                return false;
            }
            return true;
        }
        #endregion
    }






}
