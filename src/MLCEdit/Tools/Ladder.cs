using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace MLCEdit.Tools
{
    /// <summary>
    /// The ladder rows and its programs. A subprogram is an optional program comment row
    /// (CommentType 3), a LABEL row, its body and an RTS row; the main program is every row before
    /// the first subprogram. Boundaries are worked out from Data on every call, since rows are
    /// inserted and deleted without telling this class.
    /// </summary>
    public static class Ladder
    {
        public static ArrayList Data = new ArrayList();
        public static bool EditDirty;
        public static List<string> ProgramNameList = new List<string>();
        public static int LineCount { get { return Data.Count; } }

        /// <summary>
        /// Rebuilds ProgramNameList as the main program followed by the labels in row order, and
        /// fills LabelName on the LABEL rows. A repeated label is left out and reported.
        /// </summary>
        public static bool ReloadProgramList(string mainProgramName, ref string message)
        {
            bool result = true;
            ProgramNameList.Clear();
            ProgramNameList.Add(mainProgramName);
            for (int i = 0; i < Data.Count; i++)
            {
                TCellNode node = (TCellNode)Data[i];
                if (!isLabelRow(node))
                    continue;
                string label = GetLabel(node);
                node.LabelName = label;
                Data[i] = node;
                if (ProgramNameList.Contains(label))
                {
                    message = mainForm.ResourcesManager != null ? mainForm.ResourcesManager.GetString("Edit_LabelRepeatError") : "Edit_LabelRepeatError";
                    result = false;
                }
                else
                {
                    ProgramNameList.Add(label);
                }
            }
            return result;
        }

        /// <summary>
        /// A subprogram runs from its program comment row (or its LABEL row when there is none)
        /// to its RTS row; both are -1 when the label or the RTS row is missing.
        /// </summary>
        public static void GetProgramRowBoundary(string programName, ref int startRow, ref int endRow)
        {
            if (isMainProgram(programName))
            {
                startRow = 0;
                endRow = Data.Count - 1;
                for (int i = 0; i < Data.Count; i++)
                {
                    if (isLabelRow((TCellNode)Data[i]))
                    {
                        endRow = GetStartRow(i) - 1;
                        break;
                    }
                }
                return;
            }
            startRow = -1;
            endRow = -1;
            int labelRow = FindLabelRow(programName);
            if (labelRow == -1)
                return;
            for (int i = labelRow + 1; i < Data.Count; i++)
            {
                TCellNode node = (TCellNode)Data[i];
                if (isLabelRow(node))
                    return;
                if (!node.isComment && node.PlcBuf[1] == (byte)DecodeType.ADDR_RTS_P_CELL)
                {
                    startRow = GetStartRow(labelRow);
                    endRow = i;
                    return;
                }
            }
        }

        public static int GetProgramCommentRowIndex(string label)
        {
            int labelRow = FindLabelRow(label);
            if (labelRow == -1 || GetStartRow(labelRow) == labelRow)
                return -1;
            return labelRow - 1;
        }

        public static bool RenameProgram(string oldLabel, string newLabel)
        {
            int index = ProgramNameList.IndexOf(oldLabel);
            if (index == -1)
                return false;
            ProgramNameList[index] = newLabel;
            int labelRow = FindLabelRow(oldLabel);
            if (labelRow != -1)
            {
                TCellNode node = (TCellNode)Data[labelRow];
                node.LabelName = newLabel;
                for (int i = 0; i < 6; i++)
                    node.PlcBuf[i + 2] = i < newLabel.Length ? (byte)newLabel[i] : (byte)0;
                Data[labelRow] = node;
            }
            return true;
        }

        /// <summary>
        /// The subprogram whose rows hold the given row, otherwise the main program.
        /// </summary>
        public static string GetProgramName(int row)
        {
            int startRow = -1, endRow = -1;
            foreach (string name in ProgramNameList)
            {
                if (isMainProgram(name))
                    continue;
                GetProgramRowBoundary(name, ref startRow, ref endRow);
                if (startRow != -1 && row >= startRow && row <= endRow)
                    return name;
            }
            return ProgramNameList[0];
        }

        /// <summary>
        /// The name as the program tree shows it: "comment (label)", or the file name for the main
        /// program.
        /// </summary>
        public static string GetCompleteProgramName(int row)
        {
            string name = GetProgramName(row);
            if (isMainProgram(name))
                return name;
            int commentRow = GetProgramCommentRowIndex(name);
            string comment = commentRow != -1 ? ((TCellNode)Data[commentRow]).Comment : "";
            return String.Format("{0} ({1})", comment, name);
        }

        /// <summary>
        /// The row as the view counts it, the inverse of LadderView_OnFocusChanged: a subprogram's
        /// view starts two rows after its start row.
        /// </summary>
        public static int GetRowIndexInProgram(int row)
        {
            int startRow = -1, endRow = -1;
            string name = GetProgramName(row);
            GetProgramRowBoundary(name, ref startRow, ref endRow);
            if (isMainProgram(name))
                return row - startRow;
            return row - (startRow + 2);
        }

        public static bool isMainProgram(string programName)
        {
            return programName.IndexOf(".lad", StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        public static bool isSubProgram(string programName)
        {
            return ProgramNameList.Contains(programName) && !isMainProgram(programName);
        }

        /// <summary>
        /// The buffer handed to LadDLL: 40 bytes per row in row order, comment rows as zeros, then
        /// the end marker 0x00 0xFE. Null for an empty ladder.
        /// </summary>
        public static byte[] GetLadderByteArray()
        {
            if (Data.Count == 0)
                return null;
            MemoryStream stream = new MemoryStream();
            for (int i = 0; i < Data.Count; i++)
            {
                TCellNode node = (TCellNode)Data[i];
                if (node.isComment || node.PlcBuf == null)
                    stream.Write(new byte[40], 0, 40);
                else
                    stream.Write(node.PlcBuf, 0, 40);
            }
            stream.WriteByte(0x00);
            stream.WriteByte(0xFE);
            return stream.ToArray();
        }

        private static bool isLabelRow(TCellNode node)
        {
            return !node.isComment && node.PlcBuf[1] == (byte)DecodeType.ADDR_LABEL_P_CELL;
        }

        /// <summary>
        /// LabelName when set, otherwise the ASCII in bytes 2..7 up to the first NUL.
        /// </summary>
        private static string GetLabel(TCellNode node)
        {
            if (!String.IsNullOrEmpty(node.LabelName))
                return node.LabelName;
            string label = "";
            for (int i = 2; i < 8 && node.PlcBuf[i] != 0; i++)
                label += (char)node.PlcBuf[i];
            return label;
        }

        private static int FindLabelRow(string label)
        {
            for (int i = 0; i < Data.Count; i++)
            {
                TCellNode node = (TCellNode)Data[i];
                if (isLabelRow(node) && GetLabel(node) == label)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The program comment row right above the LABEL row, or the LABEL row itself.
        /// </summary>
        private static int GetStartRow(int labelRow)
        {
            if (labelRow > 0)
            {
                TCellNode node = (TCellNode)Data[labelRow - 1];
                if (node.isComment && node.CommentType == 3)
                    return labelRow - 1;
            }
            return labelRow;
        }
    }
}
