using System;
 
namespace MLCEdit.Enum.System
{
    /// <summary>
    /// Edit is 0 and the default value, so an unset Mode reads as Edit.
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// Editing Mode, for write MLC program.
        /// </summary>
        Edit,

        /// <summary>
        /// Simulation Mode, for simulate MLC program.
        /// </summary>
        Simulate,
    }
}
