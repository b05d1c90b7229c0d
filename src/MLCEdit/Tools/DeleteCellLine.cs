/*
 * Pairs a System.Drawing.Point with a one-byte code; Point defaults to (0,0).
 */
using System.Drawing;

namespace MLCEdit.Tools
{
    public struct DeleteCellLine
    {
        public Point point;
        public byte code;
    };
}
