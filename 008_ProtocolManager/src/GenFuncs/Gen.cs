/*
 * The general helpers the protocol code calls as Gen: a millisecond tick for its timeouts and the
 * bit, fixed-point, timestamp and array routines, which it hands on to BellaZa's Utils so they
 * stand in one place.
 */
using System;
using BellaZa.Common;

namespace GenFuncs
{
    public static class Gen
    {
        /// <summary>
        /// Milliseconds since the machine started, wrapping as an unsigned count; timeouts are
        /// taken as differences of two readings.
        /// </summary>
        public static UInt32 TickCount
        {
            get { return (UInt32)Environment.TickCount; }
        }

        /// <summary>
        /// Reads the bits of a 32-bit word as a float.
        /// </summary>
        public static float UInt32AsFloat(UInt32 Val)
        {
            return Utils.ConvertUInt32ToFloat(Val);
        }

        /// <summary>
        /// Gives the bits of a float as a 32-bit word.
        /// </summary>
        public static UInt32 FloatAsUInt32(float Val)
        {
            return Utils.ConvertFloatToUInt32(Val);
        }

        /// <summary>
        /// Fixed-point value with Q fractional bits.
        /// </summary>
        public static UInt32 FloatToQ(float Val, int Q)
        {
            return Utils.ConvertFloatToQ(Val, Q);
        }

        /// <summary>
        /// Float of a fixed-point value with Q fractional bits.
        /// </summary>
        public static float QToFloat(UInt32 Val, int Q)
        {
            return Utils.ConvertQToFloat(Val, Q);
        }

        /// <summary>
        /// Whole seconds since 1970.
        /// </summary>
        public static UInt32 DateToTimestamp1970(DateTime Date)
        {
            return Utils.DateToTimestamp1970(Date);
        }

        /// <summary>
        /// Compares two byte arrays; 0 when they are equal.
        /// </summary>
        public static int ArrCompare(byte[] A, byte[] B)
        {
            return (int)Utils.ArrayCompare(A, B);
        }

        /// <summary>
        /// Val rounded down to a whole multiple of Step.
        /// </summary>
        public static int RoundDown(int Val, int Step)
        {
            return Val - Val % Step;
        }
    }
}
