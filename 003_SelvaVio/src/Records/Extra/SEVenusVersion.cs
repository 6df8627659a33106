/*
 * Carries two unsigned version numbers, SeVer and IseVer, as plain get/set properties backed by
 * fields that start at zero, with no checks or conversion.
 */
using System;
using System.Linq;
using BellaZa.Common;

namespace SelvaVio.Records.Extra
{
    /// <summary>
    /// Version info from Venus DSP.
    /// </summary>
    public class SEVenusVersion
    {
        private uint _seVer = 0;
        public uint SeVer
        {
            get { return _seVer; }
            set { _seVer = value; }
        }
        private uint _iseVer = 0;
        public uint IseVer
        {
            get { return _iseVer; }
            set { _iseVer = value; }
        }
    }
}
