/*
 * Column and row pair; both fields start at 0 in a new Coord.
 */
using System.Windows.Forms;

namespace MLCEdit.Tools
{
    public struct Coord
    {
        public int CoorCol;
        public int CoorRow;
    }
}
