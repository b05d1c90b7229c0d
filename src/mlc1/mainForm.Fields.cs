/*
 * Declares static state shared across the main form: edit and comment file names, a search string,
 * a working directory and a ushort value. It also declares two delegate types that each receive an
 * ArrayList.
 */
using System.Collections;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;

namespace mlc1
{
    public partial class mainForm : Form
    {
        static public string EditFilename    = string.Empty;
        static public string EditCommentFilename = string.Empty;
        static public string SearchComponent = string.Empty;
        static public string WorkingDir = string.Empty;

        static public ushort CF_Ladder = 0;

        public delegate void OnDataChangedEventHandler(ArrayList ladderList);
        public delegate void OnProgramChangedEventHandler(ArrayList ladderList);
    }
}
