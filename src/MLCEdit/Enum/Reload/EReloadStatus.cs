/*
 * Success is 0, NotSupported -1, and values 1 to 4 mark not-ready states.
 */
using System;
 
namespace MLCEdit.Enum.Reload
{
    public enum EReloadStatus
    {
        NotSupported = -1,
        Success = 0,
        CNCisNotReady = 1,
        SPLCisNotReady = 2,
        ROTisNotReady = 3,
        LaserisNotReady = 4
    }
}
