using System;

namespace MLCEdit.Tools
{
    /// <summary>
    /// State and Count form the counter's reached flag and current value.
    /// </summary>
    public struct TDeviceCounter
    {
        public Int32 deviceNO;
        public bool State;	// Count Over figure
        public Int32 Setting;	// Value
        public Int32 Count;	// Value
    }
}
