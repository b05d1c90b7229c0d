using System;

namespace MLCEdit.Enum.LadderView
{
    /// <summary>
    /// Values are explicit, so existing numbers must stay fixed; EditMLCCell and ReplaceCell apply
    /// to every ladder cell, including nested function block cells.
    /// </summary>
    public enum EditType
    {
        /// <summary>
        /// apply to all ladder cell include function block and function inside function block
        /// </summary>
        EditMLCCell = 0,

        /// <summary>
        /// apply to MLC ladder page.
        /// </summary>
        ShowEditMenu = 1,

        /// <summary>
        /// apply to all ladder cell include function block and function inside function block
        /// </summary>
        ReplaceCell = 2,

        /// <summary>
        /// apply to function block operator menu.
        /// </summary>
        ShowEnableMenu = 3,
    }
}
