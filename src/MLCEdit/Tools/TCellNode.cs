/*
 * Holds comment data, a label name and a byte buffer; strings and PlcBuf start null.
 */
using System;

namespace MLCEdit.Tools
{
    public struct TCellNode
    {
        public bool isComment;

        public Int32 CommentType;

        public String Comment;

        public String LabelName;

        public byte[] PlcBuf;
    };
}
