/*
 * Loads and saves the board replacement data of one board (a BRDFile) as XML in the folder given,
 * under the file name FirmwareBoardReplacer composes from the comm board's ID, the board's address
 * and its type. The id passed is the board's address; for a DSP the comm board's ID is that address
 * less the DSP offset.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using GalroMex.SDP.Packets;
using SelvaVio.Devices;

namespace SelvaVio.BoardReplacement.BRDData
{
    public class BRDDataHandler
    {
        /// <summary>
        /// The board's file in dir, or null when there is none or it can't be read.
        /// </summary>
        public static BRDFile LoadBRDFile(uint id, DeviceType deviceType, string dir)
        {
            BRDFile brdFile = null;
            string path = GetBRDFilePath(id, deviceType, dir);
            if (!File.Exists(path))
            {
                return brdFile;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(BRDFile));
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (FileStream fileStream = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    brdFile = (BRDFile)serializer.Deserialize(XmlReader.Create(fileStream, settings));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return brdFile;
        }

        /// <summary>
        /// Writes the board's file into dir, replacing an older one.
        /// </summary>
        public static void SaveBRDFile(uint id, DeviceType deviceType, string dir, BRDFile brdFile)
        {
            if (brdFile == null)
            {
                return;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(BRDFile));
            using (FileStream fileStream = File.Open(GetBRDFilePath(id, deviceType, dir), FileMode.Create, FileAccess.ReadWrite))
            {
                serializer.Serialize(fileStream, brdFile);
            }
        }

        private static string GetBRDFilePath(uint id, DeviceType deviceType, string dir)
        {
            uint commBoardID = (deviceType == DeviceType.PORTIA) ? id : id - ProtocolMain.PROT_INVERTER_OFFSET;
            return Path.Combine(dir, new FirmwareBoardReplacer().GetBoardReplacementFileName(commBoardID, id, deviceType));
        }
    }
}
