/*
 * Picks one of three color sets; NormalColors is 0, the default.
 */
using System;
 
namespace MLCEdit.Enum.LadderView
{
    public enum PLCColor
    {
        NormalColors,
        ReverseColors,
        MarkColors
    }
}
