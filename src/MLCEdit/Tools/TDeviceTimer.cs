using System;

namespace MLCEdit.Tools
{
    /// <summary>
    /// Elapse counts up toward Setting; State marks that Setting was reached.
    /// </summary>
    public struct TDeviceTimer
    {
        public Int32 deviceNO;
        public bool State;	// Count Over figure
        public Int32 Setting;	// Value
        public Int32 Elapse;	// Value
    }
}
