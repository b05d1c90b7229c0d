/*
 * One undo record: cursor position, start and end corners, boolean flags, a comment, an optional
 * Cell and three untyped ArrayLists; copying the struct copies the list references, so both copies
 * see the same lists.
 */
using System.Collections;
using MLCEdit.Tools;

namespace MLCEdit.Tools
{
    public struct Undo
    {
        public int CursorRow;
        public int CursorCol;
        public int StartRow;
        public int StartCol;
        public int EndRow;
        public int EndCol;
        public bool changeComment;
        public string Comment;
        public bool changeLine;
        public bool isReplaceAll;
        public bool NewCell;
        public bool isDel;
        public Cell changeCell;
        public ArrayList LadderList;
        public ArrayList CommentList;
        public ArrayList DeleteCellLineList;
    }
}
