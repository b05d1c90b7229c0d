using System;
using System.Collections.Generic;
 
namespace MLCEdit.Enum.PLC
{
    /// <summary>
    /// Both dictionaries are static and start as null; they must be filled before any lookup.
    /// </summary>
    internal class CPLCGroup
    {
        /// <summary>
        /// From language resource and collect all string text to dictionary for
        /// look up group index by language string text.
        /// </summary>
        internal static Dictionary<string, int> dicPLCGroup;

        /// <summary>
        /// The PLC function parameter number and index PLC data by port.
        /// </summary>
        internal static Dictionary<string, int> dicPLCFuncPortIndex;
    }
}
