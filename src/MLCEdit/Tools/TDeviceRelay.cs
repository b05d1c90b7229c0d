/*
 * Pairs a device number with a boolean state, false by default.
 */
using System;

namespace MLCEdit.Tools
{
    public struct TDeviceRelay
    {
        public Int32 deviceNO;
        public bool state;
    }
}
