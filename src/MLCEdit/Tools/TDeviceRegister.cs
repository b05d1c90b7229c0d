/*
 * Register number with an int state, unlike TDeviceRelay's bool state.
 */
using System;

namespace MLCEdit.Tools
{
    public struct TDeviceRegister
    {
        public Int32 deviceNO;
        public Int32 state;
    }
}
