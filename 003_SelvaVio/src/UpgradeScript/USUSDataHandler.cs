/*
 * Loads and saves a USUSFile as XML through XmlSerializer. Errors are reported only by writing the
 * exception message to the console. Loading returns null when the path is empty, missing or
 * unreadable, and saving returns without writing when the data or path is missing.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SelvaVio.UpgradeScript
{
    public class USUSDataHandler
    {
        public static USUSFile LoadUSUSData(String path)
        {
            // Stays null unless deserialization completes, so every failure path returns null.
            USUSFile ususFile = null;

            if (String.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return ususFile;
            }

            XmlSerializer serializer = null;
            FileStream fileStream = null;

            try
            {
                serializer = new XmlSerializer(typeof(USUSFile));
                fileStream = File.Open(path, FileMode.Open, FileAccess.Read);
                XmlReaderSettings settings = new XmlReaderSettings();
                // Prohibit makes the reader throw on any DOCTYPE, and a null resolver fetches no
                // external resources; that exception is caught below, and the method returns null.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                ususFile = (USUSFile)serializer.Deserialize(XmlReader.Create(fileStream, settings));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
                try
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                finally
                {
                    serializer = null;
                    fileStream = null;
                }
            }
            return ususFile;
        }

        public static void SaveUSUSData(String path, USUSFile data)
        {
            if (data == null)
            {
                return;
            }
            if (String.IsNullOrEmpty(path))
            {
                return;
            }
            XmlSerializer serializer = null;
            FileStream fileStream = null;
            try
            {
                serializer = new XmlSerializer(typeof(USUSFile));
                // FileMode.Create truncates any existing file at path, so the previous saved
                // contents are lost as soon as this call succeeds, even if serialization then
                // fails.
                fileStream = File.Open(path, FileMode.Create, FileAccess.ReadWrite);
                serializer.Serialize(fileStream, data);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // A failed write must not stop the upgrade it records; a half-written file is
                // removed, since LoadUSUSData could not read it back.
                try
                {
                    // A null fileStream means File.Open itself failed, so nothing was truncated
                    // and an existing file at path is left in place.
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        File.Delete(path);
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                try
                {
                    // The catch block may already have closed the stream; closing a FileStream a
                    // second time has no effect.
                    fileStream.Close();
                    fileStream.Dispose();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                finally
                {
                    serializer = null;
                    fileStream = null;
                }
            }
        }
    }
}
