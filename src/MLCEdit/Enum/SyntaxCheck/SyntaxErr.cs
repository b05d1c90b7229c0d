/*
 * Null (0) differs from Pass (1), so a default-initialized result is Null, not Pass; codes 2 to 12
 * are the other specific outcomes.
 */
using System;
 
namespace MLCEdit.Enum.SyntaxCheck
{
    public enum SyntaxErr
    {
        Null = 0,
        Pass = 1,
        PrivateKeyLocked = 2,
        LinkDistExceed = 3,
        LinkLabelNotFound = 4,
        CellArgumentFault = 5,
        CellOpen = 6,
        EmptyLadder = 7,
        Short = 8,
        NoENDFunctionErr = 9,
        VerticalConnectErr = 10,
        ContactOnTheLineEndErr = 11,
        MultiOutputErr = 12
    }
}
