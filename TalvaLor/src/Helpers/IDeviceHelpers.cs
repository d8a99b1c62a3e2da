/*
 * Contract that reports the device's name as a string.
 */
using System;

namespace TalvaLor.Helpers
{
    public interface IDeviceHelpers
    {
        String GetDeviceName();
    }
}
