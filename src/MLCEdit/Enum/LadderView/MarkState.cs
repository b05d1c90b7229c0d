/*
 * Null is 0 and Single 1, but Multiple is fixed at 9, not 2.
 */
using System;
 
namespace MLCEdit.Enum.LadderView
{
    public enum MarkState
    {
        Null,
        Single,
        Multiple = 9,
    }
}
