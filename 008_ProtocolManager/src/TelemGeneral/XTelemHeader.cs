/*
 * Plain holder for a telemetry header's code, data size and id.
 */
using System;

namespace TelemGeneral
{
    public class XTelemHeader
    {
        public ETelemCodes Code;
        public UInt16 DataSize;
        public UInt32 Id;
    }
}
