/*
 * Pairs an int op with a TCellNode; copies still share PlcBuf.
 */
namespace MLCEdit.Tools
{
    public struct TUndoNode
    {
        public int op;
        public TCellNode P;
    }
}
