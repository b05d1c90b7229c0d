/*
 * Group codes with explicit values 0 to 14; Null is 0, so a default-initialized group, as in a new
 * PLCOP, reads Null.
 */
using System;

namespace MLCEdit.Enum.PLC
{
    public enum GroupType
    {
        Null = 0,
        Contact = 1,
        Coil = 2,
        Function = 3,
        Timer = 4,
        Counter = 5,
        Flow = 6,
        HorizontalLink = 7,
        Axis = 8,
        Coord = 9,
        Tool = 10,
        Keyscan = 11,
        RS232 = 12,
        FileSys = 13,
        External = 14,
    }
}
