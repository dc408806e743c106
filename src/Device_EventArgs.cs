/*
 * Event data with one byte; DeviceData passes the parsed reply's command number.
 */
using System;

namespace HART_viewer
{
    public class Device_EventArgs : EventArgs
    {
        public byte typeData;
        public Device_EventArgs(byte type)
        {
            this.typeData = type;
        }
    }
}
