using System;
using System.Collections;
using System.Collections.Generic;

namespace MLCEdit.Tools
{
    public static class Ladder
    {
        public static ArrayList Data = new ArrayList();
        public static bool EditDirty;
        public static List<string> ProgramNameList = new List<string>();
        public static int LineCount { get { return Data.Count; } }
        public static bool ReloadProgramList(string mainProgramName, ref string message) { throw new NotImplementedException(); }
        public static void GetProgramRowBoundary(string programName, ref int startRow, ref int endRow) { throw new NotImplementedException(); }
        public static int GetProgramCommentRowIndex(string label) { throw new NotImplementedException(); }
        public static bool RenameProgram(string oldLabel, string newLabel) { throw new NotImplementedException(); }
        public static string GetProgramName(int row) { throw new NotImplementedException(); }
        public static string GetCompleteProgramName(int row) { throw new NotImplementedException(); }
        public static int GetRowIndexInProgram(int row) { throw new NotImplementedException(); }
        public static bool isMainProgram(string programName) { throw new NotImplementedException(); }
        public static bool isSubProgram(string programName) { throw new NotImplementedException(); }
        public static byte[] GetLadderByteArray() { throw new NotImplementedException(); }
    }
}
