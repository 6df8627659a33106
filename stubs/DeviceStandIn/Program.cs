/*
 * Stand-in for the device: the console program. It listens on 127.0.0.1 at the port given as the
 * first argument and answers as a master comm board with an inverter DSP (Venus, or the kind named
 * by the second argument, VENUS or JUPITER), two optimizers paired with that inverter, and one
 * RS485 slave comm board with a Jupiter DSP behind it.
 *
 *   mono stubs/DeviceStandIn/bin/Debug/net48/DeviceStandIn.exe 5000 [VENUS|JUPITER]
 */
using System;
using System.Threading;
using SelvaVio.Devices;

namespace DeviceStandIn
{
    public class Program
    {
        /// <summary>
        /// ID of the master comm board.
        /// </summary>
        public const uint MASTER_ID = 0x07E11A2B;

        /// <summary>
        /// ID of the master's RS485 slave comm board.
        /// </summary>
        public const uint SLAVE_ID = 0x07E11C3D;

        /// <summary>
        /// IDs of the optimizers paired with the master's inverter.
        /// </summary>
        public static readonly uint[] OPTIMIZER_IDS = { 0x1A2B3C01, 0x1A2B3C02 };

        public static int Main(string[] args)
        {
            int port;
            DeviceType dspKind = DeviceType.VENUS;
            if (args.Length < 1 || !int.TryParse(args[0], out port) ||
                (args.Length > 1 && !Enum.TryParse(args[1], true, out dspKind)) ||
                (dspKind != DeviceType.VENUS && dspKind != DeviceType.JUPITER))
            {
                Console.Error.WriteLine("Usage: DeviceStandIn.exe PORT [VENUS|JUPITER]");
                return 1;
            }

            StandInServer server = CreateServer(dspKind);
            server.Start(port);
            Console.WriteLine("Device stand-in on 127.0.0.1:{0}: comm board {1:X8} ({2}), RS485 slave {3:X8} (JUPITER)",
                server.Port, MASTER_ID, dspKind, SLAVE_ID);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// The master comm board with a DSP of the given kind and its optimizers, and the slave.
        /// </summary>
        public static StandInServer CreateServer(DeviceType dspKind)
        {
            StandInCommBoard slave = new StandInCommBoard(SLAVE_ID, DeviceType.JUPITER, new uint[0], new uint[0]);
            StandInCommBoard master = new StandInCommBoard(MASTER_ID, dspKind, new[] { SLAVE_ID }, OPTIMIZER_IDS);
            return new StandInServer(master, slave);
        }
    }
}
